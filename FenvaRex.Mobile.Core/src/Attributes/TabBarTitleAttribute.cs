using System;
using System.Runtime.CompilerServices;


namespace FenvaRex.Mobile.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class TabBarTitleAttribute : TitleAttribute
    {
        /// <summary>
        /// Backing field kept alongside the auto-property; the getter does not read it.
        /// </summary>
        readonly string _tabBarTitleKey;

        /// <summary>
        /// One key serves as both the screen title key and the tab title key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TabBarTitleAttribute(string tabBarTitleKey)
            : base(tabBarTitleKey)
        {
            _tabBarTitleKey = tabBarTitleKey;
            TabBarTitleKey = tabBarTitleKey;
        }

        /// <summary>
        /// A screen title key and its own tab title key.
        /// </summary>
        public TabBarTitleAttribute(string titleKey, string tabBarTitleKey)
            : base(titleKey)
        {
            _tabBarTitleKey = tabBarTitleKey;
            TabBarTitleKey = tabBarTitleKey;
        }

        /// <summary>
        /// Tab-bar key sits beside the inherited TitleKey, so one class carries both a screen title
        /// key and a tab title key.
        /// </summary>
        public string TabBarTitleKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
