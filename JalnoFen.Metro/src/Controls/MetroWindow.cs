using System.Windows;

namespace JalnoFen.Metro.Controls
{
    /// <summary>
    /// The suite's dialog window.
    /// </summary>
    public class MetroWindow : Window
    {
    }
}
