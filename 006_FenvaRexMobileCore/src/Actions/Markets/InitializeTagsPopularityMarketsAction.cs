using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Helpers.Extensions;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Message.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Tag.Interfaces;
using FenvaRex.Mobile.Core.Resources.Languages;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.MarketDetails;
using FenvaRex.Mobile.Shared.Abstractions.Interfaces;
using MvvmCross.IoC;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// Works on the search tag view model, with localization and the IoC provider injected for
    /// resolving more services when it runs.
    /// </summary>
    public class InitializeTagsPopularityMarketsAction : GuardedDataContextAction<IMarketsSearchInnerTagViewModel>, IInitializeTagsPopularityMarketsAction
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IMvxIoCProvider _provider;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InitializeTagsPopularityMarketsAction(ILocalizationProvider localizationProvider,
                                                     IMvxIoCProvider provider)
        {
            _localizationProvider = localizationProvider;
            _provider = provider;
        }
    }
}
