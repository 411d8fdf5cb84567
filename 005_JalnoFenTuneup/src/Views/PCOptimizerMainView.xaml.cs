using System.Windows.Controls;

namespace JalnoFen.Tuneup.Views
{
    /// <summary>
    /// The module's main view, shown in the shell's main region.
    /// </summary>
    public partial class PCOptimizerMainView : UserControl
    {
        public PCOptimizerMainView()
        {
            InitializeComponent();
        }
    }
}
