/*
 * Backs the price alerts tab. A presentation object from the injected factory holds the screen's
 * data, and the view model exposes it together with two commands. The add-alert command is built
 * around that presentation object, while the contextual menu command is built around the view
 * model itself. Screen lifecycle drives the object: ViewStart initializes it and ViewEnd cleans it
 * up, with IsStreamingContent flipped to match each time.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.PriceAlerts;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Observers;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.ViewModels.PriceAlerts
{
    [TabBarTitle("PriceAlertsTitle")]
    public class PriceAlertsViewModel : CollectionItemViewModelBase, IPriceAlertsViewModel
    {
        private readonly IPriceAlertsPO _presentationObject;
        private readonly IMvxCommand _addAlertContextCommand;
        private readonly IMvxCommand _contextualMenuCommand;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertsViewModel(IPriceAlertsPOFactory priceAlertsPOFactory,
            IPriceAlertsGridContextualMenuCommandBuilder priceAlertsGridContextualMenuCommandBuilder,
            IAddPriceAlertCommandBuilder addPriceAlertCommandBuilder)
        {
            // Created once per view model; the same instance is handed to the add-alert builder
            // and returned by PresentationObject, so both work on one shared state.
            _presentationObject = priceAlertsPOFactory.Create();

            _addAlertContextCommand = addPriceAlertCommandBuilder.Get(_presentationObject);
            // This builder receives the view model rather than the presentation object, so the
            // menu command works through this instance and its public members.
            _contextualMenuCommand = priceAlertsGridContextualMenuCommandBuilder.Get(this);
        }

        public IPriceAlertsPO PresentationObject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _presentationObject;
            }
        }

        public IMvxCommand AddAlertContextCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _addAlertContextCommand;
            }
        }

        public IMvxCommand ContextualMenuCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _contextualMenuCommand;
            }
        }

        /// <summary>
        /// Whether the screen's content streams; off while it is shown.
        /// </summary>
        public bool IsStreamingContent { get; private set; } = true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewStart()
        {
            base.ViewStart();
            // Base handling runs first, and the flag drops to false before Initialize, so anything
            // reading IsStreamingContent during initialization already sees the shown state.
            IsStreamingContent = false;
            _presentationObject.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewEnd()
        {
            base.ViewEnd();
            // Mirrors ViewStart: the flag returns to its default of true and Cleanup runs on the
            // same presentation object that ViewStart initialized, so each start is expected to be
            // matched by an end.
            IsStreamingContent = true;
            _presentationObject.Cleanup();
        }
    }
}
