/*
 * A read-only welcome slide for binding: a title, a list of supporting texts, a background image
 * given as a string and the direction it slides in.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Welcome.Interfaces
{
    public interface IWelcomeSlidePO : IPOBase, IBindableBase, ITextSourceHolder
    {
        string Title { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        /// <summary>
        /// An IList, so one title can carry several supporting texts.
        /// </summary>
        IList<string> SupportingTexts { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        string BackgroundImage { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        SlidingDirection SlidingDirection { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
