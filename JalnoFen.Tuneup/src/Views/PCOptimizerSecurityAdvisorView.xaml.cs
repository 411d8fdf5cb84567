using System.Windows.Controls;

namespace JalnoFen.Tuneup.Views
{
    /// <summary>
    /// Security advisor screen; its view model is created in the XAML.
    /// </summary>
    public partial class PCOptimizerSecurityAdvisorView : UserControl
    {
        public PCOptimizerSecurityAdvisorView()
        {
            InitializeComponent();
        }
    }
}
