/*
 * Wraps an inner combo box, rtComboBox, and passes its background, foreground, width and height
 * straight through.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WeldeDor
{
    /// <summary>
    /// RtComboBox.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RtComboBox : UserControl
    {
        /// <summary>
        /// These are plain properties, not dependency properties, so they cannot be binding
        /// targets.
        /// </summary>
        public Brush RtComboBoxBackground { get { return rtComboBox.Background; } set { rtComboBox.Background = value; } }
        public Brush RtComboBoxForeground { get { return rtComboBox.Foreground; } set { rtComboBox.Foreground = value; } }
        public double RtComboBoxWidth { get { return rtComboBox.Width; } set { rtComboBox.Width = value; } }
        public double RtComboBoxHeight { get { return rtComboBox.Height; } set { rtComboBox.Height = value; } }
        /// <summary>
        /// InitializeComponent creates rtComboBox, so the properties can only be used after it
        /// runs.
        /// </summary>
        public RtComboBox() { InitializeComponent(); }
    }
}
