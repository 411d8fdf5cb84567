/*
 * Code-behind for a dialog sized from the screen height. A button click closes it, and a checkbox
 * click flips the Checked flag of that row's JunkMetaData item, then moves the grid selection to
 * that item.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using JalnoFen.Common;
using JalnoFen.Common.BaseClasses;
using JalnoFen.Metro;
using JalnoFen.Metro.Controls;
using Path = System.IO.Path;
using JalnoFen.Views;

namespace JalnoFen.Tuneup.Views.OneClickPCOptimization
{
    public partial class OneClickPCOptimizationScanDetailsDialogView 
    {
        public OneClickPCOptimizationScanDetailsDialogView()
        {
            InitializeComponent();
            // 700 minus twice the system border width.
            Width = 700d - 2 * SystemParameters.BorderWidth;
            // Height is 70% of GlobalVariables.ScreenHeight, so a value of 1080 gives 756.
            Height = GlobalVariables.ScreenHeight * .7;
        }

        #region Private Methods
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion

        private void Click_TochckUncheck(object sender, RoutedEventArgs e)
        {
            // The clicked checkbox's row holds its JunkMetaData item, whichever row is selected.
            JunkMetaData item = (JunkMetaData)((FrameworkElement)sender).DataContext;
            if (item.Checked)
            {
                item.Checked = false;
            }
            else
            {
                item.Checked = true;
            }
            // Moves the grid selection onto the toggled row's item, even if another row was
            // selected before.
            dataGrid1.SelectedValue = item;
        }
    }
}
