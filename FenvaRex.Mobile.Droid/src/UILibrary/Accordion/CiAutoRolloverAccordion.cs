/*
 * Adds nothing to CiAccordion: it only passes through the base constructors under its own
 * registered Java name, so it keeps the default view_accordion layout and the base expand and
 * collapse behaviour.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace FenvaRex.Mobile.Droid.UILibrary.Accordion
{
    [Register("fenvarex.mobile.droid.uilibrary.CiAutoRolloverAccordion")]
    public class CiAutoRolloverAccordion : CiAccordion
    {
        public CiAutoRolloverAccordion(Context context) : base(context)
        {
        }
        public CiAutoRolloverAccordion(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
        public CiAutoRolloverAccordion(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }
        protected CiAutoRolloverAccordion(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
