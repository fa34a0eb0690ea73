/*
 * Holds free-text feedback content for validation by the base model, with fixed length bounds.
 */
using FenvaRex.Domain.Models.Abstractions;
using FenvaRex.Domain.Models.Feedback.Interfaces;

namespace FenvaRex.Domain.Models.Feedback
{
    public class FeedbackModel : Model,
                                 IFeedbackModel
    {
        private string _content;

        public string Content
        {
            get => this._content;
            set { _content = value; }
        }

        /// <summary>
        /// Bounds run from 1 to 1000 characters, fixed per instance since both properties are
        /// get-only.
        /// </summary>
        public int ContentMaximumLength { get; } = 1000;
        public int ContentMinimumLength { get; } = 1;
    

        public FeedbackModel(FluentValidation.IValidator validator) : base(validator)
        {
        }
    }
}
