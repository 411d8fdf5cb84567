namespace MaxOptimizerNotification.Common.RegistryCleaner
{
    /// <summary>
    /// Stored all error type in this enum
    /// </summary>
    public enum RESULT_TYPE
    {
        /// <summary>
        /// For AppID Error
        /// </summary>
        ControlAppID = 1,

        /// <summary>
        /// for ProCServer Error
        /// </summary>
        ControlProcServer = 2,

        /// <summary>
        /// For TypeLib Error
        /// </summary>
        ControlTypeLib = 3,

        /// <summary>
        /// For Interface Type Error
        /// </summary>
        ControlInterfaceType = 4,

        /// <summary>
        /// For Interface Proxy Error
        /// </summary>
        ControlInterfaceProxy = 5,

        /// <summary>
        /// For Type Help Error
        /// </summary>
        ControlTypeHelp = 6,

        /// <summary>
        /// For Type Win32 Error
        /// </summary>
        ControlTypeWin32 = 7,

        /// <summary>
        /// For ClassSubEXT Error
        /// </summary>
        ControlClassSubExt = 8,

        /// <summary>
        /// For ClassSunOpen Error
        /// </summary>
        ControlClassSubOpen = 9,

        /// <summary>
        /// For ClassSubEdit Error
        /// </summary>
        ControlClassSubEdit = 10,

        /// <summary>
        /// For User Error
        /// </summary>
        User = 11,

        /// <summary>
        /// For Full ClassName Error
        /// </summary>
        FullClassName = 12,

        /// <summary>
        /// For Full ClassID Error
        /// </summary>
        FullClsid = 13,

        /// <summary>
        /// For Full Icon Error
        /// </summary>
        FullIcon = 14,

        /// <summary>
        /// For Font Error
        /// </summary>
        Font = 15,

        /// <summary>
        /// for help Error
        /// </summary>
        Help = 16,

        /// <summary>
        /// For Shared Error
        /// </summary>
        Shared = 17,

        /// <summary>
        /// For Starup Error
        /// </summary>
        Startup = 18,

        /// <summary>
        /// For Uninstall Error
        /// </summary>
        Uninstall = 19,

        /// <summary>
        /// for VDF Error
        /// </summary>
        Vdf = 20,

        /// <summary>
        /// For History Explorer Error
        /// </summary>
        HistoryExplorer = 21,

        /// <summary>
        /// For History Start Error
        /// </summary>
        HistoryStart = 22,

        /// <summary>
        /// For HistoryLink Error
        /// </summary>
        HistoryLink = 23,

        /// <summary>
        /// For History Menu Error
        /// </summary>
        HistoryMenu = 24,

        /// <summary>
        /// For Deep MS Error
        /// </summary>
        DeepMs = 25,

        /// <summary>
        /// For Deep SFT Error
        /// </summary>
        DeepSft = 26,

        /// <summary>
        /// For MRU error
        /// </summary>
        Mru = 27
    }
}
