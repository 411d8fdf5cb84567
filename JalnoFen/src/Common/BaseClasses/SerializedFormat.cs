/*
 * Chooses a serialized format, with Binary fixed at 0 and Document at 1.
 */
namespace JalnoFen.Common.BaseClasses
{
    public enum SerializedFormat
    {
        Binary = 0,
        Document = 1
    }
}
