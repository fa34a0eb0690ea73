/*
 * Declares an MvvmCross value converter typed to map a bool to an nfloat, with a public
 * parameterless constructor.
 */
using System;
using System.Runtime.CompilerServices;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.iOS.Converters {
    public class EnabledBoolToSemiTransparentConverter : MvxValueConverter<bool, nfloat> {
        # region Constructors

        public EnabledBoolToSemiTransparentConverter() { }

        #endregion
    }
}
