/*
 * Declares an MvvmCross converter typed from Origin to an nfloat opacity value.
 */
using System;
using UIKit;
using MvvmCross.Converters;
using FenvaRex.Domain.ChangesNotifications;

namespace FenvaRex.Mobile.iOS.Converters
{
    public class OriginToOpacityConverter : MvxValueConverter<Origin, nfloat>
    {
        public OriginToOpacityConverter() { }
    }
}
