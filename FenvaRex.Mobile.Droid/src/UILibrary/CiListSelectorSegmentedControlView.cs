/*
 * Segmented control styled by the list selector scheme that lays its buttons out in one row once
 * the base class creates them. AfterCreateButtons builds a packed horizontal chain at the scheme's
 * height with gaps between neighbours, and UpdateButtonTitle retitles the button paired with a
 * given enum value.
 */
using Android.Content;
using Android.Util;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Schemes.Selectors;
using FenvaRex.Mobile.Core.Schemes.Selectors.SegmentedControls;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary.Base;
using System;
using System.Linq;

namespace FenvaRex.Mobile.Droid.UILibrary
{
    public class CiListSelectorSegmentedControlView : CiSegmentedControlViewBase
    {
        public CiListSelectorSegmentedControlView(nint javaReference, Android.Runtime.JniHandleOwnership transfer) :
            base(javaReference, transfer)
        {
        }

        public CiListSelectorSegmentedControlView(Context context) : base(context)
        {
        }

        public CiListSelectorSegmentedControlView(Context context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        public CiListSelectorSegmentedControlView(Context context, IAttributeSet? attrs, int defStyleAttr) : base(
            context, attrs, defStyleAttr)
        {
        }

        protected override SegmentedControlScheme Scheme => SegmentedControlSchemes.ListSelectorSegmentedControl;

        public void UpdateButtonTitle(Enum buttonType, string newTitle)
        {
            if (buttonType == null || Buttons.Any() == false)
                return;
            // Only the first pair whose value equals buttonType is used. With no match,
            // FirstOrDefault yields a default pair whose Key is null, which the check below skips.
            var button = Buttons.FirstOrDefault(b => Equals(b.Value, buttonType)).Key;
            if (button != null) 
                button.Text = newTitle;
        }

        protected override void AfterCreateButtons()
        {
            base.AfterCreateButtons();

            if (Buttons.Any() == false)
                return;

            var constraintSet = new ConstraintSet();
            // Cloning first keeps the constraints the layout already has, so only those set below
            // change when the set is applied.
            constraintSet.Clone(this);
            var containerHeight = Context.DpToPx(Scheme.Height);

            foreach (var button in Buttons.Keys)
            {
                // Align buttons vertically
                constraintSet.Connect(button.Id, (int)ConstraintSet.Top, 0, (int)ConstraintSet.Top);
                constraintSet.Connect(button.Id, (int)ConstraintSet.Bottom, 0, (int)ConstraintSet.Bottom);

                // Set heights
                constraintSet.ConstrainHeight(button.Id, containerHeight);
                // A width of 0 means match constraint, so each button's width comes from the chain
                // rather than from its content.
                constraintSet.ConstrainWidth(button.Id, 0);

                // Only inner edges get margins: with three buttons the first gets end 4, the
                // middle start and end 4, and the last start 4, so neighbours sit 8 dp apart.
                if (button.Equals(Buttons.Keys.First()) == false)
                    constraintSet.SetMargin(button.Id, (int)ConstraintSet.Start, Context.DpToPx(4));

                if (button.Equals(Buttons.Keys.Last()) == false)
                    constraintSet.SetMargin(button.Id, (int)ConstraintSet.End, Context.DpToPx(4));
            }

            constraintSet.CreateHorizontalChain(0, (int)ConstraintSet.Left,
                0, (int)ConstraintSet.Right, Buttons.Keys.Select(button => button.Id).ToArray(), null,
                (int)ConstraintSet.ChainPacked);

            // Apply constraint set
            constraintSet.ApplyTo(this);
        }
    }
}
