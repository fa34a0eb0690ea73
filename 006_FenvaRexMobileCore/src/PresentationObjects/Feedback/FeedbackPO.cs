using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Feedback.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Feedback.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Feedback
{
    /// <summary>
    /// Presentation object for the feedback form that wraps the feedback model and exposes
    /// validity, emptiness and length state for binding.
    /// </summary>
    public class FeedbackPO : POBase, IFeedbackPO
    {
        private readonly IFeedbackModel _feedbackModel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FeedbackPO(IFeedbackModel feedbackModel)
        {
            // The model is the only state the constructor stores, so it must be supplied before
            // any property is read.
            _feedbackModel = feedbackModel;
        }

        public bool IsValid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public bool IsEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Write-only from the view's side: the form pushes text in, and reads back the derived
        /// values below.
        /// </summary>
        public string Content
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Character count as a string, so it can be bound straight to a label with no converter.
        /// </summary>
        public string NumberOfCharacters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public int ContentMaximumLength
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public int Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
