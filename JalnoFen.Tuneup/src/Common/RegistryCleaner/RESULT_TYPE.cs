/*
 * Lists the kinds of registry problem a cleaner scan can report, as numbered categories.
 */
namespace JalnoFen.Tuneup.Common.RegistryCleaner
{
    using System.Runtime.Versioning;
    using System.Security.Permissions;
    using Microsoft.Win32;

    public enum RESULT_TYPE
    {
        /// <summary>
        /// Numbering starts at one, so zero, the enum's default value, matches no member; each
        /// later member is one higher, giving Mru 27 and SoftwareClassPaths 28.
        /// </summary>
        ControlAppID = 1,
        ControlProcServer,
        ControlTypeLib,
        ControlInterfaceType,
        ControlInterfaceProxy,
        ControlTypeHelp,
        ControlTypeWin32,
        ControlClassSubExt,
        ControlClassSubOpen,
        ControlClassSubEdit,
        User,
        FullClassName,
        FullClsid,
        FullIcon,
        Font,
        Help,
        Shared,
        Startup,
        Uninstall,
        Vdf,
        HistoryExplorer,
        HistoryStart,
        HistoryLink,
        HistoryMenu,
        DeepMs,
        DeepSft,
        Mru,
        // What cRegScan reports, in the order of its categories.
        SoftwareClassPaths,
        /// <summary>
        /// Adding or reordering a member renumbers every member after it, which shifts any numeric
        /// value saved or compared elsewhere.
        /// </summary>
        InvalidBHO,
        ToolbarEntries,
        ContextMenuEntries,
        MissingNSIEntries,
        MissingSoftware,
        MissingSoundEvent,
        MissingType,
        DocumentTypeEntries,
        MissingFonts,
        OldFonts,
        BadHelpFiles,
        BrokenSharedDLL,
        BrokenStartupLocations,
        UnwantedStartups,
        BrokenInstallLocations,
        IncorrectUninstallEntries,
        VirtualDevicesCleanup,
        DeviceUpperLowerFilters,
        BrokenDeviceDrivers,
        UserAssistEntries,
        BrokenSoftware,
        DeepScan,
        /// <summary>
        /// As the last member, InvalidMRUList has the value 51.
        /// </summary>
        InvalidMRUList
    }
}
