namespace FenvaRex.Mobile.Core.Extensions.Models
{
    using Domain.Models.Interfaces;
    using Enums;
    using Localization;
    using Localization.Providers;

    public static class PositionExtensions
    {
    }
}
