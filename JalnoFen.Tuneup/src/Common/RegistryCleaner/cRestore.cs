namespace JalnoFen.Tuneup.Common.RegistryCleaner
{
    /// <summary>
    /// Restore state of the registry cleaner. The screen only constructs it and keeps it; nothing
    /// is restored through it.
    /// </summary>
    public class cRestore
    {
    }
}
