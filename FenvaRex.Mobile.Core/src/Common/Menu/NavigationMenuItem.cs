using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Extensions;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions;

namespace FenvaRex.Mobile.Core.Common.Menu;

/// <summary>
/// Represents navigation menu item based on ViewModel type.
/// </summary>
/// <typeparam name="TViewModel">Type of the target ViewModel.</typeparam>
public class NavigationMenuItem<TViewModel> : MenuItemPO
    where TViewModel : IMvxViewModel, IViewModelBase
{
    /// <summary>
    /// Service that provides basic navigation functionality between ViewModels.
    /// </summary>
    protected readonly IMvxNavigationService NavigationService;

    /// <summary>
    /// Initializes a new instance of the <see cref="NavigationMenuItem{TViewModel}"/> class.
    /// </summary>
    /// <param name="navigationService">Navigation service that provides basic navigation functionality between ViewModels.</param>
    /// <param name="mainIconPath">Path to the icon that will be displayed at the left side of the menu item.</param>
    /// <param name="isBold">Whether the text in the menu item should be bold/strong or not.</param>
    /// <param name="badge">Badge to be used in the UI.</param>
    public NavigationMenuItem(
                              IMvxNavigationService navigationService,
                              string mainIconPath = "",
                              bool isBold = false,
                              IBadgePO badge = default)
    {
        MainIconPath = mainIconPath;
        NavigationService = navigationService;
        IsBold = isBold;
        BadgePO = badge;

        // The title key comes only from TitleAttribute on the view model type; with no attribute
        // or an empty key, Text stays unset here and a derived constructor is expected to set it.
        var title = typeof(TViewModel).GetAttribute<TitleAttribute>()?.TitleKey;
        if (!string.IsNullOrEmpty(title))
        {
            Text = LocalizationProvider[title];
        }

        // Built last so the command is never bound before the navigation service it calls has been
        // stored.
        ActionCommand = new MvxAsyncCommand(Navigate);
    }

    /// <summary>
    /// Performs main navigation operation based on generic <see cref="TViewModel"/> argument.
    /// </summary>
    protected virtual async Task Navigate()
    {
        // Every navigation from this item is tagged as coming from a cell, so receivers can tell
        // menu taps apart from other origins.
        await NavigationService.Navigate<TViewModel>(InvocationOrigin.Cell);
    }
}
