/*
 * Builds a radio-style group from four child items, RB0 to RB3. Setting rtRBSelection marks
 * exactly one child as selected. Setting rtRBQuantity shows the first N children and hides the
 * rest. Image properties are copied to all four children. Clicking a child makes it the selection.
 * EnableSelection turns one child on or off and swaps its unfocused image. Selection and quantity
 * are independent, so a hidden child can be the selected one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WeldeDor
{
    /// <summary>
    /// RtRadioButton.xaml 的交互逻辑
    /// </summary>
    public partial class RtRadioButton : UserControl
    {
        /// <summary>
        /// The field starts as UNDEFINDE, and the constructor replaces it with FIRST.
        /// </summary>
        RBSelection _rtRBSelection = RtRadioButton.RBSelection.UNDEFINDE;

        /// <summary>
        /// Every set applies the selection to the children again, even when the value is unchanged.
        /// </summary>
        public RBSelection rtRBSelection
        {
            set
            {
                _rtRBSelection = value;
                RBSelectionChange(_rtRBSelection);
            } 
            get
            {
                return _rtRBSelection;
            }
        }

        /// <summary>
        /// Every child gets an explicit true or false, so exactly one ends up selected. A value
        /// outside FIRST to FOURTH, such as UNDEFINDE or a cast 7, selects RB0. The field and
        /// getter still keep that raw value.
        /// </summary>
        private void RBSelectionChange(RBSelection _rbSelection)
        {
            switch (_rbSelection)
            {
                case RBSelection.FIRST:
                    RB0.IsSelected = true;
                    RB1.IsSelected = false;
                    RB2.IsSelected = false;
                    RB3.IsSelected = false;
                    break;
                case RBSelection.SECOND:
                    RB0.IsSelected = false;
                    RB1.IsSelected = true;
                    RB2.IsSelected = false;
                    RB3.IsSelected = false;
                    break;
                case RBSelection.THIRD:
                    RB0.IsSelected = false;
                    RB1.IsSelected = false;
                    RB2.IsSelected = true;
                    RB3.IsSelected = false;
                    break;
                case RBSelection.FOURTH:
                    RB0.IsSelected = false;
                    RB1.IsSelected = false;
                    RB2.IsSelected = false;
                    RB3.IsSelected = true;
                    break;
                default:
                    RB0.IsSelected = true;
                    RB1.IsSelected = false;
                    RB2.IsSelected = false;
                    RB3.IsSelected = false;
                    break;
            }
        }

        /// <summary>
        /// The field starts as UNDEFINE, and the constructor replaces it with ONE.
        /// </summary>
        RBQuantity _rtRBQuantity = RtRadioButton.RBQuantity.UNDEFINE;

        public RBQuantity rtRBQuantity
        {
            set
            {
                _rtRBQuantity = value;
                RBQuantityChange(_rtRBQuantity);
            }
            get
            {
                return _rtRBQuantity;
            }
        }

        /// <summary>
        /// The value is copied to all four children. EnableSelection later overwrites a single
        /// child's unfocused image without updating this field, so the getter can differ from what
        /// a child shows.
        /// </summary>
        ImageSource _ImageUnFocusSource;

        public ImageSource ImageUnFocusSource
        {
            set
            {
                _ImageUnFocusSource = value;
                RB0.ImageUnFocusSource = value;
                RB1.ImageUnFocusSource = value;
                RB2.ImageUnFocusSource = value;
                RB3.ImageUnFocusSource = value;
            }

            get
            {
                return _ImageUnFocusSource;
            }


        }

        ImageSource _ImageFocusSource;

        public ImageSource ImageFocusSource
        {
            set
            {
                _ImageFocusSource = value;
                RB0.ImageFocusSource = value;
                RB1.ImageFocusSource = value;
                RB2.ImageFocusSource = value;
                RB3.ImageFocusSource = value;
            }
            get
            {
                return _ImageFocusSource;
            }
        }

        ImageSource _ImageSelectSource;

        public ImageSource ImageSelectSource
        {
            set
            {
                _ImageSelectSource = value;
                RB0.ImageSelectSource = value;
                RB1.ImageSelectSource = value;
                RB2.ImageSelectSource = value;
                RB3.ImageSelectSource = value;
            }
            get
            {
                return _ImageSelectSource;
            }
        }
        /// <summary>
        /// Shows the first N children and hides the rest. Hidden children still take up their
        /// layout space. For example, THREE shows RB0 to RB2 and hides RB3. UNDEFINE or any unknown
        /// value shows only RB0.
        /// </summary>
        private void RBQuantityChange(RBQuantity _rtQuantity)
        {
            switch (_rtQuantity)
            {
                case RBQuantity.ONE:
                    RB0.Visibility = Visibility.Visible;
                    RB1.Visibility = Visibility.Hidden;
                    RB2.Visibility = Visibility.Hidden;
                    RB3.Visibility = Visibility.Hidden;
                    break;
                case RBQuantity.TWO:
                    RB0.Visibility = Visibility.Visible;
                    RB1.Visibility = Visibility.Visible;
                    RB2.Visibility = Visibility.Hidden;
                    RB3.Visibility = Visibility.Hidden;
                    break;
                case RBQuantity.THREE:
                    RB0.Visibility = Visibility.Visible;
                    RB1.Visibility = Visibility.Visible;
                    RB2.Visibility = Visibility.Visible;
                    RB3.Visibility = Visibility.Hidden;
                    break;
                case RBQuantity.FOUR:
                    RB0.Visibility = Visibility.Visible;
                    RB1.Visibility = Visibility.Visible;
                    RB2.Visibility = Visibility.Visible;
                    RB3.Visibility = Visibility.Visible;
                    break;
                default:
                    RB0.Visibility = Visibility.Visible;
                    RB1.Visibility = Visibility.Hidden;
                    RB2.Visibility = Visibility.Hidden;
                    RB3.Visibility = Visibility.Hidden;
                    break;
            }
        }

        /// <summary>
        /// The values 1 to 4 are the number of visible children; UNDEFINE marks that no count has
        /// been set.
        /// </summary>
        public enum RBQuantity
        {
            ONE = 1,
            TWO = 2,
            THREE = 3,
            FOUR = 4,
            UNDEFINE = 5
        }

        /// <summary>
        /// The values 0 to 3 match the child names RB0 to RB3; UNDEFINDE marks that no selection
        /// has been set.
        /// </summary>
        public enum RBSelection
        {
            FIRST = 0,
            SECOND = 1,
            THIRD = 2,
            FOURTH = 3,
            UNDEFINDE = 4
        }

        /// <summary>
        /// Enabling loads radiobtn_none.png and disabling loads radiobtn_disable.png, each from a
        /// relative URI into a new BitmapImage on every call. The selection is not changed, so a
        /// disabled child can stay selected. UNDEFINDE or an unknown value does nothing.
        /// </summary>
        public void EnableSelection(RBSelection _rbSelection, bool _isEnable)
        {
            switch (_rbSelection)
            {
                case RBSelection.FIRST:
                    if (_isEnable)
                    {
                        RB0.ImageUnFocusSource = new BitmapImage(new System.Uri("image/radiobtn_none.png", UriKind.Relative));
                        RB0.IsEnabled = true;
                    }
                    else
                    {
                        RB0.ImageUnFocusSource = new BitmapImage(new System.Uri("image/radiobtn_disable.png", UriKind.Relative));
                        RB0.IsEnabled = false;
                    }
                    break;
                case RBSelection.SECOND:
                    if (_isEnable)
                    {
                        RB1.ImageUnFocusSource = new BitmapImage(new System.Uri("image/radiobtn_none.png", UriKind.Relative));
                        RB1.IsEnabled = true;
                    }
                    else
                    {
                        RB1.ImageUnFocusSource = new BitmapImage(new System.Uri("image/radiobtn_disable.png", UriKind.Relative));
                        RB1.IsEnabled = false;
                    }
                    break;
                case RBSelection.THIRD:
                    if (_isEnable)
                    {
                        RB2.ImageUnFocusSource = new BitmapImage(new System.Uri("image/radiobtn_none.png", UriKind.Relative));
                        RB2.IsEnabled = true;
                    }
                    else
                    {
                        RB2.ImageUnFocusSource = new BitmapImage(new System.Uri("image/radiobtn_disable.png", UriKind.Relative));
                        RB2.IsEnabled = false;
                    }
                    break;
                case RBSelection.FOURTH:
                    if (_isEnable)
                    {
                        RB3.ImageUnFocusSource = new BitmapImage(new System.Uri("image/radiobtn_none.png", UriKind.Relative));
                        RB3.IsEnabled = true;
                    }
                    else
                    {
                        RB3.ImageUnFocusSource = new BitmapImage(new System.Uri("image/radiobtn_disable.png", UriKind.Relative));
                        RB3.IsEnabled = false;
                    }
                    break;
                default: break;
            }
        }

        /// <summary>
        /// InitializeComponent must run first because both setters touch RB0 to RB3. Field
        /// initializers have just set the UNDEFINDE and UNDEFINE values, so both checks pass. Each
        /// new instance therefore starts with RB0 selected and only RB0 visible.
        /// </summary>
        public RtRadioButton()
        {
            InitializeComponent();
            if (_rtRBSelection == RtRadioButton.RBSelection.UNDEFINDE) rtRBSelection = RBSelection.FIRST;
            if (_rtRBQuantity == RtRadioButton.RBQuantity.UNDEFINE) rtRBQuantity = RBQuantity.ONE;
        }

        /// <summary>
        /// Each click handler maps its child to the matching selection. This runs RBSelectionChange
        /// again, which deselects the other three.
        /// </summary>
        private void RB0_Click(object sender, RoutedEventArgs e)
        {
            rtRBSelection = RBSelection.FIRST;
        }

        private void RB1_Click(object sender, RoutedEventArgs e)
        {
            rtRBSelection = RBSelection.SECOND;
        }

        private void RB2_Click(object sender, RoutedEventArgs e)
        {
            rtRBSelection = RBSelection.THIRD;
        }

        private void RB3_Click(object sender, RoutedEventArgs e)
        {
            rtRBSelection = RBSelection.FOURTH;
        }

    }
}
