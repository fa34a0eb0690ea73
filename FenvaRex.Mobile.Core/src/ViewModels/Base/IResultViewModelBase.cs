namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    using MvvmCross.ViewModels;
    using SOLRIRO.Shared.Abstractions.PresentationObjects.Interfaces;

    /// <summary>
    ///    Defines the <see cref="IResultViewModelBase{TParameter, TResult}" />
    /// </summary>
    public interface IResultViewModelBase<TParameter, TResult> : IViewModelBase, IMvxViewModel<TParameter, TResult>
    {
        #region Properties

        /// <summary>
        ///     Gets the <see cref="TParameter" />
        /// </summary>
        TParameter NavigationParameter { get; }

        #endregion
    }
}
