/*
 * Shows a section title row in the linked-accounts list. The text is taken once from a
 * LinkedAccountsSection's Title when the item is bound.
 */
using Android.Content;
using Android.Views;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;

namespace FenvaRex.Mobile.Droid.ViewHolders.Settings
{
    public class LinkedAccountsSectionViewHolder : MvxRecyclerViewHolder
    {
        private CiTextView _titleLabel;

        public LinkedAccountsSectionViewHolder(View itemView, MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            PrepareFields(itemView);
            // Bind waits for a DataContext. The title is read once and is not updated if the
            // section's Title changes later.
            this.DelayBind(Bind);
        }

        private void PrepareFields(View itemView)
        {
            _titleLabel = itemView.FindViewById<CiTextView>(Resource.Id.titleLabel);
        }

        private void Bind()
        {
            MvxFluentBindingDescriptionSet<LinkedAccountsSectionViewHolder, LinkedAccountsSection> set =
                this.CreateBindingSet<LinkedAccountsSectionViewHolder, LinkedAccountsSection>();
            set.Bind(_titleLabel).For(v => v.Text).To(po => po.Title).OneTime();
            set.Apply();
        }
    }
}
