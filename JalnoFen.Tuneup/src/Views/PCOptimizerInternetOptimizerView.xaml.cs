using System.Windows.Controls;

namespace JalnoFen.Tuneup.Views
{
    /// <summary>
    /// Internet optimizer screen; its view model is created in the XAML.
    /// </summary>
    public partial class PCOptimizerInternetOptimizerView : UserControl
    {
        public PCOptimizerInternetOptimizerView()
        {
            InitializeComponent();
        }
    }
}
