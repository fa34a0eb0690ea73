using System.Linq;
using FenvaRex.Mobile.Core.Actions.MetaTrader.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using SOLRIRO.Shared.Abstractions.Providers;

namespace FenvaRex.Mobile.Core.ViewModels.MetaTrader
{
    /// <summary>
    /// The tab title is given as the resource key "AddFunds".
    /// </summary>
    [Attributes.TabBarTitle("AddFunds")]
    public class AddFundsMetaTraderViewModel :
        InitializationUrlViewModelBase<IAddFundsMetaTraderViewModel>,
        IAddFundsMetaTraderViewModel
    {
        #region Private members

        private readonly IFundingJavaScriptEventHandlersProvider _fundingJavaScriptEventHandlersProvider;

        #endregion

        #region Constructors

        public AddFundsMetaTraderViewModel(
            IInitializeAddFundsMetaTraderViewModelAction initializeAddFundsMetaTraderViewModelAction,
            IFundingJavaScriptEventHandlersProvider fundingJavaScriptEventHandlersProvider)
            : base(initializeAddFundsMetaTraderViewModelAction)
        {
            _fundingJavaScriptEventHandlersProvider = fundingJavaScriptEventHandlersProvider;

            // A null provider leaves an empty handler list, so no JavaScript event handlers are
            // registered and the page still loads.
            if (_fundingJavaScriptEventHandlersProvider is null)
            {
                RegisteredJavaScriptEventHandlersName = new string[0];
            }
            else
            {
                // Copied into an array at construction; later changes to the provider's list are
                // not picked up.
                RegisteredJavaScriptEventHandlersName = _fundingJavaScriptEventHandlersProvider.DefaultEventHandles
                                                                                               .ToArray();
            }
        }

        #endregion

        #region Public methods

        /// <inheritdoc />
        public override void Prepare()
        {
            base.Prepare();

            // Keys the view model by Weblogin, so each login gets its own identifier, for example
            // "AddFundsMetaTraderViewModel_12345".
            UniqueIdentifier = $"{nameof(AddFundsMetaTraderViewModel)}_{AccountManager.Weblogin}";
        }

        #endregion
    }
}
