/*
 * Shows one ThemePO as a selectable row with a colour swatch, a label and a check mark. The
 * constructor caches the views and gives the swatch a themed background and border. Bind, deferred
 * by DelayBind, attaches a click handler to the whole row. It then binds the swatch colour, the
 * label's selection state and the check mark to the item.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.View;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Themes;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Plugin.Color.Platforms.Android.Binding;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Grouping
{
	public class ThemeViewHolder : MvxRecyclerViewHolder
	{
		#region Fields

		private View? _rootView;
		private View? _indicatorView;
		private CiTextView? _textLabel;
		private ImageView? _checkMarkImageView;
		private View? _separatorView;
		#endregion

		#region Constructors

		public ThemeViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
			PrepareFields(itemView);
			this.DelayBind(Bind);
			StyleViews();
		}

		#endregion

		#region Private Methods

		private void PrepareFields(View itemView)
		{
			// The click target is the inflated item view itself, so a tap anywhere on the row
			// counts.
			_rootView = itemView;
			// The swatch is found by a numeric resource id; if it is missing, its styling and its
			// colour binding have no view.
			_indicatorView = itemView.FindViewById<View>(2131297145);
			_textLabel = itemView.FindViewById<CiTextView>(Resource.Id.textLabel);
			_checkMarkImageView = itemView.FindViewById<ImageView>(Resource.Id.checkMarkImageView);
			_separatorView = itemView.FindViewById<View>(Resource.Id.separatorView);
		}

		private void StyleViews()
		{
			_indicatorView?.SetBackgroundColor("lightThemeImageBackgroundColor");
			// The border takes a colour key plus a second string argument, which is passed
			// unchanged.
			_indicatorView?.SetBorderTheme("underlineColor", "4_1");
			_checkMarkImageView?.SetTintColor("iconColor");
			_separatorView?.SetBackgroundColor("underlineColor");
		}

		private void Bind()
		{
			//Create a bindingSet for the current view holder
			var set = this.CreateBindingSet<ThemeViewHolder, ThemePO>();

			// DataContext is read on each click, so the command gets the ThemePO this row shows now.
			if (_rootView != null)
			{
				// The handler is attached directly, not through the binding set, so it does its
				// own command checks.
				_rootView.Click += (sender, args) =>
				{
					// Execute is skipped when DataContext is not a ThemePO, when SelectCommand is
					// null, or when CanExecute(po) returns false; po itself is the parameter for
					// both calls.
					if (DataContext is ThemePO po && po.SelectCommand != null && po.SelectCommand.CanExecute(po))
						po.SelectCommand.Execute(po);
				};
			}
			// ImageBackgroundColor goes through PlatformColorConverter before it becomes the
			// swatch background.
			set.Bind(_indicatorView).For(v => v.BindBackgroundColor()).To(po => po.ImageBackgroundColor).WithConversion<PlatformColorConverter>();
			set.Bind(_textLabel).For(v => v.Text).To(po => po.Text);
			set.Bind(_textLabel).For(v => v.State).To(po => po.IsSelected).WithConversion<BoolToSelectionStateStateConverter>();

			// IsSelected drives both the label's State and this visibility. True shows the check
			// mark and false hides it, so the label and the mark change together.
			set.Bind(_checkMarkImageView).For(v => v.Visibility).To(po => po.IsSelected).WithConversion<MvxVisibilityValueConverter>();

			//apply the binding set
			set.Apply();
		}

		#endregion
	}
}
