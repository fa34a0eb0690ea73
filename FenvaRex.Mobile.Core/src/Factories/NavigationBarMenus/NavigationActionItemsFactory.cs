/*
 * Abstract base for builders of NavigationBarActions. Subclasses implement Create, and callers
 * attach a command to a NavigationActionItemType through AttachCommandFor, which subclasses may
 * override. The protected Commands dictionary and LocalizationProvider are read-only fields shared
 * with subclasses.
 */
namespace FenvaRex.Mobile.Core.Factories.NavigationBarMenus
{
    using Enums;
    using Localization.Interfaces;
    using Models.Common;
    using MvvmCross.Commands;
    using ObjectBuilders;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using NavigationBarMenus.Interfaces;

    public abstract class NavigationActionItemsFactory : INavigationActionItemsFactory
    {
        /// <summary>
        /// Dictionary keys are unique, so this holds at most one command per item type.
        /// </summary>
        protected readonly IDictionary<NavigationActionItemType, IMvxCommand> Commands;
        protected readonly ILocalizationProvider LocalizationProvider;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract NavigationBarActions Create();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected NavigationActionItemsFactory(ILocalizationProvider localizationProvider)
            { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void AttachCommandFor(NavigationActionItemType navigationActionItemType, IMvxCommand command)
            { }
    }
}
