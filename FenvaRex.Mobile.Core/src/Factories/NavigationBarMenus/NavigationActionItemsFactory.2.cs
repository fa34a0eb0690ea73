using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.NavigationBarMenus.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.Common;
using MvvmCross.Commands;
namespace FenvaRex.Mobile.Core.Factories.NavigationBarMenus;

/// <summary>
/// Factory for creating navigation bar actions.
/// </summary>
public abstract class NavigationActionItemsFactory : INavigationActionItemsFactory
{
    /// <summary>
    /// Provides string resources.
    /// </summary>
    protected readonly ILocalizationProvider LocalizationProvider;

    /// <summary>
    /// Collection of commands that are used in the navigation bar items.
    /// </summary>
    protected readonly IDictionary<NavigationActionItemType, IMvxCommand> Commands = new Dictionary<NavigationActionItemType, IMvxCommand>();

    /// <summary>
    /// Initializes a new instance of the <see cref="NavigationActionItemsFactory"/> class.
    /// </summary>
    protected NavigationActionItemsFactory(ILocalizationProvider localizationProvider)
    {
        LocalizationProvider = localizationProvider;
    }

    /// <summary>
    /// Creates configured navigation bar actions .
    /// </summary>
    public abstract NavigationBarActions Create();

    /// <inheritdoc />
    public virtual void AttachCommandFor(NavigationActionItemType navigationActionItemType, IMvxCommand command)
    {
        // Assigning by key replaces any command already attached for the same item type, so the
        // last call wins and no duplicate error is raised.
        Commands[navigationActionItemType] = command;
    }

    /// <inheritdoc />
    public virtual NavigationBarActions CreateEmpty()
    {
        // Returns a fresh instance on each call, so callers may change it without affecting
        // others.
        return new NavigationBarActions();
    }

    /// <summary>
    /// Gets command from the <see cref="Commands"/> or throws if command is not existing.
    /// </summary>
    /// <param name="navigationActionItemType">Navigation bar action item for what the command should be retrieved for.</param>
    /// <returns>Bind command related to <see cref="NavigationActionItemType"/>.</returns>
    /// <exception cref="ArgumentException">When the related item's command is not initialized.</exception>
    protected IMvxCommand GetCommandIfAvailable(NavigationActionItemType navigationActionItemType)
    {
        // Commands must be attached before Create builds items that need them; otherwise building
        // the bar throws here rather than producing an item that does nothing.
        if (!Commands.TryGetValue(navigationActionItemType, out var command))
        {
            throw new ArgumentException("Command is required for navigation bar action item.");
        }

        return command;
    }
}
