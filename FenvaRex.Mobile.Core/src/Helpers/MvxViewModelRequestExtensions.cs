using System;
using System.Reflection;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Helpers
{
    public static class MvxViewModelRequestExtensions
    {
        /// <summary>
        /// Puts the request's parameter value under <paramref name="key"/> into the holder; false when the request has none.
        /// </summary>
        public static bool TryGetValue<T>(this MvxViewModelRequest request, string key, ValueHolder<T> holder)
        {
            if (request.ParameterValues == null || !request.ParameterValues.TryGetValue(key, out var text))
            {
                return false;
            }

            holder.Value = (T)Convert.ChangeType(text, typeof(T));
            return true;
        }

        /// <summary>
        /// The attribute of the requested view model's type, or null.
        /// </summary>
        public static TAttribute GetRequestAttribute<TAttribute>(this MvxViewModelRequest request) where TAttribute : Attribute =>
            request.ViewModelType?.GetCustomAttribute<TAttribute>();
    }
}
