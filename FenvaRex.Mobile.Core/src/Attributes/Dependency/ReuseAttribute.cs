using System;

namespace FenvaRex.Mobile.Core.Attributes.Dependency
{
    /// <summary>
    /// States the lifetime a class is registered with in the container.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ReuseAttribute : Attribute
    {
        public ReuseAttribute(ReuseType reuseType)
        {
        }
    }
}
