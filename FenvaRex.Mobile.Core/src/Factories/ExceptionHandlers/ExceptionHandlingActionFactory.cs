namespace FenvaRex.Mobile.Core.Factories.ExceptionHandlers
{
    using Core.ExceptionHandlers.Base;
    using Core.ExecutionContextInfrastructure.Enums;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// No constructor parameters, so it can be created without the container.
    /// </summary>
    public class ExceptionHandlingActionFactory : IExceptionHandlingActionFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExceptionHandlingActionFactory()
            { }

        /// <summary>
        /// The action is typed on the exception's runtime type, so handlers of that type or of its
        /// bases accept it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IExceptionHandlingAction Create(Exception exception, ActionSource actionSource, bool wasPageChangedSinceActionStart) =>
            (IExceptionHandlingAction)Activator.CreateInstance(
                typeof(ExceptionHandlingAction<>).MakeGenericType(exception.GetType()),
                exception, actionSource, wasPageChangedSinceActionStart);
    }
}
