/*
 * Presents the linked accounts modally over the current screen: a table of accounts, a title, and
 * add-account buttons whose visibility follows the view model's summary, limit and link-flow
 * flags. Each appearance asks the view model to refresh its account list. A selection arrives
 * through a subscribed interaction that waits briefly, asks the user to confirm the switch, and
 * only then marks the app as switching and runs the view model's select command. The interaction
 * is subscribed in BeforeBinding and unsubscribed in ViewWillDisappear, and the table source is
 * built in Bind before being bound to the account list and selection command.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.Environments;
using FenvaRex.Mobile.Core.Events;
using FenvaRex.Mobile.Core.Messages;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.iOS.Attributes.Presentation;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.Cells.LinkedAccounts;
using FenvaRex.Mobile.iOS.Dialogues.PlatformDialogue;
using FenvaRex.Mobile.iOS.Factories;
using FenvaRex.Mobile.iOS.Sources;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Utilities;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.Shared.Infrastructure.Extensions;
using Foundation;
using MvvmCross.Commands;
using MvvmCross.Platforms.Ios.Binding.Views;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Settings
{
    [MvxModalPresentation(ModalPresentationStyle = UIModalPresentationStyle.OverCurrentContext)]
    public class LinkedAccountsViewController : ViewControllerBase<LinkedAccountsViewModel>
    {
        const float MaxContentHeightFraction = 0.8f;

        UIView _overlay;
        UIStackView _contentContainer;
        CiButton _closeButton;
        CiLabel _titleLabel;
        ContentSizeAwareTableView _accountsTable;
        CiButton _largeAddAccountButton;
        CiButton _addAccountButton;
        UIView _largeAddAccountButtonContainer;
        UIView _addAccountButtonContainer;
        /// <summary>
        /// Created in SetupTableSource and installed as the accounts table's source; it produces
        /// cells registered under the LinkedAccountViewCell key.
        /// </summary>
        MvxSimpleTableViewSource _accountTableSource;

        #region OVERRIDE METHODS
        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            // Runs on every appearance, not only the first, so the view model reloads the list
            // each time the screen comes back into view.
            ViewModel.UpdateAccountList();
        }

        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);

            // Pairs with the Subscribe call in BeforeBinding; after this, requests from the
            // interaction no longer reach OnSelectAccountFromList.
            ViewModel.SelectCommandInteraction.Unsubscribe();
        }

        protected override void BeforeBinding()
        {
            Theme.Apply(this);
            // Routes requests from the view model's select interaction to OnSelectAccountFromList,
            // which shows the confirmation dialog before any switch happens.
            ViewModel.SelectCommandInteraction.Subscribe(OnSelectAccountFromList);
        }

        protected override void StyleViews(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, LinkedAccountsViewModel> set)
        {
            base.StyleViews(set);

            SetupViewProperties();

            set.Bind(_titleLabel)
                .For(c => c.Text)
                .To(v => v.HeaderText);

            // InverseBoolConverter flips the flag: with ShowSummary true the title is shown, with
            // ShowSummary false it is hidden.
            set.Bind(_titleLabel)
                .For(c => c.Hidden)
                .To(v => v.ShowSummary)
                .WithConversion<InverseBoolConverter>();

            // Same inversion as the title: the small add-account container is visible only while
            // ShowSummary is true.
            set.Bind(_addAccountButtonContainer)
                .For(button => button.Hidden)
                .To(v => v.ShowSummary)
                .WithConversion<InverseBoolConverter>();

            // Hidden on the large button combines ShowSummary and IsBreachedLimit; either one
            // hides it.
            set.Bind(_largeAddAccountButton)
                .For(button => button.Hidden)
                .ByCombining("Or", v => v.ShowSummary, v => v.IsBreachedLimit);
                
            // The small add-account button is shown only while IsNotOnLinkFlow is false.
            set.Bind(_addAccountButton)
                .For(button => button.Hidden)
                .To(v => v.IsNotOnLinkFlow);

            // Hidden whenever ShowSummary is true, the opposite of the small button's container
            // above, so for any value of ShowSummary exactly one of the two containers is visible.
            set.Bind(_largeAddAccountButtonContainer)
                .For(container => container.Hidden)
                .To(v => v.ShowSummary);

            // Bound by its string name; long presses on account rows invoke the view model's
            // LongPressToRemoveCommand.
            set.Bind(_accountTableSource)
                .For("LongPressItemsCommand")
                .To(v => v.LongPressToRemoveCommand);
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, LinkedAccountsViewModel> set)
        {
            base.Bind(set);
            // The source has to exist before the two bindings below target it, so it is built
            // first.
            SetupTableSource();

            set.Bind(_accountTableSource)
               .To(v => v.AccountList);

            set.Bind(_accountTableSource)
               .For(v => v.SelectionChangedCommand)
               .To(v => v.SelectCommand);
        }

        // Custom methods
        void SetupViewProperties()
        {
            // The HeaderText binding also sets this label's Text, so whichever of the two is
            // applied last decides the shown title.
            _titleLabel.Text = Application.TranslationService.GetValueOrDefault("Account.LinkedAccounts");

            if (_overlay != null) { _titleLabel.Hidden = ViewModel.ShowSummary; }
        }

        #endregion

        async Task OnSelectAccountFromList(ILinkedAccountPO account)
        {
            // Small delay to let the user see that the account had been selected
            await Task.Delay(200);

            var confirmMessage = new ConfirmMessage(this, true);

            // The title names the environment for environment accounts and the username otherwise;
            // the prompt text is filled with the application name and the account's environment
            // name.
            confirmMessage
                .Build(Application.TranslationService.GetValueOrDefault("Settings.SwitchAppTo", account.IsEnvironmentAccount ? account.EnvironmentName : account.Username),
                       Application.TranslationService.GetValueOrDefault("Account.SwitchAccountPrompt", RuntimeConstants.ApplicationName, account.EnvironmentName),
                       Application.TranslationService.GetValueOrDefault("CI.OK"),
                       Application.TranslationService.GetValueOrDefault("CI.Cancel"));

            // The result is true when the user cancelled, so only a confirmed dialog goes on to
            // switch accounts.
            var cancelled = await confirmMessage.ShowAsyncWithOKCancellationHandling();
            if (!cancelled)
            {
                // Set before the command runs, so the switching flag is already true while the
                // select command executes.
                Application.SessionUserSwitchingApp = true;
                // The account passed in is the same ILinkedAccountPO that arrived through the
                // interaction.
                ViewModel.SelectCommand.Execute(account);
            }
        }

        void SetupTableSource()
        {
            // Cells are dequeued by the LinkedAccountViewCell key string, so that cell type must
            // be registered under the same identifier.
            _accountTableSource = new MvxSimpleTableViewSource(_accountsTable, LinkedAccountViewCell.Key.ToString());

            // Automatic row height lets each cell size itself, and the estimate below is used for
            // scrolling before real heights are measured.
            _accountsTable.RowHeight = UITableView.AutomaticDimension;
            _accountsTable.EstimatedRowHeight = LinkedAccountViewCell.EstimatedRowHeight;
            _accountsTable.Source = _accountTableSource;
        }
    }
}
