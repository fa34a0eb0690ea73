/*
 * Shows one test account entry in a developer list: its title as the account name and its
 * description beneath it. Views are looked up once in the constructor and coloured with high and
 * low emphasis theme colours. Binding to TestAccountCredentialsPO is deferred with DelayBind until
 * a data context is set.
 */
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using SOLRIRO.DevTools.PresentationObjects;

namespace FenvaRex.Mobile.Droid.ViewHolders.Dev
{
    public class TestAccountCredentialsViewHolder : MvxRecyclerViewHolder
    {
        private TextView _accountName;
        private TextView _accountDescription;

        public TestAccountCredentialsViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            PrepareFields(itemView);
            this.DelayBind(Bind);
            StyleViews();
        }

        private void PrepareFields(View itemView)
        {
            _accountName = itemView.FindViewById<TextView>(Resource.Id.accountName);
            _accountDescription = itemView.FindViewById<TextView>(Resource.Id.accountDescription);
        }

        private void StyleViews()
        {
            // The colour is given as a theme key and resolved by the TextView extension.
            _accountName.SetTextColor("highEmphasisTextColor");
            _accountDescription.SetTextColor("lowEmphasisTextColor");
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<TestAccountCredentialsViewHolder, TestAccountCredentialsPO>();

            // Both labels are plain one-way text bindings, updated whenever the row is rebound to
            // another item.
            set.Bind(_accountName).For(z => z.Text).To(po => po.Title);
            set.Bind(_accountDescription).For(z => z.Text).To(po => po.Description);

            set.Apply();
        }

    }
}
