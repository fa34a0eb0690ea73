namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    using MvvmCross.ViewModels;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///    Defines the <see cref="IViewModelBase{TParameter}" />
    /// </summary>
    public interface IViewModelBase<TParameter> : IViewModelBase, IMvxViewModel<TParameter>
    {
        #region Properties

        /// <summary>
        ///     Gets the <see cref="TParameter" />
        /// </summary>
        TParameter NavigationParameter { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        #endregion
    }
}
