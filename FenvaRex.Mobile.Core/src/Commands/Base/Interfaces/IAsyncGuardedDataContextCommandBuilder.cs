namespace FenvaRex.Mobile.Core.Commands.Base.Interfaces
{
    /// <summary>
    /// A guarded command builder whose command works on the data context attached to its execution
    /// context.
    /// </summary>
    public interface IAsyncGuardedDataContextCommandBuilder<in TDataContext> : IAsyncGuardedCommandBuilder
    {
    }

    public interface IAsyncGuardedDataContextCommandBuilder<in TDataContext, TCommandParameter> : IAsyncGuardedCommandBuilder<TCommandParameter>
    {
    }
}
