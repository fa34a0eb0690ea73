/*
 * Lists inbox campaigns through an InboxCampaignsAdapter alongside a secure message view. The
 * adapter's items, item taps and delete action are bound to the view model's campaign list and
 * commands. The list's visibility follows IsInboxEmpty, and the secure message view takes the view
 * model's SecureMessage as its data context.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.Droid.Adapters.Menu;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Converters.Common;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.ViewHolders.Menu;
using MvvmCross;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.Menu
{
    [CiDetailPresentation(typeof(ShellViewModel), Resource.Id.details_frame, false,
        enterAnimation: Resource.Animation.fragment_slide_enter_left, exitAnimation: Resource.Animation.fragment_slide_exit_left,
        popEnterAnimation: Resource.Animation.fragment_slide_enter_left, popExitAnimation: Resource.Animation.fragment_slide_exit_left,
        popBackStack: MvxPopBackStack.Yes, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments." + nameof(InboxCampaignsFragment))]
    public class InboxCampaignsFragment : FragmentBase<InboxCampaignsViewModel>
    {
        private InboxCampaignsAdapter _adapter;
        private CiRecyclerView _recyclerView;
        private SecureMessagesView _secureMessagesView;

        protected override int FragmentId => Resource.Layout.fragment_inboxcampaigns;

        protected override bool IsToolbarSeparatorVisible => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            
            // Both views are looked up once, after the base has inflated the layout, and kept in
            // fields for binding.
            _secureMessagesView = this.FindViewById<SecureMessagesView>(Resource.Id.secureMessageView);
            _recyclerView = this.FindViewById<CiRecyclerView>(Resource.Id.recyclerView);
            // The adapter shares the fragment's BindingContext. It is created before Bind because
            // Bind targets this field.
            _adapter = new InboxCampaignsAdapter(BindingContext);
            _recyclerView.SetAdapter(_adapter);

            Bind();

            return FragmentView;
        }

        private void Bind()
        {
            var bindingSet = CreateBindingSet();

            bindingSet.Bind(_adapter).For(p => p.ItemsSource).To(vm => vm.InboxCampaigns);
            // A tap on a row runs OpenInboxCampaignCommand, while the adapter's DeleteCommand is
            // wired separately to DeleteInboxCampaignCommand.
            bindingSet.Bind(_adapter).For(p => p.ItemClick).To(vm => vm.OpenInboxCampaignCommand);
            bindingSet.Bind(_adapter).For(p => p.DeleteCommand).To(vm => vm.DeleteInboxCampaignCommand);
            // This is bound by property name because InvertedVisibility belongs to CiRecyclerView.
            // How IsInboxEmpty maps to visibility is decided there.
            bindingSet.Bind(_recyclerView).For(nameof(CiRecyclerView.InvertedVisibility)).To(vm => vm.IsInboxEmpty);
            
            bindingSet.Bind(_secureMessagesView).For(v => v.DataContext).To(vm => vm.SecureMessage);
            // The same SecureMessage value drives both the view's data and, through the
            // null-to-visibility converter, whether it is shown.
            bindingSet.Bind(_secureMessagesView).For(v => v.Visibility).To(vm => vm.SecureMessage).WithConversion<ObjectIsNullToVisibilityConverter>();

            bindingSet.Apply();
        }
    }
}
