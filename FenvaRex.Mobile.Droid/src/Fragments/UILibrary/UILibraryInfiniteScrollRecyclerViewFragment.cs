/*
 * Demonstrates infinite scrolling in a recycler view. OnViewCreated creates an adapter with an
 * infinite-scroll delegate and fills the strategy spinner. It hooks both spinners to handlers that
 * write the chosen strategy and item count into the delegate. Bind then ties the adapter's items
 * and the delegate's load-more command, loading flag and indicator colour to the view model.
 * OnDestroyView removes the spinner handlers added in OnViewCreated.
 */
using System.Linq;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.Bindings.UILibrary;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Models.UILibrary;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using FenvaRex.Mobile.Core.ViewModels.LogIn;

namespace FenvaRex.Mobile.Droid.Fragments.UILibrary
{
    [CiDetailPresentation(typeof(InitialLoginViewModel), Resource.Id.initialLoginContentFrame, false, Resource.Animation.cardstack_animation_enter_right, Resource.Animation.cardstack_animation_exit_right, Resource.Animation.cardstack_animation_enter_right, Resource.Animation.cardstack_animation_exit_right, AddToBackStack = true)]
    public class UILibraryInfiniteScrollRecyclerViewFragment : FragmentBase<UILibraryInfiniteScrollListViewViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_ui_library_infinite_scroll_recyclerview;

	    /// <summary>
	    /// These lookups go through the fragment's View, so they can only be used between
	    /// OnViewCreated and the end of OnDestroyView.
	    /// </summary>
	    private MvxSpinner StrategySpinner => View.FindViewById<MvxSpinner>(Resource.Id.StrategySpinner);
	    private MvxSpinner ItemsFromEndSpinner => View.FindViewById<MvxSpinner>(Resource.Id.ItemsFromEndSpinner);
	    private MvxRecyclerView RecyclerView => View.FindViewById<MvxRecyclerView>(Resource.Id.Recycler);

		/// <summary>
		/// Created in OnViewCreated; Bind and both spinner handlers use it and its delegate, so
		/// they must run after that point.
		/// </summary>
		private RecyclerAdapterUILibrary _adapter;

		public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			_adapter = new RecyclerAdapterUILibrary(BindingContext as IMvxAndroidBindingContext);
			// The delegate gets a reference to the adapter it serves, and the adapter keeps the
			// delegate. Later code reaches the delegate through the adapter.
			_adapter.InfiniteScrollRecyclerViewDelegate = new CiInfiniteScrollRecyclerViewDelegate(_adapter);
			RecyclerView.Adapter = _adapter;

			// The order matters: the strategy handler turns the selected position back into an
			// enum value by indexing this array.
			StrategySpinner.ItemsSource = new[]
			{
				Enums.InfiniteScrollStrategy.AutomaticAtEnd,
				Enums.InfiniteScrollStrategy.AutomaticSpecifiedItemCountFromEnd,
			};
			StrategySpinner.ItemSelected += StrategySpinnerOnItemSelected;
			ItemsFromEndSpinner.ItemSelected += ItemsFromEndSpinnerOnItemSelected;

			// Position 1 selects AutomaticSpecifiedItemCountFromEnd, and the second entry of the
			// items-from-end list. The handlers are attached above, before these selections are
			// made.
			StrategySpinner.SetSelection(1);
			ItemsFromEndSpinner.SetSelection(1);

			Bind();
		}

		/// <summary>
		/// Removes the two handlers added in OnViewCreated, so the spinners no longer refer to this
		/// fragment.
		/// </summary>
		public override void OnDestroyView()
	    {
	        base.OnDestroyView();

            StrategySpinner.ItemSelected -= StrategySpinnerOnItemSelected;
            ItemsFromEndSpinner.ItemSelected -= ItemsFromEndSpinnerOnItemSelected;
	    }

        private void Bind()
	    {
			var set = this.CreateBindingSet<UILibraryInfiniteScrollRecyclerViewFragment, UILibraryInfiniteScrollListViewViewModel>();

			// The adapter's items follow vm.Items, and load-more requests from the delegate go to
			// the view model's command.
			set.Bind(_adapter).For(a => a.ItemsSource).To(vm => vm.Items);
			set.Bind(_adapter.InfiniteScrollRecyclerViewDelegate).For(a => a.LoadMoreItemsCommand).To(vm => vm.LoadMoreItemsCommand);
			set.Bind(_adapter.InfiniteScrollRecyclerViewDelegate).For(a => a.IsLoadingMoreItems).To(vm => vm.IsLoadingMoreItems);
			// The indicator colour is read from the theme repository under the
			// activityIndicatorColor key and turned into a platform colour by the converter.
			set.Bind(_adapter.InfiniteScrollRecyclerViewDelegate).For(a => a.ActivityIndicatorColor)
				.To(vm => vm.ThemeRepository["activityIndicatorColor"])
				.WithConversion<Converters.Base.PlatformColorConverter>();

            set.Apply();
        }

        private void StrategySpinnerOnItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Reads the element at the selected position; for example, position 0 gives
            // AutomaticAtEnd. The cast requires the element to be that enum.
            _adapter.InfiniteScrollRecyclerViewDelegate.InfiniteScrollStrategy =
                (Enums.InfiniteScrollStrategy) StrategySpinner.ItemsSource.ElementAt(StrategySpinner.SelectedItemPosition);
        }

        private void ItemsFromEndSpinnerOnItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The cast requires every item in the items-from-end spinner to be a boxed int.
            _adapter.InfiniteScrollRecyclerViewDelegate.SpecifiedItemCountFromEnd =
                (int)ItemsFromEndSpinner.ItemsSource.ElementAt(ItemsFromEndSpinner.SelectedItemPosition);
        }

        /// <summary>
        /// Adds no behaviour to RecyclerAdapterBase. The second constructor is the JNI-handle form
        /// Xamarin.Android uses when it wraps an existing Java object.
        /// </summary>
        private class RecyclerAdapterUILibrary : RecyclerAdapterBase
		{
			public RecyclerAdapterUILibrary(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
			{
			}

			protected RecyclerAdapterUILibrary(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}
		};
	}
}
