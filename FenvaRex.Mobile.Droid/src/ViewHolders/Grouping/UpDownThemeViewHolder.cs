/*
 * Renders one UpDownThemePO as a selectable row with up and down icons tinted from the item's
 * colours, a label and a check mark. The constructor caches the views and gives the inner layout a
 * themed background and border. Bind, deferred by DelayBind, adds a whole-row click handler and
 * binds the tints, the label state and the check mark. Selection works as in ThemeViewHolder: the
 * click handler passes the current item to SelectCommand.
 */
using System.Windows.Input;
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
using MvvmCross.Plugin.Visibility;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Grouping
{
	public class UpDownThemeViewHolder : MvxRecyclerViewHolder
	{
		#region Fields

		private View? _rootView;
		private ConstraintLayout? _layout;
		private ImageView? _upImageView;
		private ImageView? _downImageView;
		private CiTextView? _textLabel;
		private ImageView? _checkMarkImageView;
		private View? _separatorView;
		#endregion

		#region Constructors

		public UpDownThemeViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
			PrepareFields(itemView);
			this.DelayBind(Bind);
			StyleViews();
		}

		#endregion

		#region Private Methods

		private void PrepareFields(View itemView)
		{
			// The item view itself takes the clicks, so a tap anywhere on the row selects it.
			_rootView = itemView;
			// The inner layout is found by a numeric resource id; if it is absent, _layout is null
			// and its background and border are skipped.
			_layout = itemView.FindViewById<ConstraintLayout>(2131297148);
			_upImageView = itemView.FindViewById<ImageView>(Resource.Id.upImageView);
			_downImageView = itemView.FindViewById<ImageView>(Resource.Id.downImageView);
			_textLabel = itemView.FindViewById<CiTextView>(Resource.Id.textLabel);
			_checkMarkImageView = itemView.FindViewById<ImageView>(Resource.Id.checkMarkImageView);
			_separatorView = itemView.FindViewById<View>(Resource.Id.separatorView);
		}

		private void StyleViews()
		{
			// The background and border go on the inner layout, not on the row root.
			_layout?.SetBackgroundColor("secondaryBackgroundColor");
			_layout?.SetBorderTheme("underlineColor", "4_1");
			_checkMarkImageView?.SetTintColor("iconColor");
			_separatorView?.SetBackgroundColor("underlineColor");
		}

		private void Bind()
		{
			//Create a bindingSet for the current view holder
			var set = this.CreateBindingSet<UpDownThemeViewHolder, UpDownThemePO>();

			// DataContext is read at tap time, so the command parameter is this row's current
			// UpDownThemePO.
			if (_rootView != null)
			{
				_rootView.Click += (sender, args) =>
				{
					// The pattern match covers three cases that skip Execute: the DataContext is
					// not an UpDownThemePO, SelectCommand is not an ICommand, or CanExecute(po) is
					// false.
					if (DataContext is UpDownThemePO po && po.SelectCommand is ICommand command && command.CanExecute(po))
						command.Execute(po);
				};
			}
			// UpColor and DownColor become platform colours through PlatformColorConverter and are
			// set on the ImageTint target, which is named by string. A change to that target's
			// name is not caught by the compiler.
			set.Bind(_upImageView).For("ImageTint").To(po => po.UpColor).WithConversion<PlatformColorConverter>();
			set.Bind(_downImageView).For("ImageTint").To(po => po.DownColor).WithConversion<PlatformColorConverter>();
			set.Bind(_textLabel).For(v => v.Text).To(po => po.Text);
			// IsSelected sets the label's State here and the check mark's visibility below, so
			// both follow one selection flag.
			set.Bind(_textLabel).For(v => v.State).To(po => po.IsSelected).WithConversion<BoolToSelectionStateStateConverter>();

			set.Bind(_checkMarkImageView).For(v => v.Visibility).To(po => po.IsSelected).WithConversion<MvxVisibilityValueConverter>();

			//apply the binding set
			set.Apply();
		}

		#endregion
	}
}
