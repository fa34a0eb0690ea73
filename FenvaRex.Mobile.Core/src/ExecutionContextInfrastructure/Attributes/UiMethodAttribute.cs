using System;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes
{
    /// <summary>
    /// Marks whether a member must run on the UI thread.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = true)]
    public class UiMethodAttribute : Attribute
    {
        public UiMethodAttribute(UiThreadUsage usage)
        {
            Usage = usage;
        }

        public UiThreadUsage Usage { get; }
    }
}
