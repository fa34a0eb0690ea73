/*
 * Holds one action sheet row: the title label is looked up and styled once when the holder is
 * created, and each bind sets the title and a click listener carrying the option and the selection
 * command.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using FenvaRex.Mobile.Droid.Listeners;
using System.Windows.Input;
using FenvaRex.Mobile.Droid.Native;

namespace FenvaRex.Mobile.Droid.Services.UI
{
    public class ActionSheetOptionViewHolder : RecyclerView.ViewHolder
    {
        private TextView _textLabel;

        public ActionSheetOptionViewHolder(View itemView) : base(itemView)
        {
            PrepareFields(itemView);
            StyleViews();
        }

        private void PrepareFields(View itemView)
        {
            // The null-forgiving operator assumes the layout always contains this label.
            _textLabel = itemView.FindViewById<TextView>(Resource.Id.titleTextView)!;
        }

        private void StyleViews()
        {
            _textLabel.SetTextColor("inputValueTextColor");
        }

        public void AttachData(IActionSheetOption option, ICommand onClickCommand)
        {
            _textLabel.Text = option.Title;
            // Replaces the listener on each bind, so a recycled row fires the command for its
            // current option.
            _textLabel?.SetOnClickListener(new ClickListener(onClickCommand.Execute, option));
        }
    }
}
