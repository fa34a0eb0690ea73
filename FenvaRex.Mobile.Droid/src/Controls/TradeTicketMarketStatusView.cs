/*
 * Shows a market status object as an icon, a title and a description inside a LinearLayout. Both
 * constructors run InitializeFields, which inflates the layout only when the view has no children
 * yet and then finds the three child views. Setting ViewModel stores the object and copies its
 * values into those views at once. Changes made later inside the same object are not shown until
 * ViewModel is assigned again.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using SOLRIRO.Markets.Contracts.PresentationObjects;

namespace FenvaRex.Mobile.Droid.Controls;

[Register("fenvarex.mobile.droid.controls.TradeTicketMarketStatusView")]
public class TradeTicketMarketStatusView : LinearLayout
{
    private ImageView _iconImageView;
    private CiTextView _titleTextView;
    private CiTextView _descriptionTextView;

    private IMarketStatusPO _viewModel;
    public IMarketStatusPO ViewModel
    {
        get => _viewModel;
        set
        {
            _viewModel = value;
            Bind();
        }
    }

    public TradeTicketMarketStatusView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
        InitializeFields();
    }

    /// <summary>
    /// When the runtime recreates the wrapper, the views already inflated are reused.
    /// </summary>
    protected TradeTicketMarketStatusView(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
        InitializeFields();
    }

    private void Bind()
    {
        // Assigning null returns here and leaves the previous icon and texts on screen.
        if (_viewModel is null)
            return;
        
        // IconKey is passed to GetDrawable as a drawable resource id.
        _iconImageView.SetImageDrawable(Context.GetDrawable(_viewModel.IconKey));
        _titleTextView.Text = _viewModel.Title;
        _descriptionTextView.Text = _viewModel.Description;
    }

    private void InitializeFields()
    {
        // The JNI constructor also runs this, so the child count check keeps a wrapper around an
        // inflated view from adding a second copy of the layout.
        if (ChildCount == 0)
            this.InflateView(Context, Resource.Layout.view_trade_ticket_market_status);
        
        _iconImageView = FindViewById<ImageView>(Resource.Id.icon_image_view);
        _titleTextView = FindViewById<CiTextView>(Resource.Id.title_text_view);
        _descriptionTextView = FindViewById<CiTextView>(Resource.Id.description_text_view);
    }
}
