namespace WUApiLib
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must match the Windows Update interface exactly, or the COM cast fails at runtime.
    /// </summary>
    [ComImport, Guid("6A92B07A-D821-4682-B423-5C805022CC4D"), DefaultMember("Title"), TypeIdentifier]
    public interface IUpdate
    {
        string Title { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0)] get; }
    }

    [ComImport, TypeIdentifier, Guid("8F45ABF1-F9AE-4B95-A933-F0F66E5056EA")]
    public interface IUpdateSearcher
    {
        /// <summary>
        /// Keeps Search in its own vtable slot: the twelve members before it are not declared here.
        /// </summary>
        void _VtblGap1_12();

        /// <summary>
        /// The dispatch ID is fixed by the COM interface and must not change.
        /// </summary>
        [DispId(0x6002000c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISearchResult Search([In, MarshalAs(UnmanagedType.BStr)] string criteria);
    }
}
