using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Charts
{
    /// <summary>
    /// The chart settings (indicators, volatility), opened from the settings' chart section.
    /// </summary>
    [Title("ChartsSettings")]
    public class ChartsSettingsViewModel : ViewModelBase
    {
    }
}
