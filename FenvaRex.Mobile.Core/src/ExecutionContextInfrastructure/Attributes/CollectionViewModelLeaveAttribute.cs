using System;

namespace FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes
{
    /// <summary>
    /// Marks a screen that leaves the given collection screen, whose recorded origin then resets.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CollectionViewModelLeaveAttribute : Attribute
    {
        public CollectionViewModelLeaveAttribute(Type collectionViewModelType)
        {
            CollectionViewModelType = collectionViewModelType;
        }

        public Type CollectionViewModelType { get; }
    }
}
