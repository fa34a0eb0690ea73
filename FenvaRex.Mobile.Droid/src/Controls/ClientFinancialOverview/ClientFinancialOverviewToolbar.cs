/*
 * Keeps a reference to the toolbar's ActionMenuView child. After each measure pass it sets the
 * layout width of every other child to 0, which constrains those children in later layout passes.
 */
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.AppCompat.Widget;
using FenvaRex.Mobile.Droid.Extensions;

namespace FenvaRex.Mobile.Droid.Controls.ClientFinancialOverview
{
    [Register("fenvarex.mobile.droid.controls.ClientFinancialOverviewToolbar")]
    public class ClientFinancialOverviewToolbar : Toolbar
    {
        #region Constructors

        public ClientFinancialOverviewToolbar(Context context) : base(context) { }
        public ClientFinancialOverviewToolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ClientFinancialOverviewToolbar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ClientFinancialOverviewToolbar(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        #endregion


        #region Properties

        public ActionMenuView ActionMenuView { get; private set; }

        #endregion


        #region Public Methods

        /// <summary>
        /// Records ActionMenuView children as they are added; if more than one is added, the most
        /// recent is kept.
        /// </summary>
        public override void OnViewAdded(View child)
        {
            base.OnViewAdded(child);

            var actionMenuView = child as ActionMenuView;

            if (actionMenuView != null)
            {
                ActionMenuView = actionMenuView;
            }
        }

        #endregion


        #region Protected Methods

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            
            // The widths are changed after base.OnMeasure has already measured the children, so
            // this pass keeps its sizes. The zero width takes part only in later measure passes.
            foreach (var childView in this.GetChildren().Where(x => x is not ActionMenuView))
            {
                childView.LayoutParameters.Width = 0;
            }
        }
        #endregion
    }
}
