namespace FenvaRex.Mobile.Core.PresentationObjects.ClientFinancialOverview.Interfaces
{
    /// <summary>
    /// The shell's client financial overview header; the shell only holds it.
    /// </summary>
    public interface IClientFinancialOverviewHeaderPO
    {
    }
}
