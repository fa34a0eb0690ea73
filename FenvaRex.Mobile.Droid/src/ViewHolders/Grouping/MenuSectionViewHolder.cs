/*
 * Renders a MenuSectionPO header row made of a title and a separator on a themed background. The
 * constructor finds the views and applies the colours. The deferred Bind then sets the title text
 * and hides both the title and the separator while the section reports IsEmpty.
 */
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Grouping
{
	public class MenuSectionViewHolder : MvxRecyclerViewHolder
	{
		#region Fields

		private ConstraintLayout? _root;
		private View? _separatorView;
		private CiTextView? _titleLabel;

		#endregion

		#region Constructors

		public MenuSectionViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
			PrepareFields(itemView);
			this.DelayBind(Bind);
			StyleViews();
		}

		#endregion

		#region Private Methods

		private void PrepareFields(View itemView)
		{
			// The root is looked up by a numeric resource id, not taken from the item view; if no
			// such child exists it stays null and no background colour is applied.
			_root = itemView.FindViewById<ConstraintLayout>(2131296473);
			_separatorView = itemView.FindViewById<View>(Resource.Id.separatorView);
			_titleLabel = itemView.FindViewById<CiTextView>(Resource.Id.titleLabel);
		}

		private void StyleViews()
		{
			// The primary background colour is applied only to the found root.
			_root?.SetBackgroundColor("primaryBackgroundColor");
			_separatorView?.SetBackgroundColor("underlineColor");
		}

		private void Bind()
		{
			//Create a bindingSet for the current view holder
			var set = this.CreateBindingSet<MenuSectionViewHolder, MenuSectionPO>();

			set.Bind(_titleLabel).For(v => v.Text).To(po => po.SectionTitle);
			// With the inverted visibility converter, IsEmpty true gives Gone and false gives
			// Visible. The separator below follows the same rule, so the two always appear or
			// vanish together.
			set.Bind(_titleLabel).For(v => v.Visibility).To(po => po.IsEmpty).WithConversion<MvxInvertedVisibilityValueConverter>();
			set.Bind(_separatorView).For(v => v.Visibility).To(po => po.IsEmpty).WithConversion<MvxInvertedVisibilityValueConverter>();

			//apply the binding set
			set.Apply();
		}

		#endregion
	}
}
