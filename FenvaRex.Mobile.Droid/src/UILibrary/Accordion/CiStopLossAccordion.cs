/*
 * Accordion control for stop-loss input, whose expandable content comes from the layout named by
 * LayoutId. Each context-based constructor runs the base constructor and then Initialize, which
 * looks up the segmented control, the profit/loss input and the trailing stop input inside
 * ViewToExpand. Expanding or collapsing goes through SetViewAccordingToSwitchState, which first
 * marks the children for a fresh layout.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;

namespace FenvaRex.Mobile.Droid.UILibrary.Accordion;

[Register("fenvarex.mobile.droid.uilibrary.CiStopLossAccordion")]
public class CiStopLossAccordion : CiAccordion
{
    private CiSegmentedControlView _segmentedControl;
    private CiProfitLossTextInput _profitLossTextInput;
    private CiDecimalTextInput _trailingStopTextInput;

    public override int LayoutId => Resource.Layout.controlCiStopLossAccordion;

    public CiStopLossAccordion(Context context)
        : base(context)
    {
        Initialize();
    }

    public CiStopLossAccordion(Context context, IAttributeSet attrs)
        : base(context, attrs)
    {
        Initialize();
    }

    public CiStopLossAccordion(Context context, IAttributeSet attrs, int defStyleAttr)
        : base(context, attrs, defStyleAttr)
    {
        Initialize();
    }

    /// <summary>
    /// Initialize is not called here, so the three fields stay unset for instances made from a Java
    /// reference.
    /// </summary>
    protected CiStopLossAccordion(nint javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    /// <summary>
    /// Flags each direct child of the expandable view to be measured and laid out again on the next
    /// pass, then lets the base class apply the switch state.
    /// </summary>
    protected override void SetViewAccordingToSwitchState(bool animate = false)
    {
        if (ViewToExpand != null)
        {
            for (var i = 0; i < ViewToExpand.ChildCount; i++)
                ViewToExpand.GetChildAt(i).ForceLayout();
        }

        base.SetViewAccordingToSwitchState(animate);
    }

    void Initialize()
    {
        // Runs after the base constructor has finished, and uses ViewToExpand without a null
        // check.
        _segmentedControl = ViewToExpand.FindViewById<CiSegmentedControlView>(Resource.Id.SegmentedControl);
        _profitLossTextInput = ViewToExpand.FindViewById<CiProfitLossTextInput>(Resource.Id.profitLossAmount);
        _trailingStopTextInput = ViewToExpand.FindViewById<CiDecimalTextInput>(Resource.Id.trailingStopAmount);
    }
}
