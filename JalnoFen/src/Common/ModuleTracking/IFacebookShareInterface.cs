/*
 * Describes a share popup: its window, profile picture, heading and message text, plus commands to
 * open the popup, post to the wall and close it.
 */
using System.Windows.Input;
using System.Windows;
using System.Windows.Media;

namespace JalnoFen.Common.ModuleTracking
{
    public interface IFacebookShareInterface
    {
        Window CommonCurrentPopup { get; set; }
        ImageSource CommonProfilePicSource { get; set; }
        string CommonShareHeading { get; set; }
        ICommand SharePopupOpenCommand { get; }
        ICommand CommonShareWallCommand { get; }
        ICommand IsCloseCommand { get; }
        string Messagedata { get; set; }
    }

}
