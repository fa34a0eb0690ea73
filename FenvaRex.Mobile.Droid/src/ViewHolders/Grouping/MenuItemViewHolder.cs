/*
 * Shows one MenuItemPO as a RecyclerView row with a title, a current value, an icon button and a
 * right-hand icon. The constructor finds the child views once and colours them from named theme
 * keys. It hands Bind to DelayBind, so the bindings are built only once MvvmCross gives the holder
 * a DataContext. Once bound, a tap on the row or on the button runs the item's ActionCommand, and
 * both labels switch weight with IsBold.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Converters.App;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenvaRex.Mobile.Droid.Extensions;

namespace FenvaRex.Mobile.Droid.ViewHolders.Grouping
{
	public class MenuItemViewHolder : MvxRecyclerViewHolder
	{
		#region Fields

		private ConstraintLayout? _root;
		private CiTextView? _titleLabel;
		private CiTextView? _currentValue;
		private CiButton? _itemButton;
		private ImageView? _rightIcon;
		private View? _separatorView;
		#endregion

		#region Constructors

		public MenuItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
			PrepareFields(itemView);
			// DelayBind holds Bind back until the binding context first gets a DataContext;
			// PrepareFields must run before it because Bind reads the fields it fills.
			this.DelayBind(Bind);
			StyleViews();
		}

		#endregion

		#region Private Methods

		private void PrepareFields(View itemView)
		{
			// _root is set only when the inflated item view is itself a ConstraintLayout;
			// otherwise it stays null.
			_root = itemView as ConstraintLayout;
			_titleLabel = itemView.FindViewById<CiTextView>(Resource.Id.titleLabel);
			_currentValue = itemView.FindViewById<CiTextView>(Resource.Id.currentValue);
			_itemButton = itemView.FindViewById<CiButton>(Resource.Id.itemButton);
			_rightIcon = itemView.FindViewById<ImageView>(Resource.Id.rightIcon);
			_separatorView = itemView.FindViewById<View>(Resource.Id.separatorView);
		}

		private void StyleViews()
		{
			// Colours are passed as theme key names, and the null-conditional calls skip any view
			// the layout lacks.
			_separatorView?.SetBackgroundColor("underlineColor");
			_rightIcon?.SetTintColor("iconColor");
		}

		private void Bind()
		{
			//Create a bindingSet for the current view holder
			var set = this.CreateBindingSet<MenuItemViewHolder, MenuItemPO>();

			// The whole row and _itemButton are both bound to ActionCommand, so a tap on either
			// runs the same command.
			set.Bind(_root).For(v => v.BindClick()).To(po => po.ActionCommand);
			// OneTime copies Text into the accessibility description when the binding applies;
			// later Text changes are not pushed to it.
			set.Bind(_root).For(v => v.ContentDescription).To(po => po.Text).OneTime();

			set.Bind(_titleLabel).For(v => v.Text).To(po => po.Text);
			set.Bind(_titleLabel).For(v => v.LabelStyle).To(po => po.IsBold).WithConversion<OptionItemBoldValueToLabelStyle>();

			set.Bind(_currentValue).For(v => v.Text).To(po => po.CurrentValue);
			// The same IsBold converter is used for both labels, so the title and the value always
			// share one label style.
			set.Bind(_currentValue).For(v => v.LabelStyle).To(po => po.IsBold).WithConversion<OptionItemBoldValueToLabelStyle>();

			set.Bind(_itemButton).To(po => po.ActionCommand);
			set.Bind(_itemButton).For(v => v.BadgePO).To(po => po.BadgePO);

			set.Bind(_rightIcon).For("DrawableName").To(vm => vm.RightIconPath);
			set.Bind(_rightIcon).For("DrawableName").To(vm => vm.RightIconPath);

			set.Bind(_itemButton).For(v => v.UseOriginalImage).To(po => po.LeftIconUseOriginal);
			// The lowercased MainIconPath is used as the button's top drawable name.
			set.Bind(_itemButton).For(v => v.TopDrawableName).To(po => po.MainIconPath).WithConversion<StringToLowercaseStringConverter>();
			set.Bind(_itemButton).For(v => v.Visibility).To(po => po.MainIconPath).WithConversion<StringNullToInvertedBoolConverter>().WithConversion<MvxVisibilityValueConverter>();

			//apply the binding set
			set.Apply();
		}

		#endregion
	}
}
