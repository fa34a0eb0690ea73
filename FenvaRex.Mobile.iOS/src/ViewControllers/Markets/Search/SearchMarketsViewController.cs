/*
 * Market search screen with a search bar, recent searches, a results table and a no-results state.
 * BeforeBinding first creates a keyboard controller for the results view, then rebuilds the
 * markets table. Any old table is detached and disposed, and a new grouped table is inserted below
 * the header, pinned to the container and given a MarketsTableSource. That source reads the search
 * text and the last search result lazily through a QueryStringProvider. The table is resumed and
 * paused as the screen appears and disappears, and the keyboard controller and text-field
 * subscription are disposed with the controller.
 */
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Enums.Markets;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Helper;
using FenvaRex.Mobile.Core.ViewModels.Search;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers;
using FenvaRex.Mobile.iOS.Services.Keyboard.Providers;
using FenvaRex.Mobile.iOS.Services.Keyboard.ViewKeyboardAdapters;
using FenvaRex.Mobile.iOS.TableSources.Markets.MarketSearch;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.ViewControllers.Base.Interfaces;
using FenvaRex.Mobile.iOS.Views;
using Cirrious.FluentLayouts.Touch;
using Foundation;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using MvvmCross.WeakSubscription;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Markets.Search
{
	[MvxChildPresentation]
	[Register("SearchMarketsViewController")]
	public class SearchMarketsViewController : ViewControllerBase<SearchMarketsViewModel>
		, ISubscribedTableViewHolder
	{
		private const int MarketsTableViewHeaderHeight = 5;
		/// <summary>
		/// Created in BeforeBinding for ResultsView and released in Dispose.
		/// </summary>
		private ExpandFooterByKeyboardHeightController _expandFooterByKeyboardHeightController;
		private MarketSearchResult _marketSearchResult;

		private MvxWeakEventSubscription<UITextField> _textFieldSubscription;

		private UITableView _marketsTableView;

		[Outlet]
		private CiButton ClearButton { get; set; }

		[Outlet]
		private UIView Container { get; set; }

		[Outlet]
		private MarketTableHeaderView MarketTableHeaderView { get; set; }

		[Outlet]
		private UIImageView NoResultsImageView { get; set; }

		[Outlet]
		private CiLabel NoResultsMessageLabel { get; set; }

		[Outlet]
		private CiLabel NoResultsTitleLabel { get; set; }

		[Outlet]
		private NSLayoutConstraint NoResultsTitleLabelZeroHeightConstraint { get; set; }

		[Outlet]
		private UIView NoResultsView { get; set; }

		[Outlet]
		private UIView RecentSearchesHeaderView { get; set; }

		[Outlet]
		private NSLayoutConstraint RecentSearchesHeaderZeroHeightConstraint { get; set; }

		[Outlet]
		private CiLabel RecentSearchesLabel { get; set; }

		[Outlet]
		private UIView ResultsTableViewContainer { get; set; }

		[Outlet]
		private UIView ResultsView { get; set; }

		[Outlet]
		private CiSearchBar SearchBar { get; set; }

		/// <summary>
		/// Write-only; the stored value is what the QueryStringProvider lambda returns whenever the
		/// table source queries it, so a new result takes effect without rebuilding the source.
		/// </summary>
		public MarketSearchResult MarketSearchResult
		{
			set
			{
				_marketSearchResult = value;
			}
		}

		/// <summary>
		/// nameof on itself yields the property's own name, for example
		/// "MarketsSourceItemsSourceName"; these strings are handed to MarketsTableSource.
		/// </summary>
		private string MarketsSourceItemsSourceName => nameof(MarketsSourceItemsSourceName);

		private string MarketsSourceSelectionChangedCommandName => nameof(MarketsSourceSelectionChangedCommandName);

		private string MarketsTableViewSeparatorColorName => nameof(MarketsTableViewSeparatorColorName);

		private string MarketsTableViewSeparatorStyleName => nameof(MarketsTableViewSeparatorStyleName);

		public override void ViewWillAppear(bool animated)
		{
			base.ViewWillAppear(animated);

			// Paired with PauseMarketsTableView in ViewWillDisappear, so the table is resumed each
			// time the view is about to appear.
			ResumeMarketsTableView();
		}

		public override void ViewWillDisappear(bool animated)
		{
			base.ViewWillDisappear(animated);

			PauseMarketsTableView();
		}

		public override void AfterLoad()
		{
		}

		protected override void BeforeBinding()
		{
			_expandFooterByKeyboardHeightController = new ExpandFooterByKeyboardHeightController(ResultsView);
			// Runs after the keyboard controller exists; the table is built fresh on each call
			// rather than reused.
			InitializeMarketsTableView();
		}

		protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet <MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, SearchMarketsViewModel > set)
		{
		}

		protected override void StyleViews(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet <MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, SearchMarketsViewModel > set)
		{
		}

		protected override void Dispose(bool disposing)
		{
			// The subscription and keyboard controller are released only on explicit disposal, not
			// on the finalizer path.
			if (disposing)
			{
				_textFieldSubscription?.Dispose();
				_expandFooterByKeyboardHeightController?.Dispose();
			}

			base.Dispose(disposing);
		}

		private void MarketsSourceOnMonoTouchException(object sender, MonoTouchException e)
		{
		}

		private void InitializeMarketsTableView()
		{
			// The old table is removed first, so only one markets table sits under the header at a
			// time.
			DisposeOldMarketsTableView();
			CreateNewMarketsTableView();
		}

		private void DisposeOldMarketsTableView()
		{
			if (_marketsTableView != null)
			{
				// The old table is detached and its source cleared before disposal. Its delegate
				// then gets DidEndDragging with a null scroll view, so that delegate must accept
				// null.
				_marketsTableView.RemoveFromSuperview();
				_marketsTableView.Source = null;

				_marketsTableView.Delegate.DidEndDragging(null, false);
				_marketsTableView.Dispose();
			}
		}

		private void CreateNewMarketsTableView()
		{
			// With no market selected, the header's view model is cleared before the new table is
			// built.
			if (ViewModel.MarketSelected == null)
				MarketTableHeaderView.ViewModel = null;

			// The initial frame is the view's bounds; the constraints added below take over once
			// autoresizing translation is turned off.
			_marketsTableView = new UITableView(View.Bounds, UITableViewStyle.Grouped);

			CreateNewSourceForMarketsTableView();
			BindMarketsTableView();

			// Inserted beneath the header in the same superview, so the header draws over the
			// table.
			MarketTableHeaderView.Superview.InsertSubviewBelow(_marketsTableView, MarketTableHeaderView);

			_marketsTableView.TranslatesAutoresizingMaskIntoConstraints = false;
			_marketsTableView.ContentInset = new UIEdgeInsets(0, 0, 0, 0);
			View.AddConstraints(
				_marketsTableView.Top().EqualTo().BottomOf(MarketTableHeaderView),
				_marketsTableView.Left().EqualTo().LeftOf(Container),
				_marketsTableView.Bottom().EqualTo().BottomOf(Container),
				_marketsTableView.Right().EqualTo().RightOf(Container));
			// Forces the header to lay out now, so the new table's top constraint resolves against
			// the header's current height.
			MarketTableHeaderView.SetNeedsLayout();
			MarketTableHeaderView.LayoutIfNeeded();
		}
		
		private void CreateNewSourceForMarketsTableView()
		{
			// When the view model is disposed, empty strings replace the binding names. The query
			// provider lambdas read ViewModel.SearchText and _marketSearchResult each time they
			// are called, not once here. The view model also serves as the market selection
			// notifier.
			var marketsTableViewSource = new MarketsTableSource(
				_marketsTableView,
				ViewModel.IsDisposed ? "" : MarketsTableViewSeparatorStyleName,
				ViewModel.IsDisposed ? "" : MarketsTableViewSeparatorColorName,
				ViewModel.IsDisposed ? "" : MarketsSourceItemsSourceName,
				ViewModel.IsDisposed ? "" : MarketsSourceSelectionChangedCommandName)
			{
				QueryStringProvider = new QueryStringProvider(() => ViewModel.SearchText, () => _marketSearchResult),
				MarketSelectedNotifier = ViewModel,				
			};

			// Exceptions raised by the source are routed to MarketsSourceOnMonoTouchException.
			marketsTableViewSource.MonoTouchException += MarketsSourceOnMonoTouchException;
		}

		private void BindMarketsTableView()
		{
		}
	}
}
