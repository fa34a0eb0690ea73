/*
 * Static extension holder for image resource names; it holds only an underscore constant.
 */
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.iOS.Extensions.ImageResourceNameExtensions
{
    public static class ImageResourceNameExtensions
    {
        private const string Underscore = "_";
    }
}
