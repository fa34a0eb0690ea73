/*
 * Contract for a feedback form. Content is its only settable text. The interface also exposes the
 * text's length and maximum length, a character count as text, validity and emptiness flags, the
 * package to send, and the request state.
 */
#region Using Directives

using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Feedback.Interfaces
{
    public interface IFeedbackPO : IPOBase
    {
        string Content
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// NumberOfCharacters is a string and separate from the int Length, so the view can bind
        /// ready-made text; the format is up to the implementation.
        /// </summary>
        string NumberOfCharacters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// ContentMaximumLength and Length are both ints and need no parsing to compare. The
        /// interface does not say how IsValid and IsEmpty relate to the limit.
        /// </summary>
        int ContentMaximumLength
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        int Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool IsValid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool IsEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        FeedbackPackage FeedbackPackage { get; }

        /// <summary>
        /// Raises a change notification when it moves, so the screen can close on Success.
        /// </summary>
        ProcessFeedbackRequestState ProcessFeedbackRequestState { get; set; }
    }
}
