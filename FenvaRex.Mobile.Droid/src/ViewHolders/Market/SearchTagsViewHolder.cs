/*
 * Row holder that shows a grid of market search tags under a "most popular" label, above a
 * separator. The constructor styles the row and sets up the inner tag list with spacing
 * decorations and its adapter. The deferred Bind then feeds that list its tags and click command
 * from MarketSearchTagsPO. Tile visibility and the label text are copied from the item when Bind
 * runs, not bound.
 */
using Android.Views;
using FenvaRex.Mobile.Droid.Adapters.Markets;
using FenvaRex.Mobile.Droid.Decorators;
using FenvaRex.Mobile.Droid.Enums;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using SOLRIRO.Markets.Application.PresentationObjects;
using AndroidX.RecyclerView.Widget;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market
{
    public class SearchTagsViewHolder : SubscriberViewHolder
    {
        #region Private variables

        /// <summary>
        /// Used as the column count when the tag list's layout manager is not a GridLayoutManager.
        /// </summary>
        private const int MarketTagListDefaultColumnCount = 1;

        /// <summary>
        /// These properties call FindViewById on every access instead of caching the views.
        /// </summary>
        private View Separator => ItemView.FindViewById<View>(Resource.Id.separator);
        private MvxRecyclerView TagsRecyclerView => ItemView.FindViewById<MvxRecyclerView>(Resource.Id.tagsRecyclerView);

        private CiTextView MostPopularLabel => ItemView.FindViewById<CiTextView>(Resource.Id.mostPopularLabel);
        private MarketSearchTagsPO ViewModel => DataContext as MarketSearchTagsPO;

        #endregion

        #region Constructors
        public SearchTagsViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            this.DelayBind(Bind);
            SetupStyles();
            InitializeViews();
        }
        #endregion

        #region Private methods

        private void InitializeViews()
        {
            var verticalSpacingPixel = ItemView.Resources.GetDimensionPixelSize(Resource.Dimension.tags_vertical_spacing);
            var horizontalSpacingPixel = ItemView.Resources.GetDimensionPixelSize(Resource.Dimension.tags_horizontal_spacing);

            var colCount = MarketTagListDefaultColumnCount;
            // With a grid layout manager the span count is used instead. For example, a span of 3
            // gives both decorators 3 columns.
            if (TagsRecyclerView.GetLayoutManager() is GridLayoutManager layoutManager)
            {
                colCount = layoutManager.SpanCount;
            }

            var horizontalDecorator = new SpacingItemDecoration(verticalSpacingPixel, ItemDecorationOrientation.Horizontal, ItemDecorationListOrientation.Vertical, colCount);
            var verticalDecorator = new SpacingItemDecoration(horizontalSpacingPixel, ItemDecorationOrientation.Vertical, ItemDecorationListOrientation.Vertical, colCount);

            // Both decorations are added once here, so the constructor should run only once per
            // holder, or spacing would stack.
            TagsRecyclerView.AddItemDecoration(horizontalDecorator);
            TagsRecyclerView.AddItemDecoration(verticalDecorator);
            // The tag adapter shares this holder's binding context.
            TagsRecyclerView.Adapter = new MarketTagRecyclerAdapter(BindingContext as IMvxAndroidBindingContext);
        }

        private void SetupStyles()
        {
            ItemView.SetBackgroundColor("primaryBackgroundColor");
            Separator.SetBackgroundColor("underlineColor");
        }

        private void Bind()
        {
            this.CreateBindingSet<SearchTagsViewHolder, MarketSearchTagsPO>()
                .Bind(TagsRecyclerView).For(v => v.ItemsSource).To(vm => vm.MarketTags)
                .Bind(TagsRecyclerView).For(v => v.ItemClick).To(vm => vm.TagSelectionCommand)
                .Apply();
            // The checks below run after the bindings are applied. If the data context is not a
            // MarketSearchTagsPO, the tile visibility and label keep their previous state.
            if (ViewModel == null)
                return;

            // These values are read once when Bind runs, so later changes to TilesVisible or
            // MostPopularLabelText do not show up on their own.
            TagsRecyclerView.Visibility = ViewModel.TilesVisible ? ViewStates.Visible : ViewStates.Gone;
            MostPopularLabel.Text = ViewModel.MostPopularLabelText;
        }
        #endregion
    }
}
