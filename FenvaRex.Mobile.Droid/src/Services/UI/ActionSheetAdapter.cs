/*
 * Feeds a list of action sheet options into a RecyclerView. Each row is inflated from the alert
 * list item layout, and on binding the option at that position is handed to its view holder
 * together with the shared selection command.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Droid.Native;
using System.Collections.Generic;
using System.Windows.Input;

namespace FenvaRex.Mobile.Droid.Services.UI
{
    public class ActionSheetAdapter : RecyclerView.Adapter
    {
        private readonly IList<IActionSheetOption>? _data;
        private readonly ICommand _optionSelectedCommand;

        public ActionSheetAdapter(IList<IActionSheetOption>? data, ICommand optionSelectedCommand)
        {
            _data = data;
            _optionSelectedCommand = optionSelectedCommand;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The last argument false inflates with the parent's layout params without attaching,
            // which the RecyclerView requires because it attaches rows itself.
            return new ActionSheetOptionViewHolder(LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.AlertActionListItemLayout, parent, false));
        }

        public override int ItemCount
        {
            get { return MvvmCross.Binding.Extensions.MvxEnumerableExtensions.Count(_data); }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((ActionSheetOptionViewHolder)holder).AttachData(_data[position], _optionSelectedCommand);
        }
    }
}
