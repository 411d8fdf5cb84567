/*
 * Has the same members and values as the BaseClasses enum: Binary 0, Document 1.
 */
namespace JalnoFen.Common.Utility
{
    public enum SerializedFormat
    {
        Binary = 0,
        Document = 1
    }
}
