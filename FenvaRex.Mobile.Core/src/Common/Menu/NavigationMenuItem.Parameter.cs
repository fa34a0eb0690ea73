using FenvaRex.Mobile.Core.PresentationObjects.UILibrary.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Navigation;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions;

namespace FenvaRex.Mobile.Core.Common.Menu;

/// <summary>
/// Represents navigation menu based on ViewModel type as well as with parameter for thar ViewModel.
/// </summary>
/// <typeparam name="TViewModel">Type of the target ViewModel.</typeparam>
/// <typeparam name="TParameter">Type of the payload's parameter, that ViewModel will receive through navigation.</typeparam>
public class NavigationMenuItem<TViewModel, TParameter> : NavigationMenuItem<TViewModel>
    where TViewModel : IViewModelBase<TParameter>
    where TParameter : class
{
    private TParameter? _navigationParameter;

    /// <summary>
    /// Initializes a new instance of the <see cref="NavigationMenuItem{TViewModel, TParameter}"/> class.
    /// </summary>
    /// <param name="navigationService">Navigation service that provides basic navigation functionality between ViewModels.</param>
    /// <param name="parameter">Parameter of navigation's payload.</param>
    /// <param name="text">Displayed text in the menu item.</param>
    /// <param name="mainIconPath">Path to the icon that will be displayed at the left side of the menu item.</param>
    /// <param name="isBoldItem">>Whether the text in the menu item should be bold/strong or not.</param>
    /// <param name="badge">Badge to be used in the UI.</param>
    public NavigationMenuItem(
                              IMvxNavigationService navigationService,
                              TParameter parameter,
                              string text,
                              string mainIconPath = "",
                              bool isBoldItem = false,
                              IBadgePO badge = default)
        : base(navigationService, mainIconPath, isBoldItem, badge)
    {
        NavigationParameter = parameter;
        // Set after the base constructor, so this text overrides any title the base took from
        // TitleAttribute.
        Text = text;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="NavigationMenuItem{TViewModel, TParameter}"/> class.
    /// </summary>
    /// <param name="navigationService">Navigation service that provides basic navigation functionality between ViewModels.</param>
    /// <param name="parameter">Parameter of navigation's payload.</param>
    /// <param name="iconPath">Path to the icon that will be displayed at the left side of the menu item.</param>
    /// <param name="isBoldItem">>Whether the text in the menu item should be bold/strong or not.</param>
    /// <param name="badge">Badge to be used in the UI.</param>
    public NavigationMenuItem(
                              IMvxNavigationService navigationService,
                              TParameter parameter,
                              string iconPath = "",
                              bool isBoldItem = false,
                              IBadgePO badge = default)
        : base(navigationService, iconPath, isBoldItem, badge)
    {
        // This overload leaves Text to whatever the base constructor derived from TitleAttribute,
        // so a view model without that attribute shows no text.
        NavigationParameter = parameter;
    }

    /// <summary>
    /// Gets or sets navigation payload
    /// </summary>
    public TParameter? NavigationParameter
    {
        get => _navigationParameter;
        set
        {
            // Skipping equal values avoids raising PropertyChanged, so bound views do not refresh
            // when the same payload is assigned again.
            if (Equals(_navigationParameter, value))
            {
                return;
            }

            _navigationParameter = value;
            RaisePropertyChanged(() => NavigationParameter);
        }
    }

    /// <summary>
    /// Performs main navigation operation based on generic <see cref="TViewModel"/>
    /// and <see cref="TParameter"/> arguments.
    /// </summary>
    protected override async Task Navigate()
    {
        // The parameter is read at tap time, so a payload changed after construction through
        // NavigationParameter is the one sent; a null payload is passed on as is.
        await NavigationService.Navigate<TViewModel, TParameter>(NavigationParameter, InvocationOrigin.Cell);
    }
}
