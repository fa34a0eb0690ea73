namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// A screen whose stop/limit options the transaction options validator checks.
    /// </summary>
    public interface ITransactionLimitOptionsProperties
    {
    }
}
