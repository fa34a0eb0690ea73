/*
 * Exposes feedback content together with the minimum and maximum lengths set for it.
 */
namespace FenvaRex.Domain.Models.Feedback.Interfaces
{
    public interface IFeedbackModel
    {
        string Content { get; }
        int ContentMaximumLength { get; }
        int ContentMinimumLength { get; }
    }
}
