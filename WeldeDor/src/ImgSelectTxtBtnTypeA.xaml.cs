/*
 * Implements an image-and-text button as a user control. It drives an inner button
 * (imgSelectTxtBtn), an image (buttonImage), a text block (buttonText) and a selection marker
 * image (BtnSelectImage). Some property setters push their value to these elements at once. The
 * focus-state values are only stored, and the mouse handlers and IsSelected apply them later.
 * While the control is selected, the mouse handlers leave its look alone. The text is a dependency
 * property: changing it updates buttonText and raises PropertyChanged. Because the setters touch
 * named elements, they must run after InitializeComponent has built the tree.
 */
namespace WeldeDor
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// ImgSelectTxtBtnTypeA.xaml 的交互逻辑
    /// </summary>
    public partial class ImgSelectTxtBtnTypeA : UserControl, INotifyPropertyChanged
    {
        #region Event
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// PropertyChanged is raised only when a handler is attached. The text callback calls this
        /// so that listeners see text changes.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The default is an empty string. WPF runs the change callback only when the value
        /// actually changes, so buttonText keeps its markup text until the first real set.
        /// </summary>
        public readonly static DependencyProperty ImgSelectTxtBtnTypeATextProperty = DependencyProperty.Register(
            "ImgSelectTxtBtnTypeAText", typeof(String), typeof(ImgSelectTxtBtnTypeA), new PropertyMetadata(String.Empty,
            new PropertyChangedCallback(OnButtonTextPropertyChanged))
            );

        /// <summary>
        /// The dependency property system needs this static callback. It raises PropertyChanged and
        /// then forwards to the instance overload, which updates the visible text.
        /// </summary>
        static void OnButtonTextPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var customButton = dependencyObject as ImgSelectTxtBtnTypeA;
            customButton.OnPropertyChanged("ImgSelectTxtBtnTypeAText");
            customButton.OnButtonTextPropertyChanged(e);
        }

        private void OnButtonTextPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // The text is read back through the CLR wrapper, so the displayed text is the new
            // effective value.
            buttonText.Text = this.ImgSelectTxtBtnTypeAText;
        }

        public String ImgSelectTxtBtnTypeAText
        {
            get { return (String)this.GetValue(ImgSelectTxtBtnTypeATextProperty); }
            set { this.SetValue(ImgSelectTxtBtnTypeATextProperty, value); }
        }

        /// <summary>
        /// The alignments are kept in fields because the mouse enter and leave handlers apply them
        /// again on each hover change.
        /// </summary>
        private HorizontalAlignment _TextHorizontalAlignment;
        public HorizontalAlignment TextHorizontalAlignment
        {
            set
            {
                _TextHorizontalAlignment = value;
                buttonText.HorizontalAlignment = value;
            }
            get { return _TextHorizontalAlignment; }
        }



        private VerticalAlignment _TextVerticalAlignment;
        public VerticalAlignment TextVerticalAlignment
        {
            set
            {
                _TextVerticalAlignment = value;
                buttonText.VerticalAlignment = value;
            }
            get { return _TextVerticalAlignment; }
        }

        #endregion Event

        /// <summary>
        /// ImageFocusSource, TextFocusFontSize, TextFocusColor, TextSelectedColor and both
        /// background brushes are only stored by their setters. They take effect when a mouse
        /// handler or IsSelected applies them.
        /// </summary>
        private ImageSource _ImageUnFocusSource;
        private ImageSource _ImageFocusSource;
        private ImageSource _ImageSelectSource;
        /// <summary>
        /// Both font sizes start at 1, and the mouse handlers apply them as they stand. An unset
        /// TextFocusFontSize therefore shows the text at size 1 on hover.
        /// </summary>
        private int _TextFontSize = 1;
        private int _TextFocusFontSize = 1;
        private FontWeight _TextFontWeight;
        private Thickness _TextMargin;

        private Brush _TextFocusColor;
        private Brush _TextUnFocusColor;
        private Brush _TextSelectedColor;

        /// <summary>
        /// Both backgrounds default to white with alpha 0, which is fully transparent. The inner
        /// button shows no fill from these until a caller sets them.
        /// </summary>
        private Brush _ImageUnFocusBkgrdColor = new SolidColorBrush(Color.FromArgb(0, 255, 255, 255));
        private Brush _ImageFocusBkgrdColor = new SolidColorBrush(Color.FromArgb(0, 255, 255, 255));

        /// <summary>
        /// While this is true, the hover, leave, press and release handlers change nothing. The
        /// selected look set by IsSelected stays in place.
        /// </summary>
        private bool _isSelected = false;

        public ImgSelectTxtBtnTypeA()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subscriptions are forwarded to the inner button. Handlers are therefore invoked by that
        /// button, and their sender is imgSelectTxtBtn rather than this control.
        /// </summary>
        public event RoutedEventHandler Click
        {
            add
            {
                this.imgSelectTxtBtn.Click += value;
            }

            remove
            {
                this.imgSelectTxtBtn.Click -= value;
            }
        }

        /// <summary>
        /// The unfocused image is the resting look, so it is shown as soon as it is set.
        /// </summary>
        public ImageSource ImageUnFocusSource
        {
            set
            {
                _ImageUnFocusSource = value;
                buttonImage.Source = value;
            }

            get
            {
                return _ImageUnFocusSource;
            }

        }

        public ImageSource ImageFocusSource
        {
            set
            {
                _ImageFocusSource = value;
            }

            get
            {
                return _ImageFocusSource;
            }

        }

        /// <summary>
        /// The image goes straight into BtnSelectImage, whose visibility IsSelected switches
        /// between Hidden and Visible.
        /// </summary>
        public ImageSource ImageSelectSource
        {
            set
            {
                _ImageSelectSource = value;
                BtnSelectImage.Source = value;
            }

            get
            {
                return _ImageSelectSource;
            }

        }

        public int TextFontSize
        {
            set
            {
                _TextFontSize = value;
                buttonText.FontSize = value;
            }

            get
            {
                return _TextFontSize;
            }
        }

        public int TextFocusFontSize
        {
            set
            {
                _TextFocusFontSize = value;
            }
            get
            {
                return _TextFocusFontSize;
            }
        }

        public FontWeight TextFontWeight
        {
            set
            {
                _TextFontWeight = value;
                buttonText.FontWeight = value;
            }

            get
            {
                return _TextFontWeight;
            }

        }

        public Thickness TextMargin
        {
            set
            {
                _TextMargin = value;
                buttonText.Margin = value;
            }

            get
            {
                return _TextMargin;
            }

        }

        public Brush TextFocusColor
        {
            set
            {
                _TextFocusColor = value;
            }

            get
            {
                return _TextFocusColor;
            }
        }

        /// <summary>
        /// The unfocused color is the resting text color, so it is applied immediately. Setting
        /// TextFocusColor or TextSelectedColor is not applied immediately.
        /// </summary>
        public Brush TextUnFocusColor
        {
            set
            {
                _TextUnFocusColor = value;
                buttonText.Foreground = value;

            }

            get
            {
                return _TextUnFocusColor;
            }
        }

        public Brush TextSelectedColor
        {
            set
            {
                _TextSelectedColor = value;
            }

            get
            {
                return _TextSelectedColor;
            }
        }

        public Brush ImageUnFocusBkgrdColor
        {
            set
            {
                _ImageUnFocusBkgrdColor = value;
            }

            get
            {
                return _ImageUnFocusBkgrdColor;
            }
        }

        public Brush ImageFocusBkgrdColor
        {
            set
            {
                _ImageFocusBkgrdColor = value;
            }

            get
            {
                return _ImageFocusBkgrdColor;
            }
        }

        /// <summary>
        /// Applies the hover look to an unselected button: the focus image, color and font size,
        /// plus the stored alignments.
        /// </summary>
        private void ImgSelectTxtBtn_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!_isSelected)
            {
                buttonImage.Source = this._ImageFocusSource;
                buttonText.Foreground = this._TextFocusColor;
                buttonText.FontSize = this._TextFocusFontSize;
                buttonText.VerticalAlignment = this._TextVerticalAlignment;
                buttonText.HorizontalAlignment = this._TextHorizontalAlignment;
            }
        }

        /// <summary>
        /// Restores the resting image, color and font size. It does not touch the background, so a
        /// focus background set on mouse release stays after the pointer leaves.
        /// </summary>
        private void ImgSelectTxtBtn_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!_isSelected)
            {
                buttonImage.Source = this._ImageUnFocusSource;
                buttonText.Foreground = this._TextUnFocusColor;
                buttonText.FontSize = this._TextFontSize;
                buttonText.VerticalAlignment = this._TextVerticalAlignment;
                buttonText.HorizontalAlignment = this._TextHorizontalAlignment;
            }
        }

        /// <summary>
        /// On press, the image drops back to the unfocused one while the text keeps its hover
        /// style. The release handler brings the focus image back.
        /// </summary>
        private void ImgSelectTxtBtn_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (!_isSelected)
                buttonImage.Source = this._ImageUnFocusSource;
        }

        /// <summary>
        /// Release also sets the focus background. Nothing in the mouse handlers undoes it; only
        /// setting IsSelected to false restores the unfocused background.
        /// </summary>
        private void ImgSelectTxtBtn_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (!_isSelected)
            {
                buttonImage.Source = this._ImageFocusSource;
                buttonText.Foreground = this._TextFocusColor;
                buttonText.FontSize = this._TextFocusFontSize;
                imgSelectTxtBtn.Background = this._ImageFocusBkgrdColor;
            }
        }

        /// <summary>
        /// Each set applies the whole look again, even when the value is unchanged. When
        /// selectable, the cursor is Hand; when already selected, it is Arrow. The selected look
        /// uses the focus image and TextSelectedColor and shows the marker. Font size is not
        /// touched, so it stays whatever the last mouse handler left. Hidden keeps the marker's
        /// layout space.
        /// </summary>
        public bool IsSelected
        {
            set
            {
                _isSelected = value;
                if (!_isSelected)
                {
                    this.Cursor = Cursors.Hand;
                    buttonImage.Source = this._ImageUnFocusSource;
                    buttonText.Foreground = this._TextUnFocusColor;
                    BtnSelectImage.Visibility = System.Windows.Visibility.Hidden;
                    imgSelectTxtBtn.Background = this._ImageUnFocusBkgrdColor;
                }
                else
                {
                    this.Cursor = Cursors.Arrow;
                    buttonImage.Source = this._ImageFocusSource;
                    buttonText.Foreground = this._TextSelectedColor;
                    BtnSelectImage.Visibility = System.Windows.Visibility.Visible;
                    imgSelectTxtBtn.Background = this._ImageFocusBkgrdColor;
                }
            }

            get
            {
                return _isSelected;
            }
        }
    }
}
