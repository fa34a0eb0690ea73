/*
 * A generic builder that extends the non-generic search filter settings navigation builder and can
 * attach an initialization action, returning itself so calls can be chained.
 */
using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
namespace FenvaRex.Mobile.Core.Commands.SearchMarkets
{
    public interface INavigateToSearchFilterSettingsCommandBuilder<TNavigatingToViewModel, TParameter, TResult> :
        INavigateToSearchFilterSettingsCommandBuilder
    {
        INavigateToSearchFilterSettingsCommandBuilder<TNavigatingToViewModel, TParameter, TResult> AttachInitializeSearchFilterSettingsAction(IInitializeSearchFilterSettingsAction initializeSearchFilterSettingsAction);
    }
}
