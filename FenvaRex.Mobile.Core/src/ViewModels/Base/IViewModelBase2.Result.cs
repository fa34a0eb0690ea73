namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    using MvvmCross.ViewModels;

    /// <summary>
    ///    Defines the <see cref="IViewModelBase2{TParameter}" />
    /// </summary>
    public interface IViewModelBase2<TParameter> : IViewModelBase, IMvxViewModel<TParameter>
    {
        #region Properties

        /// <summary>
        ///     Gets the <see cref="TParameter" />
        /// </summary>
        TParameter NavigationParameter { get; }

        #endregion
    }
}
