/*
 * Shows a detail window headed with currentModule and the problem count lstCount, sized from the
 * system border width and a global screen height; its button closes it.
 */
using System.Windows;
using System.Windows.Controls;
using JalnoFen.Tuneup.Common;
using JalnoFen.Common.BaseClasses;

namespace JalnoFen.Tuneup.Views.InternetOptimizer
{
    /// <summary>
    /// Interaction logic for ScanDetailDialogView.xaml
    /// </summary>
    public partial class ScanDetailDialogView : JalnoFen.Metro.Controls.MetroWindow
    {
        public ScanDetailDialogView(int lstCount, string currentModule)
        {
            InitializeComponent();
            MainHead.Text = currentModule + " Details :";
            this.SubHead.Text = "Total of " + currentModule + " Problem(s) found : " + lstCount;
            // For a border width of 1 the width is 698; for a screen height of 1000 the height is
            // 700.
            this.Width = 700d - (2 * SystemParameters.BorderWidth);
            this.Height = GlobalVariables.ScreenHeight * .7d;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
