using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces
{
	/// <summary>
	///     Interface <see cref="IPortfolioItemViewModelBase" />.
	/// </summary>
	public interface IPortfolioItemViewModelBase : ICollectionItem
	{
		/// <summary>
		///     Gets the items.
		/// </summary>
		/// <value>The items.</value>
		ICiConcurrentObservableCollection<IPOBase> Items { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets the open items.
		/// </summary>
		/// <value>The open items.</value>
		ICiConcurrentObservableCollection<IPOBase> OpenItems { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets the closed items.
		/// </summary>
		/// <value>The closed items.</value>
		ICiConcurrentObservableCollection<IPOBase> ClosedItems { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		/// Busy state for the open list alone, so one list can show loading while the other stays
		/// usable.
		/// </summary>
		IBusyHandler OpenItemsBusyHandler { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		/// Busy state for the closed list, separate from the open one for the same reason.
		/// </summary>
		IBusyHandler ClosedItemsBusyHandler { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets or sets a value indicating whether [advanced view].
		/// </summary>
		/// <value><c>true</c> if [advanced view]; otherwise, <c>false</c>.</value>
		bool AdvancedView { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		/// <summary>
		///     Gets the item clicked command.
		/// </summary>
		/// <value>The item clicked command.</value>
		IMvxCommand<IPOBase> ItemClickedCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets the refresh collection subscriptions interaction.
		/// </summary>
		/// <value>The refresh collection subscriptions interaction.</value>
		ICiInteraction RefreshCollectionSubscriptionsInteraction { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets the refresh list interaction.
		/// </summary>
		/// <value>The refresh list interaction.</value>
		ICiInteraction<bool> RefreshListInteraction { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets the secondary tab title changed interaction.
		/// </summary>
		/// <value>The secondary tab title changed interaction.</value>
		ICiInteraction<(System.Enum SourceTab, string Title)> SecondaryTabTitleChangedInteraction
		{
			// Passes an enum key with its new text, so the view can tell which tab title to change
			// without comparing strings.
			[MethodImpl(MethodImplOptions.NoInlining)] get;
		}

		/// <summary>
		///     Gets a value indicating whether <see cref="ISubscriber" /> is subscribed.
		/// </summary>
		/// <value><c>true</c> if subscribed; otherwise, <c>false</c>.</value>
		bool Subscribed { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets a value indicating whether this instance is no items information visible.
		/// </summary>
		/// <value><c>true</c> if this instance is no items information visible; otherwise, <c>false</c>.</value>
		bool IsNoItemsInfoVisible { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets or sets the items status.
		/// </summary>
		/// <value>The items status.</value>
		PortfolioItemStatus ItemsStatus
		{
			// Settable so the screen can switch between its open and closed item states.
			[MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set;
		}

		/// <summary>
		///     Gets the top menu.
		/// </summary>
		/// <value>The top menu.</value>
		NavigationBarActions TopMenu
		{
			// Actions for the navigation bar; settable so they can change with the shown list.
			[MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set;
		}

		/// <summary>
		///     Sets to default view model.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void SetToDefaultViewModel();

		/// <summary>
		///     Updates the button titles.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdateButtonTitles();
	}
}
