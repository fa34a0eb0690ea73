/*
 * Validates feedback content, which must be non-empty and, when present, have a length inside the
 * model's own minimum and maximum bounds.
 */
using FenvaRex.Domain.Models.Feedback.Interfaces;
using FluentValidation;

namespace FenvaRex.Domain.Validators.Feedback
{
    /// <summary>
    /// FluentValidation validator for user feedback models.
    /// </summary>
    public class FeedbackModelValidator : AbstractValidator<IFeedbackModel>
    {
        public FeedbackModelValidator()
        {
            RuleFor(model => model.Content).NotEmpty();
            // The When guard keeps a null Content from throwing on Length, since NotEmpty already
            // reports it. Both bounds are inclusive, so with a minimum of 10 and a maximum of 500,
            // lengths 10 and 500 both pass.
            RuleFor(model => model.Content.Length)
                .Must((model, length) => length >= model.ContentMinimumLength && length <= model.ContentMaximumLength)
                .When(model => model.Content != null);
        }
    }
}
