/*
 * Declares an empty internal class that has no members or behavior.
 */
namespace JalnoFen.Common.BaseClasses
{
    class Class1
    {

    }
}
