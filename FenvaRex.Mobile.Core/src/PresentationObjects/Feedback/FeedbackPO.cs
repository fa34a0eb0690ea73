/*
 * Holds the text of a feedback entry being written and derives validity and a character count from
 * it. The minimum and maximum lengths come from the feedback model passed in. The text starts from
 * the model's content and then lives only in this object. Changing Content notifies every
 * property, which keeps the derived values in step with the text, and a separate request state
 * tracks processing of the submission.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Feedback.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Feedback.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Feedback
{
    public class FeedbackPO : POBase, IFeedbackPO
    {
        private readonly IFeedbackModel _feedbackModel;
        private string _content;
        private ProcessFeedbackRequestState _processFeedbackRequestState;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FeedbackPO(IFeedbackModel feedbackModel)
        {
            _feedbackModel = feedbackModel;
            _content = feedbackModel.Content;
        }

        public bool IsValid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Length >= _feedbackModel.ContentMinimumLength && Length <= ContentMaximumLength;
        }

        public bool IsEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => string.IsNullOrWhiteSpace(_content);
        }

        public string Content
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _content;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetProperty(ref _content, value);
                // Needed because IsValid, IsEmpty, Length and NumberOfCharacters have no setters
                // of their own and would otherwise keep showing stale values.
                RaiseAllPropertiesChanged();
            }
        }

        public string NumberOfCharacters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Length.ToString();
        }

        public int ContentMaximumLength
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _feedbackModel.ContentMaximumLength;
        }

        public int Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _content?.Length ?? 0;
        }

        public FeedbackPackage FeedbackPackage { get; } = new FeedbackPackage();

        public ProcessFeedbackRequestState ProcessFeedbackRequestState
        {
            get => _processFeedbackRequestState;
            set => SetProperty(ref _processFeedbackRequestState, value);
        }
    }
}
