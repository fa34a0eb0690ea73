using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.AppSettings
{
    /// <summary>
    /// The corporate due diligence form, opened from the settings while it is not submitted.
    /// </summary>
    [Title("CorporateDueDiligence")]
    public class CorporateDueDiligenceViewModel : ViewModelBase
    {
    }
}
