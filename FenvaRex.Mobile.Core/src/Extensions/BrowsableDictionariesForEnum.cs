using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using FenvaRex.Mobile.Core.Extensions.EnumExtensions;

namespace FenvaRex.Mobile.Core.Extensions
{
    public static class BrowsableDictionariesForEnum
    {
        /// <summary>
        /// The values of <typeparamref name="T"/> not marked [Browsable(false)], each with its translated name.
        /// </summary>
        public static Dictionary<Enum, string> GetBrowsableDictionary<T>() where T : struct, Enum =>
            Enum.GetValues<T>()
                .Where(value => typeof(T).GetField(value.ToString())?.GetCustomAttribute<BrowsableAttribute>()?.Browsable != false)
                .ToDictionary(value => (Enum)value, value => ((Enum)value).GetTranslation());
    }
}
