// Stand-in for the shell's social share popup (a sign-in and posting service, not rebuilt): it
// shows the heading and message it would post, and posts nothing.
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using JalnoFen.Common.Command;
using JalnoFen.Common.ModuleTracking;

namespace SharePopup
{
    public class FacebookSharePopup : IFacebookShareInterface
    {
        public FacebookSharePopup()
        {
            SharePopupOpenCommand = new DelegateCommand(ShowPost);
            CommonShareWallCommand = new DelegateCommand(ShowPost);
            IsCloseCommand = new DelegateCommand(() => { if (CommonCurrentPopup != null) CommonCurrentPopup.Close(); });
        }

        public Window CommonCurrentPopup { get; set; }
        public ImageSource CommonProfilePicSource { get; set; }
        public string CommonShareHeading { get; set; }
        public string Messagedata { get; set; }
        public ICommand SharePopupOpenCommand { get; private set; }
        public ICommand CommonShareWallCommand { get; private set; }
        public ICommand IsCloseCommand { get; private set; }

        private void ShowPost()
        {
            MessageBox.Show(Messagedata, "Would share: " + CommonShareHeading);
        }
    }
}
