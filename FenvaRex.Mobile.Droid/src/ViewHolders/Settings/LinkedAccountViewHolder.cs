/*
 * Shows one linked account as a selectable row in an MvvmCross RecyclerView, bound to an
 * ILinkedAccountPO. The constructor looks up the child views, queues the bindings until a data
 * context arrives, and applies the unselected theme colours at once. Most bindings are one-time,
 * so text and visibility come from the item as it was when first bound. Only IsSelected follows
 * later changes, and its setter restyles the outline, the username label and the check icon.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Plugin.Visibility;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Bindings;

namespace FenvaRex.Mobile.Droid.ViewHolders.Settings
{
    public class LinkedAccountViewHolder : MvxRecyclerViewHolder
    {
        private LinearLayout _actionRequiredContainer;
        private CiTextView _actionRequiredLabel;
        private CiTextView _accountUsernameLabel;
        private CiTextView _accountNumberLabel;
        private ImageView _accountCheckIcon;
        private ContractTypeTextView _contractTypeTextView;
        private CiTextView _accountTypeTextView;
        private View _outline;
        /// <summary>
        /// Starts false, which matches the unselected styling StyleViews applies in the
        /// constructor.
        /// </summary>
        private bool _isSelected;

        public LinkedAccountViewHolder(View itemView, MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            PrepareFields(itemView);
            // DelayBind defers Bind until a DataContext is set, so the binding set has an item to
            // read from.
            this.DelayBind(Bind);
            StyleViews();
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                // Returns early when the value has not changed, so repeated updates do not reapply
                // colours and drawables. A first bound value of false therefore leaves the
                // constructor's unselected styling in place.
                if (_isSelected == value)
                {
                    return;
                }
                _isSelected = value;

                if (_isSelected)
                {
                    UpdateOutlineColor("accountListItemSelectedColor");
                    _accountUsernameLabel.State = CiTextView.States.Selected;
                }
                else
                {
                    UpdateOutlineColor("accountListItemBorderColor");
                    _accountUsernameLabel.State = CiTextView.States.Unselected;
                }

                UpdateIcon();
            }
        }

        private void PrepareFields(View itemView)
        {
            _actionRequiredContainer = itemView.FindViewById<LinearLayout>(Resource.Id.actionContainer);
            _actionRequiredLabel = itemView.FindViewById<CiTextView>(Resource.Id.actionLabel);
            _accountUsernameLabel = itemView.FindViewById<CiTextView>(Resource.Id.accountUsername);
            _accountNumberLabel = itemView.FindViewById<CiTextView>(Resource.Id.accountNumber);
            _accountCheckIcon = itemView.FindViewById<ImageView>(Resource.Id.accountCheck);
            _outline = itemView.FindViewById<View>(Resource.Id.outlineView);
            _contractTypeTextView = itemView.FindViewById<ContractTypeTextView>(Resource.Id.contractTypeTextView);
            _accountTypeTextView = itemView.FindViewById<CiTextView>(Resource.Id.accountTypeTextView);
        }

        private void StyleViews()
        {
            _accountCheckIcon.SetTintColor("accountListItemUnselectedColor");
            UpdateOutlineColor("accountListItemBorderColor");
            
            StyleAccountTypeLabel();
        }

        /// <summary>
        /// Swaps both the drawable and its tint to match the current selection. It is reached only
        /// from the IsSelected setter, so the drawable changes only when selection actually
        /// changes.
        /// </summary>
        private void UpdateIcon()
        {
            if (_isSelected)
            {
                _accountCheckIcon.SetImageDrawable(ItemView.Context.GetDrawable(Resource.Drawable.accountScheme_selectedAccount_icon_24));
                _accountCheckIcon.SetTintColor("accountListItemSelectedColor");
            }
            else
            {
                _accountCheckIcon.SetImageDrawable(ItemView.Context.GetDrawable(Resource.Drawable.accountScheme_unselectedAccount_icon_24));
                _accountCheckIcon.SetTintColor("accountListItemUnselectedColor");
            }
        }

        private void StyleAccountTypeLabel()
        {
            // Only a GradientDrawable background is recoloured; with any other background, or
            // none, the label keeps its layout styling. SetColor replaces the fill and keeps the
            // drawable's shape.
            if (_accountTypeTextView.Background is not Android.Graphics.Drawables.GradientDrawable backgroundDrawable)
            {
                return;
            }

            Android.Graphics.Color backgroundColor = ThemeRepositoryLocator.Repository["accountListAccountTypeBackgroundColor"].ToAndroidColor();
            backgroundDrawable.SetColor(backgroundColor);
        }

        /// <summary>
        /// Takes a theme colour name, not a colour, and passes it with fixed border properties to
        /// SetBorderTheme.
        /// </summary>
        private void UpdateOutlineColor(string colorString)
        {
            _outline.SetBorderTheme(colorString, new BorderProperties(ItemView.Context, 4, 1));
        }

        private void Bind()
        {
            MvxFluentBindingDescriptionSet<LinkedAccountViewHolder, ILinkedAccountPO> set = 
                this.CreateBindingSet<LinkedAccountViewHolder, ILinkedAccountPO>();
            // One-time binding: the action-required row is shown or hidden once from IsNIGO, with
            // ViewStates.Gone passed as the converter parameter.
            set.Bind(_actionRequiredContainer).For(v => v.Visibility).To(po => po.IsNIGO).WithConversion<BoolToInvisibleConverter>(ViewStates.Gone).OneTime();
            set.Bind(_actionRequiredLabel).For(v => v.Text).To(po => po.LocalizationProvider["ActionRequired"]).OneTime();
            set.Bind(_accountUsernameLabel).For(v => v.Text).To(po => po.AccountGroupName).OneTime();
            set.Bind(_accountNumberLabel).For(v => v.Text).To(po => po.FormattedTradingAccountCodes).OneTime();
            set.Bind(_contractTypeTextView).For(v => v.ContractType).To(po => po.ContractType).OneTime();
            set.Bind(_accountTypeTextView).For(v => v.Text).To(po => po.AccountTypeText).OneTime();
            // Visibility follows the same AccountTypeText as the text binding above, run through
            // MvxVisibilityValueConverter.
            set.Bind(_accountTypeTextView).For(v => v.Visibility).To(po => po.AccountTypeText).WithConversion<MvxVisibilityValueConverter>().OneTime();
            // Unlike the other bindings this one is not OneTime, so later IsSelected changes on
            // the item reach the setter above.
            set.Bind(this).For(v => v.IsSelected).To(po => po.IsSelected);
            // None of the descriptions in the set take effect until Apply is called.
            set.Apply();
        }
    }
}
