using FenvaRex.Domain.Inputs.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Abstraction
{
    /// <summary>
    /// A filter row that can be switched on or off, shown from the filter settings it is prepared with.
    /// </summary>
    public interface IMultiSelectableSettingPO
    {
        void Prepare(IFilterSettings settings);
    }
}
