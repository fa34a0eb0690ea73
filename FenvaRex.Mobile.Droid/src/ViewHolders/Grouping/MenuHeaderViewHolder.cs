/*
 * Renders the menu header row, which has inbox, support and settings buttons. Each button is bound
 * to one menu item of a MenuHeaderPO for its command, its label and its top icon. Only the inbox
 * button also shows a badge. Views are looked up in the constructor, and binding is deferred until
 * a data context is set.
 */
using Android.Views;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Grouping
{
    public class MenuHeaderViewHolder : MvxRecyclerViewHolder
    {
        private CiButton _inboxButton;
        private CiButton _supportButton;
        private CiButton _settingsButton;

        public MenuHeaderViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            PrepareFields(itemView);
            this.DelayBind(Bind);
            SetColors();
        }

        private void PrepareFields(View itemView)
        {
            _inboxButton = itemView.FindViewById<CiButton>(Resource.Id.view_menu_viewholder_header_inbox_button);
            _supportButton = itemView.FindViewById<CiButton>(Resource.Id.view_menu_viewholder_header_support_button);
            _settingsButton = itemView.FindViewById<CiButton>(Resource.Id.view_menu_viewholder_header_settings_button);
        }

        private void SetColors()
        {
        }

        private void Bind()
        {
            var bindingSet = this.CreateBindingSet<MenuHeaderViewHolder, MenuHeaderPO>();
            
            // With no For, MvvmCross binds to the button's default target. Here that target
            // receives the item's ActionCommand, so a tap runs that command.
            bindingSet.Bind(_inboxButton)
                .To(po => po.InboxMenuItem.ActionCommand);

            bindingSet.Bind(_inboxButton)
                .For(v => v.Text)
                .To(po => po.InboxMenuItem.Text);

            // Only the inbox button gets a badge binding; the support and settings buttons have
            // none.
            bindingSet.Bind(_inboxButton)
                .For(v => v.BadgePO)
                .To(po => po.InboxMenuItem.BadgePO);

            // The icon path is lowercased before it becomes the drawable name, for example "Inbox"
            // becomes "inbox". Android resource names are lowercase, so a mixed-case path would
            // not match a drawable.
            bindingSet.Bind(_inboxButton)
                .For(v => v.TopDrawableName)
                .To(po => po.InboxMenuItem.MainIconPath)
                .WithConversion<StringToLowercaseStringConverter>();

            bindingSet.Bind(_supportButton)
                .To(po => po.SupportMenuItem.ActionCommand);

            bindingSet.Bind(_supportButton)
                .For(v => v.Text)
                .To(po => po.SupportMenuItem.Text);

            bindingSet.Bind(_supportButton)
                .For(v => v.TopDrawableName)
                .To(po => po.SupportMenuItem.MainIconPath)
                .WithConversion<StringToLowercaseStringConverter>();

            bindingSet.Bind(_settingsButton)
                .To(po => po.SettingsMenuItem.ActionCommand);

            bindingSet.Bind(_settingsButton)
                .For(v => v.Text)
                .To(po => po.SettingsMenuItem.Text);

            bindingSet.Bind(_settingsButton)
                .For(v => v.TopDrawableName)
                .To(po => po.SettingsMenuItem.MainIconPath)
                .WithConversion<StringToLowercaseStringConverter>();

            // Apply activates every binding declared above in one step. Bindings added to this set
            // after Apply would not take effect.
            bindingSet.Apply();
        }
    }
}
