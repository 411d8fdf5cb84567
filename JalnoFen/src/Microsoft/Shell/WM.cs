namespace Microsoft.Shell
{
    /// <summary>
    /// Window message numbers handed to NativeMethods.MessageHandler.
    /// </summary>
    internal enum WM
    {
        NULL = 0x0000,
        CLOSE = 0x0010,
        COPYDATA = 0x004A
    }
}
