namespace WUApiLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The result IUpdateSearcher.Search returns; the GUID is the Windows Update interface's.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("D40CFF62-E08C-4498-941A-01E25F0FD33C")]
    public interface ISearchResult
    {
    }
}
