/*
 * A WPF user control pairs a progress bar with a draggable thumb, and the thumb's position sets a
 * cap on how far the bar's value may go. The restrictValue field holds that cap in value units.
 * Setting RestrictValue clamps the cap to the bar's range and turns it into a left margin for both
 * thumbs. Dragging runs through the mouse handlers, which share MovingObject and
 * CurrentScrollPosition: button-down starts a drag, each move converts the pixel offset into value
 * units and feeds RestrictValue, and button-up ends the drag. CurrentValue is clamped below the
 * cap, and a size change re-applies the cap so the thumb follows the new width.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WeldeDor
{
    /// <summary>
    /// ProgressScroll.xaml 的交互逻辑
    /// </summary>
    public partial class ProgressScroll : UserControl
    {
        #region 全局数据定义

        //定义进度条的类型，分为默认类型和RTK项目绘画类型
        public enum ProgressTypeDefine { DEFAULTTYPE, RTKTYPE };

        //定义当前滚动条的位置
        Point CurrentScrollPosition = new Point();

        //默认使用DefaultTemplate
        ProgressTypeDefine _progressScrollType = ProgressTypeDefine.DEFAULTTYPE;

        //追踪鼠标移动的滚动条
        object MovingObject = null;

        //限制进度条滚动的值
        double restrictValue = 0;

        #endregion

        #region 自定义构造函数

        public ProgressScroll()
        {
            InitializeComponent();
            // Resizing changes the pixels-per-unit scale, so the handler has to re-run the
            // RestrictValue setter to reposition the thumb.
            myProgress.SizeChanged += new SizeChangedEventHandler(myProgress_SizeChanged);
        }

        /// <summary>
        /// Swaps the bar's template by resource key. FindResource throws if a key cannot be
        /// resolved, so both keys must exist in reachable resources.
        /// </summary>
        public ProgressTypeDefine ProgressScrollType
        {
            get
            {
                return this._progressScrollType;
            }
            set
            {
                this._progressScrollType = value;
                switch (_progressScrollType)
                {
                    case ProgressTypeDefine.DEFAULTTYPE:
                        this.myProgress.Template = (ControlTemplate)FindResource("defaultTemplate");
                        break;
                    case ProgressTypeDefine.RTKTYPE:
                        this.myProgress.Template = (ControlTemplate)FindResource("PRIVEVIOTemplate");
                        break;
                    default:
                        this.myProgress.Template = (ControlTemplate)FindResource("defaultTemplate");
                        break;
                }
            }
        }

        #endregion

        #region 通过用户自定义设置进度条的样式

        //myProgress大小发生改变
        void myProgress_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Assigning the stored cap back to itself recomputes the thumb margin from the bar's
            // current width and leaves the cap unchanged.
            RestrictValue = restrictValue;
        }

        //设置进度条的背景
        public Brush ProgressBackground
        {
            get
            {
                return this.myProgress.Background;
            }
            set
            {
                this.myProgress.Background = value;
            }
        }

        //设置进度条的前景
        public Brush ProgressForeground
        {
            get
            {
                return this.myProgress.Foreground;
            }
            set
            {
                this.myProgress.Foreground = value;
            }
        }

        //设置进度条的最大值
        public double MaxValue
        {
            get
            {
                return this.myProgress.Maximum;
            }
            set
            {
                this.myProgress.Maximum = value;
            }
        }

        //设置进度条的最小值
        public double MinValue
        {
            get
            {
                return this.myProgress.Minimum;
            }
            set
            {
                this.myProgress.Minimum = value;
            }
        }

        //设置进度条的当前值
        public double CurrentValue
        {
            get
            {
                return this.myProgress.Value;
            }
            set
            {

                // The cap is checked before the minimum. With RestrictValue 60, a request of 80 is
                // stored as 60, and with minimum 0 a request of -5 becomes 0.
                if (value > this.RestrictValue)
                    this.myProgress.Value = this.RestrictValue;
                else if (value < this.MinValue)
                    this.myProgress.Value = this.MinValue;
                else
                    this.myProgress.Value = value;
            }
        }

        //设置进度条的透明度
        public double ProgressOpacity
        {
            get
            {
                return this.myProgress.Opacity;
            }
            set
            {
                this.myProgress.Opacity = value;
            }
        }
        //设置滚动条是否可见
        public System.Windows.Visibility ThumbVisibility
        {
            get
            {
                return this.myThumb.Visibility;
            }
            set
            {
                this.myThumb.Visibility = value;
            }
        }

        //进度条当前百分比数字的字体的颜色
        public System.Windows.Media.Brush FontColor
        {
            get
            {
                return this.ProgressValue.Foreground;
            }
            set
            {
                this.ProgressValue.Foreground = value;
            }
        }

        //进度条当前百分比数字的字体大小
        public double ProgressFontSize
        {
            get
            {
                return this.ProgressValue.FontSize;
            }
            set
            {
                this.ProgressValue.FontSize = value;
            }
        }

        //进度条当前百分比数字显示文本案例
        public string ProgressText
        {
            get
            {
                return ProgressValue.Text;
            }
            set
            {
                ProgressValue.Text = value;
            }
        }
        //滚动条的颜色
        public System.Windows.Media.Brush ThumbColor
        {
            get
            {
                return this.myThumb.Background;
            }
            set
            {
                this.myThumb.Background = value;
            }
        }

        //滚动条的宽度
        public double ThumbWidth
        {
            get
            {
                return this.myThumb.Width;
            }
            set
            {
                this.myThumb.Width = value;
            }
        }

        //根据给定的滚动值来设置进度条的长度
        public double RestrictValue
        {
            get
            {
                return restrictValue;
            }
            set
            {
                // A zero range sets the cap to 0 and leaves the thumbs where they are, which
                // avoids dividing by zero below.
                double rv = MaxValue - MinValue;
                if (rv == 0)
                {
                    this.restrictValue = 0;
                }
                else
                {
                    //计算每个单位值对应的长度
                    double alength = (this.myProgress.RenderSize.Width - myThumb.ActualWidth - 1) / rv;
                    // Thumb offset in pixels. Every branch adds 1, so the thumb always sits at
                    // least one pixel in from the bar's left edge.
                    double alen = 0;
                    if (value >= this.MaxValue)
                    {
                        // A value at or above the maximum maps to the far right. At width 300 and
                        // thumb 10, 100 units × 2.89 + 1 = 290 px, which puts the thumb's right
                        // side at 300.
                        alen = rv * alength + 1;
                        restrictValue = this.MaxValue;
                    }
                    else if (value < this.MinValue)
                    {
                        // Values below the minimum pin the thumb to its leftmost offset of 1 px
                        // and store the minimum as the cap.
                        alen = 1;
                        restrictValue = this.MinValue;
                    }
                    else
                    {
                        // At width 300, thumb 10 and range 0–100, each unit is 2.89 px, so value
                        // 50 gives (50 - 0) * 2.89 + 1 = 145.5 px.
                        alen = (value - this.MinValue) * alength + 1;
                        restrictValue = value;
                    }
                    // Both myThumb and myThumbHidden get the same margin so they stay aligned.
                    Thickness rgMargin = new Thickness(alen, 0, 0, 0);
                    myThumb.Margin = rgMargin;
                    this.myThumbHidden.Margin = rgMargin;
                }
            }
        }

        #endregion

        #region myScroll控件的相关函数

        //捕获myScroll鼠标按下左键的动作
        private void myScroll_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //获取当前点击位置
            CurrentScrollPosition = e.GetPosition(this);
            //判断进度条是否被点击
            if (sender.Equals(ProgressValue))
            {
                // A press on the percentage text starts a drag only when its X lies between
                // Margin.Left and Margin.Left + Width of the thumb. With margin 145.5 and width
                // 10, X 150 drags and X 100 is ignored. Presses on any other sender always start a
                // drag.
                if (CurrentScrollPosition.X < myThumb.Margin.Left || CurrentScrollPosition.X > myThumb.Margin.Left + myThumb.Width)
                {
                    return;
                }
            }
            // MouseMove checks for a non-null MovingObject to know that a drag is active.
            MovingObject = sender;

        }
        //捕获myScroll鼠标按下左键释放的动作
        private void myScroll_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            //当鼠标按键抬起的时候，获取当前位置
            CurrentScrollPosition = e.GetPosition(this);
            // Clearing it ends the drag, so later moves are ignored until the next accepted press.
            MovingObject = null;
        }

        //捕获myScroll键盘按下的动作
        private void myScroll_KeyDown(object sender, KeyEventArgs e)
        {
        }
        //捕获myScroll键盘按键释放的动作
        private void myScroll_KeyUp(object sender, KeyEventArgs e)
        {
        }

        //捕获myScroll的拖动动作
        private void myScroll_MouseMove(object sender, MouseEventArgs e)
        {
            // A move only drags when the left button is still down and the button-down handler
            // accepted the press.
            if (e.LeftButton == MouseButtonState.Pressed && MovingObject != null)
            {
                //获取当前的鼠标位置
                Point currentPoint = e.GetPosition(this);
                //判断鼠标是否发生位移，且位移长度是多少
                double xOffset = currentPoint.X - CurrentScrollPosition.X;
                if (xOffset != 0)
                {
                    //计算1个axis能够表示的长度
                    double rv = (MaxValue - MinValue) / (myProgress.ActualWidth - myThumb.ActualWidth - 1);
                    // The pixel offset is converted to value units. A range of 100 over 300 − 10 −
                    // 1 = 289 px gives about 0.346 units per pixel, so a 10 px move raises the cap
                    // by about 3.46. The setter then clamps the result to the range and moves the
                    // thumb.
                    RestrictValue = restrictValue + xOffset * rv;
                }
                // The baseline advances on every move, so each offset is measured from the
                // previous event rather than from the press point.
                CurrentScrollPosition = currentPoint;

            }
        }
        #endregion
    }
}
