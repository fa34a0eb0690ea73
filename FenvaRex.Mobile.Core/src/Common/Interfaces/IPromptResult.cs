/*
 * Holds a prompt's text together with a success flag.
 */
namespace FenvaRex.Mobile.Core.Common.Interfaces
{
    public interface IPromptResult
    {
        string PromptText { get; }
        bool Success { get; }
    }
}
