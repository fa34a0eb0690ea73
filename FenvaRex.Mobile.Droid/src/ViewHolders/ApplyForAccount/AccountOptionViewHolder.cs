/*
 * Shows one account option card in a RecyclerView. The constructor finds the two labels and the
 * apply button in the item layout, defers the bindings, then paints the card background and its
 * rounded border. Once MvvmCross gives the holder an IAccountOptionSelectorPO as data context,
 * Bind links the labels' text and the button's text and command to that object.
 */
using Android.Views;

using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

using FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Droid.Bindings;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;

namespace FenvaRex.Mobile.Droid.ViewHolders.ApplyForAccount
{
	/// <summary>
	/// AccountOptionViewHolder is a view holder for the account option selector.
	/// </summary>
	public class AccountOptionViewHolder : MvxRecyclerViewHolder
	{
		#region Fields

		private CiTextView _accountNameLabel;
		private CiTextView _descriptionLabel;
		private CiButton _applyButton;

		#endregion

		#region Constructors

		public AccountOptionViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
			PrepareFields(itemView);
			// DelayBind runs Bind when a data context is present, so the bindings attach to the
			// presentation object rather than to an empty context.
			this.DelayBind(Bind);
			StyleViews();
		}

		#endregion

		#region Preparation methods

		/// <summary>
		/// Prepares the fields.
		/// </summary>
		/// <param name="itemView">The view on which to search for named widgets.</param>
		private void PrepareFields(View itemView)
		{
			_accountNameLabel = itemView.FindViewById<CiTextView>(Resource.Id.accountNameLabel);
			_descriptionLabel = itemView.FindViewById<CiTextView>(Resource.Id.accountDescLabel);
			_applyButton = itemView.FindViewById<CiButton>(Resource.Id.applyButton);
			this.ItemView = itemView;
		}

		#endregion

		#region Styling methods

		/// <summary>
		/// Styles the views.
		/// </summary>
		private void StyleViews()
		{
			this.ItemView.SetBackgroundColor("accountOptionsBackgroundColor");
			// The card keeps the unselected border color, with a 12 corner radius and a 1 border
			// width; nothing here switches it on selection.
			this.ItemView.SetBorderTheme(
				"accountOptionsUnselectedBorderColor",
				new BorderProperties(this.ItemView.Context, PX_CORNER_RADIUS: 12, PX_BORDER_WIDTH: 1)
			);
		}

		#endregion

		#region Bind methods

		/// <summary>
		/// Binds the views to the view model.
		/// </summary>
		private void Bind()
		{
			MvxFluentBindingDescriptionSet<AccountOptionViewHolder, IAccountOptionSelectorPO> set
				= this.CreateBindingSet<AccountOptionViewHolder, IAccountOptionSelectorPO>();
			set.Bind(_accountNameLabel).For(v => v.Text).To(po => po.TranslatedTitle);
			set.Bind(_descriptionLabel).For(v => v.Text).To(po => po.TranslatedDescription);
			set.Bind(_applyButton).For(v => v.Text).To(po => po.TranslatedButtonTitle);
			// With no For, this uses the button's default binding target for ButtonClickCommand.
			set.Bind(_applyButton).To(po => po.ButtonClickCommand);
			// None of the bindings above take effect until Apply is called.
			set.Apply();
		}

		#endregion
	}
}
