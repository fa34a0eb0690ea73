using System.ComponentModel;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// Something that can be busy, with a label telling the user what it is busy with.
    /// </summary>
    public interface IBusyHandler : INotifyPropertyChanged
    {
        bool IsBusy { get; set; }

        string BusyLabel { get; set; }
    }
}
