/*
 * Class-level attribute that holds one title key string, given to the constructor and read back
 * through TitleKey; TabBarTitleAttribute derives from it.
 */
using System;
using System.Runtime.CompilerServices;


namespace FenvaRex.Mobile.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class TitleAttribute : Attribute
    {
        readonly string _titleKey;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TitleAttribute(string titleKey)
        {
            _titleKey = titleKey;
            // The key is stored as given, and a null key is accepted.
            TitleKey = titleKey;
        }

        public string TitleKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
