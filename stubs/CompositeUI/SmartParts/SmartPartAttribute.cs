// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System;

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    /// <summary>Marks a control class as a smart part (a view); a mark only.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class SmartPartAttribute : Attribute
    {
    }
}
