using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Trade
{
    /// <summary>
    /// A message a ticket shows over one of its parts (e.g. while its levels load); none shown while Message is null.
    /// </summary>
    public class TicketMessagePO : POBase
    {
        private string _message;

        public string Message { get => _message; private set => SetProperty(ref _message, value); }

        /// <summary>
        /// Shows the text the key names.
        /// </summary>
        public void ShowMessage(string key) => Message = LocalizationProvider[key];

        public void HideMessage() => Message = null;
    }
}
