using System.Windows.Controls;

namespace JalnoFen.Tuneup.Views
{
    /// <summary>
    /// Registry cleaner screen; its view model is created in the XAML.
    /// </summary>
    public partial class PCOptimizerRegistryCleanerView : UserControl
    {
        public PCOptimizerRegistryCleanerView()
        {
            InitializeComponent();
        }
    }
}
