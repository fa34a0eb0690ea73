/*
 * Minimal INotifyPropertyChanged base. Through CallerMemberName, OnPropertyChanged names the
 * calling member unless a name is passed, and it raises nothing when no handler is attached.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace FenvaRex.Mobile.Core.Models.Common
{
    public class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
