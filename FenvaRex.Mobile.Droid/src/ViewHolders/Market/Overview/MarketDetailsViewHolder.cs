/*
 * Presents a market's daily change, its low and high values, and a small chart, inside a holder
 * built on AsyncViewHolderBase with a content layout id. InitializeFields fills the view fields,
 * Bind connects them to an IMarketDetailsPO, and SetupViewProperties sets localized labels. Bind
 * and SetupViewProperties dereference those fields, so InitializeFields must have run first. The
 * chart is started with ViewDidAppear in SetupViewProperties and stopped with ViewDidDisappear
 * through Cleanup, both on detach and on dispose. DailyPriceChange drives the change text, the
 * colors and the arrow drawable through converters.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Converters.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Droid.Bindings;
using FenvaRex.Mobile.Droid.ExtensionMethods;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market.Overview
{
    public class MarketDetailsViewHolder : AsyncViewHolderBase
    {
        private CiSimpleChartView _chartContainer;
        private CiButton _expandChartButton;
        private CiTextView _pointsChange;
        private CiTextView _priceChange;
        private CiTextView _minimumLabel;
        private CiTextView _minimumValue;
        private CiTextView _maximumLabel;
        private CiTextView _maximumValue;
        private ImageView _arrowChangeImageView;

        /// <summary>
        /// Forwards the content layout id to the base class. The view fields stay null until
        /// InitializeFields runs.
        /// </summary>
        public MarketDetailsViewHolder(View itemView, IMvxAndroidBindingContext bindingContext, Context context, int contentLayoutId)
            : base(itemView, bindingContext, null, context, contentLayoutId)
        {
        }

        /// <summary>
        /// This is the JNI constructor the Android runtime uses to wrap an existing Java object; no
        /// fields are set here.
        /// </summary>
        public MarketDetailsViewHolder(IntPtr handle, JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        /// <summary>
        /// Cleanup also runs from Dispose, so ViewDidDisappear can be called twice for one holder.
        /// </summary>
        public override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            Cleanup();
        }

        protected override void SetupViewProperties()
        {
            // The chart is started before the data context check, so it runs even when no
            // presentation object is set.
            _chartContainer.ViewDidAppear();
            // The labels need the localization provider from IPOBase. Without one, they keep the
            // text from the layout.
            if (!(BindingContext?.DataContext is IPOBase viewModel)) return;
            var localizationProvider = viewModel.LocalizationProvider;

            _minimumLabel.Text = localizationProvider["MarketDetailsTabViewModelLow"];
            _maximumLabel.Text = localizationProvider["MarketDetailsTabViewModelHigh"];
        }

        protected override void Bind()
        {
            // Without a binding context there is nothing to bind to, so the views stay unbound.
            if (BindingContext == null) return;

            var bindingSet = this.CreateBindingSet<MarketDetailsViewHolder, IMarketDetailsPO>();

            bindingSet.Bind<CiButton>(_expandChartButton)
                .To(po => po.OpenFullscreenMarketChartCommand);

            bindingSet.Bind<CiTextView>(_pointsChange)
                .For(view => view.Text)
                .To(po => po.DailyPointsChange);

            // ShowChange controls both change labels. MvxVisibilityValueConverter shows a label
            // for true and collapses it for false.
            bindingSet.Bind<CiTextView>(_pointsChange)
                .For(view => view.Visibility)
                .To(po => po.ShowChange)
                .WithConversion<MvxVisibilityValueConverter>();

            // The color comes from DailyPriceChange rather than the points value. Both labels and
            // the arrow therefore share one profit-and-loss color mapping.
            bindingSet.Bind<CiTextView>(_pointsChange)
                .For("TextColor")
                .To(po => po.DailyPriceChange)
                .WithConversion(PlatformColorConverterBase<ProfitAndLossStateManager>.Name);

            // Unlike the label bindings, this one passes true as the converter parameter.
            bindingSet.Bind<ImageView>(_arrowChangeImageView)
                .For(view => view.Visibility)
                .To(po => po.ShowChangeDirection)
                .WithConversion<MvxVisibilityValueConverter>(true);

            // The arrow's drawable and its tint both come from DailyPriceChange, so its direction
            // and color always follow the same value.
            bindingSet.Bind<ImageView>(_arrowChangeImageView)
                .For("DrawableName")
                .To(vm => vm.DailyPriceChange)
                .WithConversion(PlatformImageNameConverterBase<DailyPriceChangeImageNameStateManager>.Name);

            bindingSet.Bind<ImageView>(_arrowChangeImageView)
                .For("ImageTint")
                .To(po => po.DailyPriceChange)
                .WithConversion(PlatformColorConverterBase<ProfitAndLossStateManager>.Name);

            // The price text is converted from DailyPriceChange, while the points text is bound
            // from DailyPointsChange with no conversion.
            bindingSet.Bind<CiTextView>(_priceChange)
                .For(view => view.Text)
                .To(po => po.DailyPriceChange)
                .WithConversion<DailyPriceChangeToStringConverter>();

            bindingSet.Bind<CiTextView>(_priceChange)
                .For(view => view.Visibility)
                .To(po => po.ShowChange)
                .WithConversion<MvxVisibilityValueConverter>();

            bindingSet.Bind<CiTextView>(_priceChange)
                .For("TextColor")
                .To(po => po.DailyPriceChange)
                .WithConversion(PlatformColorConverterBase<ProfitAndLossStateManager>.Name);

            // The low and high values bind FormattedText rather than Text, so the presentation
            // object supplies content that is already formatted.
            bindingSet.Bind<CiTextView>(_minimumValue)
                .For(view => view.FormattedText)
                .To(po => po.LowLabelFormattedText);

            bindingSet.Bind<CiTextView>(_maximumValue)
                .For(view => view.FormattedText)
                .To(po => po.HighLabelFormattedText);

            bindingSet.Apply();
        }

        protected override void InitializeFields()
        {
            _chartContainer = ItemView.FindViewById<CiSimpleChartView>(Resource.Id.fragment_market_details_chart_container);
            _expandChartButton = ItemView.FindViewById<CiButton>(Resource.Id.view_market_chart_expand_chart_button);
            _pointsChange = ItemView.FindViewById<CiTextView>(Resource.Id.percentage_change_textview);
            _priceChange = ItemView.FindViewById<CiTextView>(Resource.Id.market_overview_pointschange_text_view);
            _minimumLabel = ItemView.FindViewById<CiTextView>(Resource.Id.view_low_label);
            _minimumValue = ItemView.FindViewById<CiTextView>(Resource.Id.view_low_value);
            _maximumLabel = ItemView.FindViewById<CiTextView>(Resource.Id.view_high_label);
            _maximumValue = ItemView.FindViewById<CiTextView>(Resource.Id.view_high_value);
            _arrowChangeImageView = ItemView.FindViewById<ImageView>(Resource.Id.market_overview_arrowchange_image_view);
        }

        protected override void Dispose(bool disposing)
        {
            // Cleanup is null-conditional because a holder created by the JNI constructor, or
            // disposed before InitializeFields, has no chart.
            Cleanup();
            base.Dispose(disposing);
        }

        private void Cleanup()
        {
            _chartContainer?.ViewDidDisappear();
        }
    }
}
