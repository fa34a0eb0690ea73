/*
 * Shows a menu banner row in an MvvmCross RecyclerView. The constructor looks up the title,
 * message and close button, then defers binding until a data context is available. At bind time
 * the title and message text are copied in, and the close button is wired one time to the close
 * command. A tap anywhere on the row runs the clicked command.
 */
using Android.Content;
using Android.Views;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Grouping
{
    public class MenuBannerViewHolder : MvxRecyclerViewHolder
    {
        private CiTextView _bannerTitle;
        private CiTextView _bannerMessage;
        private CiButton _closeButton;

        /// <summary>
        /// Null when DataContext is not a MenuObsaToOneBannerPO, so the null-conditional calls
        /// below do nothing instead of throwing.
        /// </summary>
        private MenuObsaToOneBannerPO ViewModel => DataContext as MenuObsaToOneBannerPO;

        public MenuBannerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            Initialize(itemView);
            this.DelayBind(Bind);
        }

        private void Initialize(View itemView)
        {
            _bannerTitle = itemView.FindViewById<CiTextView>(Resource.Id.view_menu_viewholder_banner_title);
            _bannerMessage = itemView.FindViewById<CiTextView>(Resource.Id.view_menu_viewholder_banner_message);
            _closeButton = itemView.FindViewById<CiButton>(Resource.Id.view_menu_viewholder_banner_close);
        }

        private void Bind()
        {
            var bindingSet = this.CreateBindingSet<MenuBannerViewHolder, MenuObsaToOneBannerPO>();
            // The title and message are read once here rather than bound, so later changes to
            // Title or Text do not reach the labels unless Bind runs again.
            _bannerTitle.Text = ViewModel?.Title;
            _bannerMessage.Text = ViewModel?.Text;
            bindingSet.Bind(_closeButton).For(v => v.BindClick()).To(vm => vm.CloseCommand).OneTime();
            bindingSet.Apply();
        }

        protected override void OnItemViewClick(object sender, System.EventArgs e)
        {
            base.OnItemViewClick(sender, e);
            // The base click handling runs first, then ClickedCommand runs if a banner object is
            // present.
            ViewModel?.ClickedCommand.Execute();
        }
    }
}
