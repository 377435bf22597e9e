/*
 * Sets up the example window after XAML loading: enables the first two radio choices, disables the
 * third, fills the ComboBox held as comboBox's content with three items and selects the first; the
 * button shows a message box.
 */
using System.Windows;
using System.Windows.Controls;

namespace WeldeDor.Example
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            radioButtons.EnableSelection(RtRadioButton.RBSelection.FIRST, true);
            radioButtons.EnableSelection(RtRadioButton.RBSelection.SECOND, true);
            radioButtons.EnableSelection(RtRadioButton.RBSelection.THIRD, false);
            ComboBox items = (ComboBox)comboBox.Content;
            items.Items.Add("First");
            items.Items.Add("Second");
            items.Items.Add("Third");
            items.SelectedIndex = 0;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("Clicked");
        }
    }
}
