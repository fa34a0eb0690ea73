/*
 * Produces a UIImage for a requested Size. The result depends on the main screen's scale, and Size
 * simply forwards to ResizeImage.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using FenvaRex.Domain;
using CoreGraphics;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions
{
    public static class UIImageExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UIImage ResizeImage(this UIImage image, Size size)
        {
            // On a screen with scale above 1, the result is rebuilt from the source CGImage at its
            // current scale and orientation. Only at scale 1 or below is the image redrawn at the
            // requested size.
            if (UIScreen.MainScreen.Scale > 1)
            {
                return UIImage.FromImage(image.CGImage, image.CurrentScale, image.Orientation);
            }
            else
            {
                UIGraphicsImageRendererFormat format = UIGraphicsImageRendererFormat.PreferredFormat;
                // For example, a 40×30 size gives a 40×30 renderer canvas, and the image is drawn
                // stretched to fill that rectangle.
                UIGraphicsImageRenderer renderer = new UIGraphicsImageRenderer(new CGSize(size.Width, size.Height), format);
                return renderer.CreateImage((UIGraphicsImageRendererContext context) =>
                {
                    image.Draw(new CGRect(0, 0, size.Width, size.Height));
                });
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UIImage Size(this UIImage image, Size size)
        {
            image = ResizeImage(image, new Size(size.Width, size.Height));
            return image;
        }
    }
}
