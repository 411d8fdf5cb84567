/*
 * Shows a modal message box with only an OK button and picks its icon from the logging type:
 * errors and both exception spellings get the error icon, warnings and deletes the warning icon,
 * and every other type the information icon.
 */
using System.Windows;
using JalnoFen.Common.Utility;

namespace JalnoFen.Metro.Controls
{
    /// <summary>
    /// A message box whose icon follows the message's logging type.
    /// </summary>
    public static class MetroMessageBox
    {
        public static MessageBoxResult Show(string message, LoggingType type, string title)
        {
            MessageBoxImage icon;
            switch (type)
            {
                case LoggingType.Error:
                case LoggingType.EXCEPTION:
                case LoggingType.Exception:
                    icon = MessageBoxImage.Error;
                    break;
                case LoggingType.Warning:
                case LoggingType.Delete:
                    icon = MessageBoxImage.Warning;
                    break;
                // Unlisted types, including undefined enum values, land here.
                default:
                    icon = MessageBoxImage.Information;
                    break;
            }
            return MessageBox.Show(message, title, MessageBoxButton.OK, icon);
        }
    }
}
