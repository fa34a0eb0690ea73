/*
 * Checks the full-screen dialog in the logged-in app by building a fresh dialog view model through
 * the container for each of its two commands. Each dialog is navigated to with parameters carrying
 * fake confirm and cancel actions, and then one command runs. The test checks that the dialog
 * became the current screen and then gave way to the screen below it. Both fakes append to one
 * shared list, so the last assertion checks which actions ran and in what order.
 */
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.PresentationObjects.Dialogs;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Dialogs;
using FenvaRex.Tests.Adapter;
using MvvmCross;
using MvvmCross.Navigation;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class FullScreenDialogViewModelTests
{
    /// <summary>The container-built full-screen dialog: its confirm button closes it and runs the confirm action, its cancel button the cancel action.</summary>
    [Fact]
    public async Task TheDialogsButtonsCloseItAndRunTheirActions()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>();
            var navigation = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            var ran = new List<string>();
            // The fake answers only ExecuteGuarded, with a task that records the name; any other
            // member returns null.
            IGuardedAction Action(string name) => Fake<IGuardedAction>.Of((m, _) => m.Name == nameof(IGuardedAction.ExecuteGuarded) ? RunAsync(name) : null);
            Task RunAsync(string name)
            {
                ran.Add(name);
                return Task.CompletedTask;
            }
            var po = new FullScreenDialogPO { ConfirmAction = Action("confirm"), CancelAction = Action("cancel") };

            // Confirm runs before cancel, so the shared list must end as confirm then cancel.
            foreach (var button in new Func<FullScreenDialogViewModel, MvvmCross.Commands.IMvxAsyncCommand>[] { d => d.ConfirmCommand, d => d.CancelCommand })
            {
                var below = view.Current;
                var dialog = (FullScreenDialogViewModel)Mvx.IoCProvider.IoCConstruct(typeof(FullScreenDialogViewModel));
                await navigation.Navigate(dialog, new FullScreenDialogParams(po));
                Assert.Same(dialog, view.Current);
                await button(dialog).ExecuteAsync();
                Assert.Same(below, view.Current);
            }

            Assert.Equal(["confirm", "cancel"], ran);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
