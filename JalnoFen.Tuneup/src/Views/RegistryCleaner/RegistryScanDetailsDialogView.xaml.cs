using System.Windows;
using JalnoFen.Common.BaseClasses;

namespace JalnoFen.Tuneup.Views.RegistryCleaner
{
    /// <summary>
    /// Lists one category's registry problems from the registry cleaner view model.
    /// </summary>
    public partial class RegistryScanDetailsDialogView : JalnoFen.Metro.Controls.MetroWindow
    {
        public RegistryScanDetailsDialogView()
        {
            InitializeComponent();
            Width = 700d - 2 * SystemParameters.BorderWidth;
            Height = GlobalVariables.ScreenHeight * .7;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
