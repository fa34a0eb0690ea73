namespace FenvaRex.Mobile.Core.Services.Analytics.Interfaces
{
    /// <summary>
    /// The user went from a funding page to fund the account.
    /// </summary>
    public class FundAccountEvent : AnalyticsEvent
    {
        public override string Name => "FundAccount";
    }
}
