/*
 * Holds an ordered list of WPF Line shapes and gives each line the list's stroke brush and
 * thickness when it is added or assigned by index. The style is stamped onto each line once, when
 * it goes into the list.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Shapes;

namespace WeldeDor
{
    public class ChartLine
    {
        /// <summary>
        /// The default style is a black stroke 2 units thick.
        /// </summary>
        public ChartLine()
        {
            LineColor = Brushes.Black;
            Thickness = 2D;
        }

        public ChartLine(Brush lineColor, double thickness)
        {
            LineColor = lineColor;
            Thickness = thickness;
        }

        public Brush LineColor{get;set;}
        public double Thickness{get;set;}

        /// <summary>
        /// Setting a line applies the current LineColor and Thickness to it. Changing those
        /// properties later does not restyle lines already stored.
        /// </summary>
        public Line this[int index]
        {
            get { return _Lines[index]; }
            set
            {
                value.Stroke = LineColor;
                value.StrokeThickness = Thickness;
                _Lines[index] = value;
            }
        }

        List<Line> _Lines = new List<Line>();

        public void Add(Line line)
        {
            line.Stroke = LineColor;
            line.StrokeThickness = Thickness;
            _Lines.Add(line);
        }

        public int Count
        {
            get { return _Lines.Count; }
        }

        /// <summary>
        /// Returns false instead of throwing when the index is out of range; for example, index 3
        /// with Count 3 leaves the list unchanged.
        /// </summary>
        public bool RemoveAt(int index)
        {
            if (index < 0 || index >= _Lines.Count)
                return false;

            _Lines.RemoveAt(index);
            return true;
        }

        public void Clear()
        {
            _Lines.Clear();
        }
    }
}
