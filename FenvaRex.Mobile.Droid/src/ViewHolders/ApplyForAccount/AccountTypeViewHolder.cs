using Android.Content.Res;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.Content.Res;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views.Gestures;

using FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Droid.Bindings;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;

namespace FenvaRex.Mobile.Droid.ViewHolders.ApplyForAccount
{
	/// <summary>
	/// AccountTypeViewHolder is a view holder for the account type selector.
	/// </summary>
	public class AccountTypeViewHolder : MvxRecyclerViewHolder
	{
		#region Fields

		private CiTextView _accountNameLabel;
		private CiTextView _accountDescriptionLabel;
		private ImageView _selectedIcon;
		private View _selectedIconCover;
		private LinearLayout _elementsContainer;
		private bool _isSelected;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FenvaRex.Mobile.Droid.ViewHolders.ApplyForAccount.AccountTypeViewHolder"/> class.
		/// </summary>
		/// <param name="itemView">The top view of this holder.</param>
		/// <param name="context">Binding context in which this adapter will work.</param>
		public AccountTypeViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
			// PrepareFields must run first because StyleViews borders and tints the fields it
			// looks up. DelayBind runs Bind only once a data context is set, which is after this
			// initial styling.
			PrepareFields(itemView);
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
			_accountDescriptionLabel = itemView.FindViewById<CiTextView>(Resource.Id.accountDescLabel);
			_selectedIcon = itemView.FindViewById<ImageView>(Resource.Id.selectedTypeIcon);
			_elementsContainer = itemView.FindViewById<LinearLayout>(Resource.Id.elementsContainer);
			_selectedIconCover = itemView.FindViewById<View>(Resource.Id.selectedTypeIconCover);

			// The cover uses the background colour for both its fill and its border. Its corner is
			// 14 px, against the container's 12 px.
			_selectedIconCover.SetBackgroundColor("accountOptionsBackgroundColor");
			_selectedIconCover.SetBorderTheme(
				"accountOptionsBackgroundColor",
				new BorderProperties(_selectedIconCover.Context, PX_CORNER_RADIUS: 14, PX_BORDER_WIDTH: 1)
			);
		}

		#endregion

		#region Styling methods

		/// <summary>
		/// Styles the views.
		/// </summary>
		private void StyleViews()
		{
			_elementsContainer.SetBackgroundColor("accountOptionsBackgroundColor");
			// The container starts in the unselected colour. The IsSelected setter replaces this
			// border as soon as the binding supplies a value.
			_elementsContainer.SetBorderTheme(
				"accountOptionsUnselectedBorderColor",
				new BorderProperties(_elementsContainer.Context, PX_CORNER_RADIUS: 12, PX_BORDER_WIDTH: 1)
			);
			_selectedIcon.SetTintColor("accountOptionsSelectedBorderColor");
		}

		#endregion

		#region View model binding methods

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="FenvaRex.Mobile.Droid.ViewHolders.ApplyForAccount.AccountTypeViewHolder"/> is selected.
		/// </summary>
		/// <value><c>true</c> if this instance is selected; otherwise, <c>false</c>.</value>
		public bool IsSelected
		{
			get { return _isSelected; }
			set
			{
				_isSelected = value;
				// Each change builds a new border. It keeps the 12 px corner and 1 px width from
				// StyleViews so that only the colour differs, so these numbers must stay in step
				// with StyleViews.
				_elementsContainer.SetBorderTheme(
					_isSelected ? "accountOptionsSelectedBorderColor" : "accountOptionsUnselectedBorderColor",
					new BorderProperties(_elementsContainer.Context, PX_CORNER_RADIUS: 12, PX_BORDER_WIDTH: 1)
				);
			}
		}

		/// <summary>
		/// Binds the views to the view model.
		/// </summary>
		private void Bind()
		{
			MvxFluentBindingDescriptionSet<AccountTypeViewHolder, IAccountTypeSelectorPO> set = this.CreateBindingSet<AccountTypeViewHolder, IAccountTypeSelectorPO>();
			set.Bind(_accountNameLabel).For(v => v.Text).To(po => po.TranslatedTitle);
			set.Bind(_accountDescriptionLabel).For(v => v.Text).To(po => po.TranslatedDescription);
			// This binds to the holder's own public IsSelected, so the container border follows
			// the selection on the presentation object.
			set.Bind(this).For(v => v.IsSelected).To(po => po.IsSelected);
			// The icon and its cover bind to the same source with the same converter, so they
			// always change visibility together.
			set.Bind(_selectedIcon).For(v => v.Visibility).To(po => po.IsSelected).WithConversion<BoolToInvisibleConverter>();
			set.Bind(_selectedIconCover).For(v => v.Visibility).To(po => po.IsSelected).WithConversion<BoolToInvisibleConverter>();
			set.Apply();
		}

		#endregion
	}
}
