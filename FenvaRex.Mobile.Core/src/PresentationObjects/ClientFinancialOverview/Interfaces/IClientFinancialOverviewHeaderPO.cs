namespace FenvaRex.Mobile.Core.PresentationObjects.ClientFinancialOverview.Interfaces
{
    /// <summary>
    /// The shell's client financial overview header: the open positions' profit or loss, followed
    /// while the shell's view has it subscribed.
    /// </summary>
    public interface IClientFinancialOverviewHeaderPO
    {
        string FirstValue { get; }

        Task Subscribe();

        void Unsubscribe();
    }
}
