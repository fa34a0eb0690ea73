/*
 * Supplies a layout resource and overrides two base-class hooks: one looks up a text view and a
 * separator, and the other, once a data context exists, colors the separator and fills the text
 * from the context's localization provider.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Droid.Controls.Transactions.Base;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;

namespace FenvaRex.Mobile.Droid.Controls.Transactions;

/// <summary>
/// Register fixes the Java-side class name, so layouts and Java code can refer to this control by
/// that name.
/// </summary>
[Register("fenvarex.mobile.droid.controls.CashEquityOrderSummaryEstimationBar")]
public class CashEquityOrderSummaryEstimationBar : CashEquityOrderSummaryViewBase
{
	private CiTextView _estimatedValuesTextView;
	private View _totalSectionSeparator;

	public CashEquityOrderSummaryEstimationBar(Context context) : base(context)
	{
	}

	public CashEquityOrderSummaryEstimationBar(Context context, IAttributeSet? attrs) : base(context, attrs)
	{
	}

	public CashEquityOrderSummaryEstimationBar(Context context, IAttributeSet? attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
	{
	}

	public CashEquityOrderSummaryEstimationBar(Context context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
	{
	}

	/// <summary>
	/// Lets the runtime wrap an existing Java instance instead of creating a new one.
	/// </summary>
	public CashEquityOrderSummaryEstimationBar(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}

	protected override int LayoutId => Resource.Layout.CashEquityOrderSummaryEstimationBarControl;

	protected override void InitializeViews()
	{
		base.InitializeViews();

		// AssignOneTimeValues dereferences both fields, so it depends on this lookup having run
		// first.
		_estimatedValuesTextView = FindViewById<CiTextView>(Resource.Id.estimatedValuesTextView);
		_totalSectionSeparator = FindViewById<View>(Resource.Id.totalSectionSeparator);
	}

	protected override void AssignOneTimeValues()
	{
		base.AssignOneTimeValues();

		// Without a data context, nothing is assigned and both views keep their layout defaults.
		if (DataContext == null) return;

		_totalSectionSeparator.SetBackgroundColor("underlineColor");
		// A DataContext that does not implement ITextSourceHolder makes this cast throw
		// InvalidCastException.
		_estimatedValuesTextView.Text = ((ITextSourceHolder)DataContext).LocalizationProvider["TradeConfirmationEstimatedValues"];
	}
}
