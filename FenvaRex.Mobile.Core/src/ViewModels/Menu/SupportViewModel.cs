/*
 * Builds a support screen with two menu entries and a live-chat command, and clears the gray, blue
 * and red snackbars whenever the screen is left. Live-chat availability is checked once in the
 * constructor. It decides both the button's visibility and which entry comes first. Snackbars are
 * dismissed on pause and before any navigation, the latter through a handler attached and detached
 * with the view's events.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Extensions.MessengerExtensions;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation.EventArguments;

namespace FenvaRex.Mobile.Core.ViewModels.Menu
{
    [Title("SupportTitle")]
    public partial class SupportViewModel : ViewModelBase
    {
        #region Commands

        public IMvxAsyncCommand OpenLiveChatCommand { get; }

        #endregion

        #region PropertiesGetters

        public ICiObservableCollection<IMenuItemPO> Items { get; }

        public bool IsLiveChatButtonVisible { get; }

        #endregion

        #region SnackbarsToDismiss

        /// <summary>
        /// Static and shared by all instances; these are the only snackbar kinds this screen asks
        /// to dismiss.
        /// </summary>
        private static string[] SnackbarsToDismiss { get; } =
        {
            ApplicationConstants.SnackbarGrayColor,
            ApplicationConstants.SnackbarBlueColor,
            ApplicationConstants.SnackbarRedColor
        };

        #endregion

        #region Fields

        private readonly IMvxAsyncCommand _openFeedbackCommand;
        private readonly IMvxAsyncCommand _openSupportCommand;

        #endregion

        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SupportViewModel(IOpenFaqAction openFaqAction, IOpenLiveChatAction openLiveChatAction,
            Commands.Menu.Interfaces.IOpenFeedbackCommandBuilder openFeedbackCommandBuilder)
        {
            Items = new CiObservableCollection<IMenuItemPO>();
            _openFeedbackCommand = openFeedbackCommandBuilder.BuildCommand();
            _openSupportCommand = new MvxAsyncCommand(openFaqAction.ExecuteGuarded);
            OpenLiveChatCommand = new MvxAsyncCommand(openLiveChatAction.ExecuteGuarded);
            // Evaluated once; later changes in live-chat availability do not update the button or
            // the items list.
            IsLiveChatButtonVisible = openLiveChatAction.CanExecute();

            PrepareItems();
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestDismissingSnackbars()
        {
            Messenger.RequestDismissingSnackbar(this, SnackbarsToDismiss);
        }

        #endregion

        #region Override Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnAttachEvents()
        {
            base.OnAttachEvents();
            // Dismissing before every navigation as well as on pause clears the snackbars as soon
            // as navigation starts.
            NavigationService.BeforeNavigate += NavigationServiceOnBeforeNavigate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDetachEvents()
        {
            base.OnDetachEvents();
            // Detaching here keeps the navigation service from calling back into this view model
            // after its events are detached.
            NavigationService.BeforeNavigate -= NavigationServiceOnBeforeNavigate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        #endregion
        public override void ViewPause()
        {
            base.ViewPause();

            RequestDismissingSnackbars();
        }

        #region Event Handlers

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NavigationServiceOnBeforeNavigate(object sender, IMvxNavigateEventArgs e)
        {
            RequestDismissingSnackbars();
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareItems()
        {
            var faqItem = PrepareMenuItem("MenuItemFaq", _openSupportCommand);
            // Defaults to the FAQ entry. With live chat available the first entry becomes Help
            // instead, so Items always holds exactly two entries: for example FAQ then Feedback,
            // or Help then Feedback.
            var supportItem = faqItem;

            if (IsLiveChatButtonVisible)
            {
                var helpItem = PrepareMenuItem("MenuItemHelp", OpenLiveChatCommand);
                supportItem = helpItem;
            }

            Items.AddRange(new[] {supportItem, PrepareMenuItem("MenuItemFeedback", _openFeedbackCommand)});
        }

        #endregion
    }
}
