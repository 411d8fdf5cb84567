/*
 * A row for one registry problem the scan found. The location properties are plain
 * auto-properties, while IsDelete goes through ViewModelBase so a bound checkbox and the fix read
 * the same flag.
 */
using JalnoFen.Common.BaseClasses;
using JalnoFen.Tuneup.Common.RegistryCleaner;

namespace JalnoFen.Tuneup.Models.RegistryCleaner
{
    /// <summary>
    /// One problem the registry scan found; IsDelete marks it for the fix.
    /// </summary>
    public class ControlScanDetail : ViewModelBase
    {
        private bool _IsDelete;

        public string Name { get; set; }
        public string Value { get; set; }
        public string Root { get; set; }
        public string Key { get; set; }
        public string Data { get; set; }
        public RESULT_TYPE id { get; set; }

        public bool IsDelete
        {
            get { return _IsDelete; }
            set
            {
                _IsDelete = value;
                // PropertyChanged is raised on every set, even when the value does not change.
                RaisePropertyChangedEvent("IsDelete");
            }
        }
    }
}
