using JalnoFen.Common.BaseClasses;

namespace JalnoFen.Views
{
    /// <summary>
    /// One junk file found by JunkHelper; Checked marks it for deletion.
    /// </summary>
    public class JunkMetaData : ViewModelBase
    {
        private bool _Checked;

        public string ID { get; set; }
        public string FileName { get; set; }
        public string FileLocation { get; set; }
        public string DirectoryName { get; set; }
        public string Size { get; set; }

        public bool Checked
        {
            get { return _Checked; }
            set
            {
                _Checked = value;
                RaisePropertyChangedEvent("Checked");
            }
        }
    }
}
