/*
 * Shows one MenuSwitchItemPO as a title with a switch in a RecyclerView row. The constructor finds
 * the views and colours the separator. Bind is deferred through DelayBind until a DataContext
 * arrives, and it then ties the title and the switch state to the item.
 */
using Android.Views;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Grouping
{
    public class MenuSecondarySwitchViewHolder : MvxRecyclerViewHolder
    {
        #region Fields

        private CiTextView? _titleLabel;
        private CiSwitch? _switch;
        private View? _separatorView;
        #endregion

        #region Constructors

        public MenuSecondarySwitchViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            PrepareFields(itemView);
            // Bind reads the fields, so PrepareFields has to run before DelayBind can trigger it.
            this.DelayBind(Bind);
            StyleViews();
        }

        #endregion

        #region Private Methods

        private void PrepareFields(View itemView)
        {
            _titleLabel = itemView.FindViewById<CiTextView>(Resource.Id.titleLabel);
            // The switch uses the menuSwitch id, the same id MenuSwitchViewHolder looks up.
            _switch = itemView.FindViewById<CiSwitch>(Resource.Id.menuSwitch);
            _separatorView = itemView.FindViewById<View>(Resource.Id.separatorView);
        }

        private void StyleViews()
        {
            _separatorView?.SetBackgroundColor("underlineColor");
        }

        private void Bind()
        {
            //Create a bindingSet for the current view holder
            var set = this.CreateBindingSet<MenuSecondarySwitchViewHolder, MenuSwitchItemPO>();

            set.Bind(_titleLabel).For(v => v.Text).To(po => po.Text);
            // IsOn shows the item's state when it is bound.
            set.Bind(_switch).For(v => v.IsOn).To(po => po.IsOn);
            // A toggle reaches the item through SwitchOnChangedCommand, bound to the switch's
            // SwitchCheckedChanged target.
            set.Bind(_switch).For(v => v.SwitchCheckedChanged).To(po => po.SwitchOnChangedCommand);

            //apply the binding set
            set.Apply();
        }

        #endregion
    }
}
