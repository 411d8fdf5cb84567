/*
 * Holds shell-level state for data binding: a background image path, plus the user controls shown
 * in the main area and the left-menu area. Each setter stores the value and raises a change
 * notification under the property's own name. This lets a bound view swap its displayed content
 * when a new control is assigned.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JalnoFen.Common.BaseClasses;

namespace JalnoFen.Common.ViewModels
{
    public class CommonViewModel:ViewModelBase
    {
        string mainWindowBackgroundImage;
        public string MainWindowBackgroundImage
        {
            get
            {
                return mainWindowBackgroundImage;
            }
            set
            {
                mainWindowBackgroundImage = value;
                // The notification fires on every assignment, even when the new value equals the
                // old one.
                RaisePropertyChangedEvent("MainWindowBackgroundImage");
            }
        }

        private UserControl _CurrentView;
        public UserControl CurrentView
        {
            get
            {
                return _CurrentView;
            }
            set
            {
                _CurrentView = value;
                // The string must match the property name exactly, or bindings to CurrentView will
                // not refresh.
                RaisePropertyChangedEvent("CurrentView");
            }
        }

        private UserControl _LeftMenuCurrentView;
        public UserControl LeftMenuCurrentView
        {
            get
            {
                return _LeftMenuCurrentView;
            }
            set
            {
                _LeftMenuCurrentView = value;
                RaisePropertyChangedEvent("LeftMenuCurrentView");
            }
        }

        /// <summary>
        /// Returns its argument unchanged and touches no state.
        /// </summary>
        public string SetSchedular(string Type)
        {
            return Type;
        }
    }
}
