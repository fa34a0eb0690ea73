namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// An option that can be disabled.
    /// </summary>
    public interface ITransactionOptionBase
    {
        bool IsDisabled { get; }
    }
}
