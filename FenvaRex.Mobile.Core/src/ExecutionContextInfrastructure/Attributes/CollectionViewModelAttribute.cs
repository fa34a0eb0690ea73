using System;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes
{
    /// <summary>
    /// Marks a collection (list) screen and the origin its invocations are recorded under.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CollectionViewModelAttribute : Attribute
    {
        public CollectionViewModelAttribute(InvocationOrigin invocationOrigin)
        {
            InvocationOrigin = invocationOrigin;
        }

        public InvocationOrigin InvocationOrigin { get; }
    }
}
