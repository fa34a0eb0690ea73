namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// A screen whose transaction option labels the option-label converters choose.
    /// </summary>
    public interface ITransactionOptionsDisplayNamesProperties
    {
    }
}
