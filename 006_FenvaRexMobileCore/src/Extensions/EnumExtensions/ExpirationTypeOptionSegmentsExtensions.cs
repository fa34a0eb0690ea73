namespace FenvaRex.Mobile.Core.Extensions.EnumExtensions
{
    using Enums;
    using Localization.Interfaces;
    using Localization.Providers;
    using System.Runtime.CompilerServices;

    public static class ExpirationTypeOptionSegmentsExtensions
    {
    }
}
