/*
 * Declares AccountTypeCiStackViewProvider as an implementer of ICiStackViewProvider with no
 * fields, methods or state of its own.
 */
using FenvaRex.Mobile.Core.Extensions.ViewModels.Lifetime;
using FenvaRex.Mobile.Core.ViewModels.Trading.Tiles;
using FenvaRex.Mobile.iOS.Bindings.Api;
using FenvaRex.Mobile.iOS.Extensions.DataBinding;
using FenvaRex.Mobile.iOS.Extensions.NativeFrameExtensions;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.FontScaleObserverImplementations;
using FenvaRex.Mobile.iOS.Views.Providers.Interfaces;
using MvvmCross.Binding.BindingContext;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views.Providers
{
    public class AccountTypeCiStackViewProvider : ICiStackViewProvider
    {
    }
}
