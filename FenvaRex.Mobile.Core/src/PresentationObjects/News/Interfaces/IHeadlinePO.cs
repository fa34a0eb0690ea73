/*
 * Contract for a news headline row: a story id, a title, a publish date, a settable read flag,
 * equality with other headlines, and calls that start and stop a refresh timer.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces
{
    /// <summary>
    /// IEquatable&lt;IHeadlinePO&gt; lets lists compare headlines through Equals; which fields
    /// decide equality is left to the implementation.
    /// </summary>
    public interface IHeadlinePO : IPOBase, IEquatable<IHeadlinePO>
    {
        int StoryId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        DateTime PublishDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool IsReadByUser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// The interface does not say what the timer refreshes, or whether StopRefreshTimer may be
        /// called without a matching start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void StartRefreshTimer();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void StopRefreshTimer();
    }
}
