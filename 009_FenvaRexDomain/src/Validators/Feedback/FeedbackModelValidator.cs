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
        }
    }
}
