using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    /// <summary>
    /// The side the V2 ticket trades on, told to the screens that mirror it.
    /// </summary>
    public class UpdateDirectionMessage : MvxMessage
    {
        public UpdateDirectionMessage(TradeDirection selectedDirection) : base(typeof(UpdateDirectionMessage)) => SelectedDirection = selectedDirection;

        public TradeDirection SelectedDirection { get; }
    }

    /// <summary>
    /// Whether the app's busy indicator may show.
    /// </summary>
    public class SetBusyIndicatorMessage : MvxMessage
    {
        public SetBusyIndicatorMessage(bool isEnabled) : base(typeof(SetBusyIndicatorMessage)) => IsEnabled = isEnabled;

        public bool IsEnabled { get; }
    }

    public class ShowHideBottomBarMessage : MvxMessage
    {
        public ShowHideBottomBarMessage(bool showBar) : base(typeof(ShowHideBottomBarMessage)) => ShowBar = showBar;

        public bool ShowBar { get; }
    }

    /// <summary>
    /// Whether tapping the chart snaps the ticket's price.
    /// </summary>
    public class SnapMessage : MvxMessage
    {
        public SnapMessage() : base(typeof(SnapMessage))
        {
        }

        public bool IsSnapDisabled { get; set; }
    }

    public class ClearTradeTicketErrorMessage : MvxMessage
    {
        public ClearTradeTicketErrorMessage() : base(typeof(ClearTradeTicketErrorMessage))
        {
        }
    }

    public class UpdateLimitAndStopOkButtonMessage : MvxMessage
    {
        public UpdateLimitAndStopOkButtonMessage(bool isEnabled) : base(typeof(UpdateLimitAndStopOkButtonMessage)) => IsEnabled = isEnabled;

        public bool IsEnabled { get; }
    }
}
