/*
 * Code-behind for a WPF user control whose constructor builds the visual tree declared in its
 * paired XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using JalnoFen.Logging;
using JalnoFen.Tuneup.Common;

namespace JalnoFen.Tuneup.Views
{
    /// <summary>
    /// Interaction logic for PCOptimizerSystemInfo.xaml
    /// </summary>
    public partial class PCOptimizerSystemInfo : UserControl
    {
        public PCOptimizerSystemInfo()
        {
            // Loads the XAML layout; named elements from the markup exist only after this call.
            InitializeComponent();
        }
    }
}
