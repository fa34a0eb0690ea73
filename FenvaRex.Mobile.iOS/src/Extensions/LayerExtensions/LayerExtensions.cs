/*
 * Styles Core Animation layers: it sets a border, adds a shadow from explicit values or from a
 * scheme Shadow record, and removes a shadow. SetShadow chooses between adding and removing by
 * looking at the record's width. Both shadow-adding overloads default to full opacity, and removal
 * resets the offset, opacity and blur radius to zero.
 */
using System;
using FenvaRex.Mobile.Core.Schemes.Common;
using CoreAnimation;
using CoreGraphics;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions.LayerExtensions
{
    public static class LayerExtensions
    {
        /// <summary>
        /// Default opacity for both AddShadow overloads, so a shadow is fully opaque unless the
        /// caller passes another value.
        /// </summary>
        private const float DefaultShadowOpacity = 1f;

        public static void AddBorder(this CALayer layer, CGColor borderColor, float borderWith)
        {
            layer.BorderColor = borderColor;
            layer.BorderWidth = borderWith;
        }

        public static void AddShadow(this CALayer layer, CGColor shadowColor, CGSize offset, float blur, float opacity = DefaultShadowOpacity)
        {
            layer.ShadowColor = shadowColor;
            layer.ShadowOffset = offset;
            layer.ShadowOpacity = opacity;
            layer.ShadowRadius = blur;
        }

        public static void AddShadow(this CALayer layer, CGColor shadowColor, Shadow shadow, float opacity = DefaultShadowOpacity)
        {
            // Maps the record's Width and Height to the shadow offset and its Radius to the blur
            // radius.
            layer.AddShadow(shadowColor, new CGSize(shadow.Width, shadow.Height), shadow.Radius, opacity);
        }

        public static void RemoveShadow(this CALayer layer)
        {
            // The shadow colour comes from the current scheme's "NullColor" entry. If the scheme
            // returns no colour, the layer's shadow colour is set to null.
            var color = AppContext.Current.Scheme.Colors.GetColorAsUIColor("NullColor");
            layer.ShadowColor = color?.CGColor;
            layer.ShadowOffset = new CGSize(0, 0);
            layer.ShadowOpacity = 0f;
            layer.ShadowRadius = 0f;
        }

        public static void SetShadow(this CALayer layer, CGColor shadowColor, Shadow shadow)
        {
            // Only a positive width counts as a shadow. A width of 0 or less removes the shadow,
            // even when the height is nonzero.
            if (shadow.Width > 0)
            {
                layer.AddShadow(shadowColor, shadow);
            }
            else
            {
                layer.RemoveShadow();
            }
        }
    }
}
