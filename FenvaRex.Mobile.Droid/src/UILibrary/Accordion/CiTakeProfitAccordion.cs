/*
 * An accordion variant that inflates view_take_profit_accordion in place of the default layout.
 * Before each resize of its expandable area, it marks every child of that area for a new layout.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace FenvaRex.Mobile.Droid.UILibrary.Accordion
{
    [Register("fenvarex.mobile.droid.uilibrary.CiTakeProfitAccordion")]
    public class CiTakeProfitAccordion : CiAccordion
    {
        public CiTakeProfitAccordion(Context context) : base(context)
        {
        }
        public CiTakeProfitAccordion(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
        public CiTakeProfitAccordion(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }
        protected CiTakeProfitAccordion(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override int LayoutId => Resource.Layout.view_take_profit_accordion;

        /// <summary>
        /// ForceLayout makes each child measure and lay out again on the next pass, rather than
        /// reuse cached sizes. The null check covers calls made before ViewToExpand has been set.
        /// </summary>
        protected override void SetViewAccordingToSwitchState(bool animate = false)
        {
            if (ViewToExpand != null)
            {
                for (int i = 0; i < ViewToExpand.ChildCount; i++)
                {
                    ViewToExpand.GetChildAt(i).ForceLayout();
                }
            }

            base.SetViewAccordingToSwitchState(animate);
        }
    }
}
