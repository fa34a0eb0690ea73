namespace FenvaRex.Mobile.Core.Extensions.Models
{

    public static class PositionExtensions
    {
    }
}
