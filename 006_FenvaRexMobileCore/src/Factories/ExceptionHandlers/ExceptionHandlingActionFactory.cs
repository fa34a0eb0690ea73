namespace FenvaRex.Mobile.Core.Factories.ExceptionHandlers
{
    using Core.ExceptionHandlers.Base;
    using Core.ExceptionHandlers.Decorators;
    using MvvmCross.AppIntegration.Diagnostics.WellKnownProperties;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// No constructor parameters, so it can be created without the container.
    /// </summary>
    public class ExceptionHandlingActionFactory : IExceptionHandlingActionFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExceptionHandlingActionFactory()
            { }
    }
}
