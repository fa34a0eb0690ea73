namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    using FenvaRex.Mobile.Core.ViewModels.Base;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///    Defines the <see cref="IDisclaimerViewModel" />
    /// </summary>
    public interface IDisclaimerViewModel : IViewModelBase
    {
        #region Properties

        /// <summary>
        ///     Gets a value indicating whether IsDisclaimerVisible
        /// </summary>
        bool IsDisclaimerVisible { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        ///     Gets the ProceedsDisclaimer
        /// </summary>
        string ProceedsDisclaimer { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        #endregion
    }
}
