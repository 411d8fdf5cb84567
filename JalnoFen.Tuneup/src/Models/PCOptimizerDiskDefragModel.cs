/*
 * Bindable row model. Each setter except ChangeStateCommand's stores its value and raises a change
 * notification named after the property through ViewModelBase, so bound controls refresh when a
 * caller assigns Name, Status, TotalSpace, FreeSpace, FileSystem, the two display strings,
 * IsEnabled or IsChecked. The constructor builds ChangeStateCommand once around ChangeState.
 * ChangeState works on the tri-state IsChecked field directly and then raises a single IsChecked
 * notification. No property is derived from another, so callers fill each one themselves,
 * including the display strings.
 */
using System.Windows.Input;
using JalnoFen.Common.BaseClasses;
using JalnoFen.Tuneup.Command;

namespace JalnoFen.Tuneup.Models
{

    public class PCOptimizerDiskDefragModel : ViewModelBase
    {
        public PCOptimizerDiskDefragModel()
        {
            // ChangeStateCommand has a private setter and is assigned only here, so one command
            // instance serves the object for its whole life.
            ChangeStateCommand = new PCOptimizerCommand(ChangeState);
        }
        private string _name;
        public string Name
        {
            get
            { return _name; }
            set
            {
                _name = value;
                // The notification carries the property name as a literal string, so renaming a
                // property also means changing its string.
                RaisePropertyChangedEvent("Name");
            }
        }

        private string _status;
        public string Status
        {
            get
            { return _status; }
            set
            {
                _status = value;
                RaisePropertyChangedEvent("Status");
            }
        }

        private long _totalSpace;
        public long TotalSpace
        {
            get
            { return _totalSpace; }
            set
            {
                _totalSpace = value;
                RaisePropertyChangedEvent("TotalSpace");
            }
        }

        private long _freeSpace;
        public long FreeSpace
        {
            get
            { return _freeSpace; }
            set
            {
                _freeSpace = value;
                RaisePropertyChangedEvent("FreeSpace");
            }
        }

        private string _fileSystem;
        public string FileSystem
        {
            get
            { return _fileSystem; }
            set
            {
                _fileSystem = value;
                RaisePropertyChangedEvent("FileSystem");
            }
        }

        /// <summary>
        /// Callers fill this as finished text; nothing in this class computes it from FreeSpace and
        /// TotalSpace.
        /// </summary>
        private string _freeSpaceVStotalSpace;

        public string FreeSpaceVStotalSpace
        {
            get
            { return _freeSpaceVStotalSpace; }
            set
            {
                _freeSpaceVStotalSpace = value;
                RaisePropertyChangedEvent("FreeSpaceVStotalSpace");
            }
        }

        private string _formattedName;

        public string FormattedName
        {
            get
            { return _formattedName; }
            set
            {
                _formattedName = value;
                RaisePropertyChangedEvent("FormattedName");
            }
        }
        public ICommand ChangeStateCommand { get; private set; }

        private bool _isEnabled = true;
        public bool IsEnabled
        {
            get
            { return _isEnabled; }
            set 
            {
                _isEnabled = value;
                RaisePropertyChangedEvent("IsEnabled");              
            }
        }

        /// <summary>
        /// Nullable, so the check state can be true, false or null (indeterminate). It starts
        /// false, while IsEnabled starts true.
        /// </summary>
        private bool? _isChecked = false;
        public bool? IsChecked
        {
            get
            { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChangedEvent("IsChecked");
            }
        }

        /// <summary>
        /// Leaves true and false as they are and turns null into false: null becomes false, and
        /// true stays true. The notification at the end is raised even when nothing changed.
        /// </summary>
        private void ChangeState()
        {
            switch (_isChecked)
            {
                case false:
                    _isChecked = false;
                    break;
                case true:
                    _isChecked = true;
                    break;
                default:
                    _isChecked = false;
                    break;
            }
            RaisePropertyChangedEvent("IsChecked");
        }
    }
}
