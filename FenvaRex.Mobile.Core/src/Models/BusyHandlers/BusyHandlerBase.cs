/*
 * Shared base for list busy handlers. It holds a busy flag and a label, and each is stored only
 * when the new value differs. The flag starts false and the label starts null.
 */
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Models.BusyHandlers
{
    public abstract class BusyHandlerBase : MvxNotifyPropertyChanged, IBusyHandler
    {
        bool isBusy;
        string busyLabel;

        public bool IsBusy
        {
            set
            {
                if (isBusy == value)
                    return;

                isBusy = value;
            }
        }

        public string BusyLabel
        {
            set
            {
                if (busyLabel == value)
                    return;

                busyLabel = value;
            }
        }
    }
}
