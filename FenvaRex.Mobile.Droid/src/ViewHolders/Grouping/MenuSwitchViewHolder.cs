/*
 * Binds a MenuSwitchItemPO to a switch row that can also show a description under its title. The
 * constructor caches the views and colours the separator. Bind, deferred through DelayBind, then
 * ties the title, the description and its spacer, and the switch state to the item.
 */
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Grouping
{
	public class MenuSwitchViewHolder : MvxRecyclerViewHolder
	{
		#region Fields

		private Space? _spaceWithDescription;
		private CiTextView? _titleLabel;
		private CiTextView? _descriptionLabel;
		private CiSwitch? _switch;
		private View? _separatorView;
		#endregion

		#region Constructors

		public MenuSwitchViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
			PrepareFields(itemView);
			this.DelayBind(Bind);
			StyleViews();
		}

		#endregion

		#region Private Methods

		private void PrepareFields(View itemView)
		{
			// The spacer is the only view here whose visibility comes from a value it does not
			// display.
			_spaceWithDescription = itemView.FindViewById<Space>(Resource.Id.spaceWithDescription);
			_titleLabel = itemView.FindViewById<CiTextView>(Resource.Id.titleLabel);
			_descriptionLabel = itemView.FindViewById<CiTextView>(Resource.Id.descriptionLabel);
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
			var set = this.CreateBindingSet<MenuSwitchViewHolder, MenuSwitchItemPO>();

			// Description drives both the spacer and the description label, through
			// StringNullToBoolConverter here and StringNullToInvertedBoolConverter below. Changing
			// one converter without the other changes which of the two views shows for a given
			// Description.
			set.Bind(_spaceWithDescription).For(v => v.Visibility).To(po => po.Description).WithConversion<StringNullToBoolConverter>();

			set.Bind(_titleLabel).For(v => v.Text).To(po => po.Text);

			set.Bind(_descriptionLabel).For(v => v.Text).To(po => po.Description);
			// The label shows Description as text, and its visibility also comes from Description.
			set.Bind(_descriptionLabel).For(v => v.Visibility).To(po => po.Description).WithConversion<StringNullToInvertedBoolConverter>();

			set.Bind(_switch).For(v => v.IsOn).To(po => po.IsOn);
			// As in MenuSecondarySwitchViewHolder, a toggle reaches the item through
			// SwitchOnChangedCommand, while IsOn sets the shown state.
			set.Bind(_switch).For(v => v.SwitchCheckedChanged).To(po => po.SwitchOnChangedCommand);

			//apply the binding set
			set.Apply();
		}

		#endregion
	}
}
