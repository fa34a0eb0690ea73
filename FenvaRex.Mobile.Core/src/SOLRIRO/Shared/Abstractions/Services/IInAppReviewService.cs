/*
 * Takes two kinds of signal: positive actions, which are async, and successful logins, which are
 * sync.
 */
using System.Threading.Tasks;

namespace SOLRIRO.Shared.Abstractions.Services
{
    public interface IInAppReviewService
    {
        Task HandlePositiveAction();
        void HandleSuccessfulLogin();
    }
}
