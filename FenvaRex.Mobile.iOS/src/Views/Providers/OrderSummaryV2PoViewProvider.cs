/*
 * Declares OrderSummaryV2PoViewProvider as an implementer of ICiTwoColumnsStackViewProvider with
 * no fields, methods or state of its own.
 */
using FenvaRex.Mobile.Core.ViewModels.Trading.TileReusables;
using FenvaRex.Mobile.iOS.Bindings.Api;
using FenvaRex.Mobile.iOS.Converters;
using FenvaRex.Mobile.iOS.Extensions.DataBinding;
using FenvaRex.Mobile.iOS.Extensions.NativeFrameExtensions;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.FontScaleObserverImplementations;
using FenvaRex.Mobile.iOS.Views.Providers.Interfaces;
using MvvmCross.Binding.BindingContext;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views.Providers
{
    public class OrderSummaryV2PoViewProvider : ICiTwoColumnsStackViewProvider
    {
    }
}
