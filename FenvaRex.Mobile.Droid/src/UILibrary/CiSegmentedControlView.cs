/*
 * Lays out the buttons of a segmented control in a ConstraintLayout, using the scheme picked by
 * the control's Type. SetConstraintsForButtons clones the current constraints and sets each
 * button's height and minimum width. It places one button or a packed chain according to the
 * scheme's alignment, then passes the same set to one of two width helpers before applying it to
 * the view.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Schemes;
using FenvaRex.Mobile.Core.Schemes.Selectors.SegmentedControls;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary.Base;

namespace FenvaRex.Mobile.Droid.UILibrary
{
    public class CiSegmentedControlView : CiSegmentedControlViewBase
    {
        public CiSegmentedControlView(Context context) : base(context)
        {
        }

        public CiSegmentedControlView(Context context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        public CiSegmentedControlView(Context context, IAttributeSet? attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected CiSegmentedControlView(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Looked up from Type on each access, so every read below reflects the current Type.
        /// </summary>
        protected override SegmentedControlScheme Scheme => Schemes.EnumSegmentedControls[Type];

        /// <summary>
        /// Rebuilds all button constraints for measuredWidth, and returns without changes when
        /// there are no buttons.
        /// </summary>
        protected override void SetConstraintsForButtons(int measuredWidth)
        {
            if (!Buttons.Any())
                return;

            // Cloning keeps the constraints already on the layout, so only those set below are
            // replaced; none take effect until ApplyTo at the end.
            var set = new ConstraintSet();
            set.Clone(this);

            foreach (var button in Buttons.Keys)
            {
                set.ConstrainHeight(button.Id, Context.DpToPx(Scheme.Height));
                set.ConstrainMinWidth(button.Id, Context.DpToPx(Scheme.MinWidth));
            }

            // A lone button is anchored to the parent directly, because a chain needs at least two
            // views; Center anchors both sides so it sits midway.
            if (Buttons.Count == 1)
            {
                switch (Scheme.Alignment)
                {
                    case SegmentedControlAlignment.Left:
                        set.Connect(Buttons.First().Key.Id, ConstraintSet.Start, ConstraintSet.ParentId, ConstraintSet.Start);
                        break;
                    case SegmentedControlAlignment.Right:
                        set.Connect(Buttons.First().Key.Id, ConstraintSet.End, ConstraintSet.ParentId, ConstraintSet.End);
                        break;
                    case SegmentedControlAlignment.Center:
                        set.Connect(Buttons.First().Key.Id, ConstraintSet.Start, ConstraintSet.ParentId, ConstraintSet.Start);
                        set.Connect(Buttons.First().Key.Id, ConstraintSet.End, ConstraintSet.ParentId, ConstraintSet.End);
                        break;
                }
            }
            else
            {
                // The packed chain keeps the buttons together, and the bias on the chain head
                // places the whole group: 0 left, 1 right, 0.5 centered. Every button, the last
                // included, gets a 6 dp right margin.
                set.CreateHorizontalChain(ConstraintSet.ParentId, ConstraintSet.Left, ConstraintSet.ParentId, ConstraintSet.Right, Buttons.Keys.Select(button => button.Id).ToArray(), null, ConstraintSet.ChainPacked);
                foreach (var button in Buttons.Keys)
                {
                    set.SetMargin(button.Id, ConstraintSet.Right, Context.DpToPx(6));
                }

                switch (Scheme.Alignment)
                {
                    case SegmentedControlAlignment.Left:
                        set.SetHorizontalBias(Buttons.First().Key.Id, 0f);
                        break;
                    case SegmentedControlAlignment.Right:
                        set.SetHorizontalBias(Buttons.First().Key.Id, 1f);
                        break;
                    case SegmentedControlAlignment.Center:
                        set.SetHorizontalBias(Buttons.First().Key.Id, 0.5f);
                        break;
                }
            }

            // Width rules run last on the same set, adding fixed widths to the chain and
            // minimum-width constraints above.
            switch (Scheme.ButtonSize)
            {
                case SegmentedControlButtonSize.EqualRationalWidth:
                    SetButtonConstraintsForEqualWidth(set, measuredWidth);
                    break;

                case SegmentedControlButtonSize.TitleBasedWidth:
                    SetButtonConstraintsForTextBasedWidth(set, measuredWidth);
                    break;
            }

            set.ApplyTo(this);
        }

        /// <summary>
        /// Leaves widths unset when the expected widths fit, and otherwise shrinks each in
        /// proportion. For example, expected widths of 100, 200 and 300 with measuredWidth 300 sum
        /// to 600, giving 50, 100 and 150, truncated to int.
        /// </summary>
        private void SetButtonConstraintsForTextBasedWidth(ConstraintSet set, int measuredWidth)
        {
            if (!Buttons.Any())
                return;

            double expectedWidth = Buttons.Keys.Sum(GetButtonExpectedWidth);
            if (expectedWidth <= measuredWidth)
                return;

            foreach (var button in Buttons.Keys)
            {
                var buttonExpectedWidth = GetButtonExpectedWidth(button);
                var actualWidth = buttonExpectedWidth * measuredWidth / expectedWidth;
                set.ConstrainWidth(button.Id, (int)(actualWidth));
            }
        }

        /// <summary>
        /// Gives every button the same width: the larger of the widest expected width and the
        /// scheme minimum in px, times the count, capped at measuredWidth, then split evenly. For
        /// example, widest 120, minimum 80 and 3 buttons give 360; with measuredWidth 300 each gets
        /// 100.
        /// </summary>
        private void SetButtonConstraintsForEqualWidth(ConstraintSet set, int measuredWidth)
        {
            if (!Buttons.Any())
                return;

            var maxWidth = (double)Math.Max(Buttons.Keys.Max(GetButtonExpectedWidth), Context.DpToPx(Scheme.MinWidth)) * Buttons.Count;
            var expectedWidth = maxWidth <= measuredWidth ? maxWidth : measuredWidth;
            var equalWidth = expectedWidth / Buttons.Count;

            foreach (var button in Buttons.Keys)
            {
                set.ConstrainWidth(button.Id, (int)equalWidth);
                SetTextStyle(button);
            }
        }

        /// <summary>
        /// Leaves the button text centered; only equal-width mode calls it.
        /// </summary>
        private void SetTextStyle(Button button)
        {
            button.Gravity = GravityFlags.End;
            button.Gravity = GravityFlags.Center;
        }
    }
}
