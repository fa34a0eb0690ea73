using System.ComponentModel;

namespace FenvaRex.Mobile.Core.PresentationObjects.Abstraction
{
    /// <summary>
    /// An object a view binds to.
    /// </summary>
    public interface IBindableBase : INotifyPropertyChanged
    {
    }
}
