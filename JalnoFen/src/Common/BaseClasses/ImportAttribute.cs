/*
 * Defines an empty internal attribute type that carries no data or behavior.
 */
using System;

namespace JalnoFen.Common.BaseClasses
{
    class ImportAttribute : Attribute
    {
    }
}
