using FenvaRex.Mobile.Core.Options.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger
{
    /// <summary>
    /// Published when an option is disabled or enabled.
    /// </summary>
    public class SelectableOptionDisabledChanged : MvxMessage
    {
        public SelectableOptionDisabledChanged(object sender, ITransactionOptionBase option)
            : base(sender)
        {
            Option = option;
        }

        public ITransactionOptionBase Option { get; }
    }
}
