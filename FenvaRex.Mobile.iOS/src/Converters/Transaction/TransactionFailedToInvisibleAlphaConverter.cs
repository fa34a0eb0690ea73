/*
 * Declares an MvvmCross converter typed from a bool to an nfloat alpha, with a parameterless
 * constructor.
 */
using System;
using System.Runtime.CompilerServices;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.iOS.Converters.Transaction {
    public class TransactionFailedToInvisibleAlphaConverter : MvxValueConverter<bool, nfloat> {
        # region Constructors

        public TransactionFailedToInvisibleAlphaConverter() { }

        #endregion
    }
}
