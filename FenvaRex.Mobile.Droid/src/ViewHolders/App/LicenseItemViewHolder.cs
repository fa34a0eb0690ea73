using Android.Views;

using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

using FenvaRex.Mobile.Core.PresentationObjects.App;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;

namespace FenvaRex.Mobile.Droid.ViewHolders.App
{
	/// <summary>
	/// LicenseItemViewHolder displays license information such as license type and package.
	/// </summary>
	public class LicenseItemViewHolder : MvxRecyclerViewHolder
	{
		#region Fields

		private CiTextView _packageLabel;
		private CiTextView _typeLabel;
		private CiButton _footerButton;
		private View _separator;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FenvaRex.Mobile.Droid.ViewHolders.App.LicenseItemViewHolder"/> class.
		/// </summary>
		/// <param name="itemView">The top view of this holder.</param>
		/// <param name="context">Binding context in which this adapter will work.</param>
		public LicenseItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
			// Fields are found before StyleViews uses _separator. Bind waits through DelayBind
			// until a data context exists.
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
			// All four ids must exist in the row layout. StyleViews uses _separator with no null
			// check.
			_packageLabel = itemView.FindViewById<CiTextView>(Resource.Id.packageLabel);
			_typeLabel = itemView.FindViewById<CiTextView>(Resource.Id.typeLabel);
			_footerButton = itemView.FindViewById<CiButton>(Resource.Id.footerButton);
			_separator = itemView.FindViewById<View>(Resource.Id.separator);
		}

		#endregion

		#region Styling methods

		/// <summary>
		/// Styles the views.
		/// </summary>
		private void StyleViews()
		{
			this.ItemView.SetBackgroundColor("primaryBackgroundColor");
			_separator.SetBackgroundColor("underlineColor");
		}

		#endregion

		#region Bind methods

		/// <summary>
		/// Binds the views to the view model.
		/// </summary>
		private void Bind()
		{
			MvxFluentBindingDescriptionSet<LicenseItemViewHolder, LicenseInfoPO> set = this.CreateBindingSet<LicenseItemViewHolder, LicenseInfoPO>();
			set.Bind(_packageLabel).For(z => z.Text).To(po => po.PackageName);
			set.Bind(_typeLabel).For(z => z.Text).To(po => po.LicenseType);
			// The button text is looked up by key in the presentation object's localization
			// provider, not read from a property of its own.
			set.Bind(_footerButton).For(z => z.Text).To(po => po.LocalizationProvider["ReadLicenseText"]);
			// With no For clause, the binding targets the button's default click event, which runs
			// the command.
			set.Bind(_footerButton).To(po => po.OpenLicenseUrlCommand);
			set.Apply();
		}

		#endregion
	}
}
