/*
 * Immutable data for a full-screen action: its type, title and message, fixed at construction
 * without checks, so null strings are kept as given.
 */
using SOLRIRO.Shared.Abstractions.Enums;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Common
{
    public class FullscreenActionDataPO : IFullscreenActionDataPO
    {
        private readonly FullScreenActionType _type;
        private readonly string _title;
        private readonly string _message;

        public FullscreenActionDataPO(FullScreenActionType type, string title, string message)
        {
            _type = type;
            _title = title;
            _message = message;
        }

        public FullScreenActionType Type => _type;

        public string Title => _title;

        public string Message => _message;
    }
}
