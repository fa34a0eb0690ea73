namespace FenvaRex.Domain.Models.Interfaces.Base
{
    /// <summary>
    /// A transaction result standing in for another one, whose id it keeps as IdSource.
    /// </summary>
    public interface ISyntheticTransactionResult : ITransactionResultBase
    {
        string IdSource { get; }
    }
}
