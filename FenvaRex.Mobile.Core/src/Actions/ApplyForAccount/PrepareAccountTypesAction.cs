/*
 * Fills the account types screen with selector items for either the brand's live link or its demo
 * link. Execute clears the list, reads the brand's internal region once and walks the open-account
 * links. A filter on IsLiveAccount picks the candidates, and AddLink keeps only Standard and Demo,
 * building each item with the factory.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.ApplyForAccount;
using FenvaRex.Mobile.Core.Actions.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount;
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ApplyForAccount
{
    public partial class PrepareAccountTypesAction : GuardedDataContextAction<IAccountTypesViewModel>, IPrepareAccountTypesAction
    {
        private readonly IBrandInfoProvider _brandInfoProvider;
        private readonly IAccountTypeSelectorPOFactory _accountTypeSelectorPOFactory;
        /// <summary>
        /// Filled at construction from the brand's FxDemo, CfdDemo and SpreadDemo link keys.
        /// </summary>
        private readonly IEnumerable<OpenAccountLinkType> _demoAccountsType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareAccountTypesAction(IBrandInfoProvider brandInfoProvider,
            IAccountTypeSelectorPOFactory accountTypeSelectorPOFactory)
        {
            _brandInfoProvider = brandInfoProvider;
            _accountTypeSelectorPOFactory = accountTypeSelectorPOFactory;
            _demoAccountsType = PrepareDemoAccountsType();
        }

        /// <summary>
        /// Fills the screen's list with the brand's live or demo account types, as the screen asks.
        /// </summary>
        protected override Task Execute(CancellationToken cancellationToken = default)
        {
            DataContext.AccountTypes.Clear();
            // Read once and passed to every item the factory builds.
            var gainRegion = _brandInfoProvider.GetInternalRegion();
            // With IsLiveAccount true, every key except Demo passes, and AddLink then keeps only
            // Standard; with it false, only the Demo key passes. For links Standard, Demo and
            // FxDemo, a live screen gets one Standard item and a demo screen one Demo item. Items
            // follow the dictionary's enumeration order.
            foreach (var link in _brandInfoProvider.GetOpenAccountLinks())
                if ((link.Key == OpenAccountLinkType.Demo) != DataContext.IsLiveAccount) AddLink(link.Key, link.Value, gainRegion);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The demo account types the brand has a link for.
        /// </summary>
        private IEnumerable<OpenAccountLinkType> PrepareDemoAccountsType() =>
            _brandInfoProvider.GetOpenAccountLinks().Keys
                .Where(x => x is OpenAccountLinkType.FxDemo or OpenAccountLinkType.CfdDemo or OpenAccountLinkType.SpreadDemo).ToList();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddLink(OpenAccountLinkType openAccountLinkType, IWebLink webLink, string gainRegion)
        {
            // Any other link type falls through to default and adds nothing, so the FxDemo,
            // CfdDemo and SpreadDemo keys that reach here on a live screen are dropped.
            switch (openAccountLinkType)
            {
                case OpenAccountLinkType.Standard:
                case OpenAccountLinkType.Demo:
                    DataContext.AccountTypes.Add(_accountTypeSelectorPOFactory.Build(openAccountLinkType, webLink, gainRegion));
                    break;
                default:
                    // Ignore all others
                    break;
            }
        }
    }
}
