namespace JalnoFen.Parental.Common
{
    /// <summary>
    /// Registry key parent node for creating registry
    /// </summary>
    public enum RegKeyRoot
    {
        /// <summary>
        /// Members map by name onto registry hives; order gives implicit values starting at zero.
        /// </summary>
        LocalMachine,
        CurrentUser,
        CurrentConfig,
        Users,
        Root
    }
}
