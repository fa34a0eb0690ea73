using System;
using System.Reflection;

namespace FenvaRex.Mobile.Core.Extensions
{
    public static class TypeAttributeExtensions
    {
        /// <summary>
        /// The type's attribute of <typeparamref name="TAttribute"/> (inherited ones included), or
        /// null.
        /// </summary>
        public static TAttribute GetAttribute<TAttribute>(this Type type) where TAttribute : Attribute =>
            type?.GetCustomAttribute<TAttribute>(inherit: true);
    }
}
