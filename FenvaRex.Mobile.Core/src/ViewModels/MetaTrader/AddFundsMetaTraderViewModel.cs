/*
 * Web-page tab for adding funds to a MetaTrader account. The initialization action goes to
 * InitializationUrlViewModelBase, and an optional provider supplies the JavaScript event handlers
 * for the page. Prepare then gives each instance an identifier tied to the logged-in account.
 */
using System.Linq;
using FenvaRex.Mobile.Core.Actions.MetaTrader.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using SOLRIRO.Shared.Abstractions.Providers;

namespace FenvaRex.Mobile.Core.ViewModels.MetaTrader
{
    [Attributes.TabBarTitle("AddFunds")]
    public class AddFundsMetaTraderViewModel :
        InitializationUrlViewModelBase<IAddFundsMetaTraderViewModel>,
        IAddFundsMetaTraderViewModel
    {
        #region Private members

        private readonly IFundingJavaScriptEventHandlersProvider _fundingJavaScriptEventHandlersProvider;

        #endregion

        #region Constructors

        /// <summary>
        /// The handler provider parameter defaults to null, so this view model can be built with
        /// only the initialization action.
        /// </summary>
        public AddFundsMetaTraderViewModel(
            IInitializeAddFundsMetaTraderViewModelAction initializeAddFundsMetaTraderViewModelAction,
            IFundingJavaScriptEventHandlersProvider fundingJavaScriptEventHandlersProvider = null)
            : base(initializeAddFundsMetaTraderViewModelAction)
        {
            _fundingJavaScriptEventHandlersProvider = fundingJavaScriptEventHandlersProvider;

            // Without a provider the page gets an empty handler dictionary rather than null.
            if (_fundingJavaScriptEventHandlersProvider is null)
            {
                JavaScriptEventHandlers = new Dictionary<string, Action<string>>();
            }
            else
            {
                // Read once at construction; the provider builds a new dictionary on each read, so
                // later changes are not picked up.
                JavaScriptEventHandlers = _fundingJavaScriptEventHandlersProvider.JsEventHandlers;
            }
        }

        #endregion

        #region Public methods

        /// <inheritdoc />
        public override void Prepare()
        {
            base.Prepare();

            // Set after base.Prepare and built from the class name and AccountManager.Weblogin; a
            // web login of 12345 gives "AddFundsMetaTraderViewModel_12345", so each account gets
            // its own identifier.
            UniqueIdentifier = $"{nameof(AddFundsMetaTraderViewModel)}_{AccountManager.Weblogin}";
        }

        #endregion
    }
}
