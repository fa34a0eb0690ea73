/*
 * A label that joins MvvmCross binding only to react when its context changes. Setting either
 * BindingContext or DataContext calls Bind. Bind reads the IOS_SIMULATOR_FENVAREX_BACKDOOR process
 * environment variable and runs a backdoor command with its text only when both a command service
 * and that variable are present.
 */
namespace FenvaRex.Mobile.iOS.Controls
{
    using FenvaRex.Mobile.Core.Backdoors;
    using FenvaRex.Mobile.Shared.Infrastructure.UITestBackdoor;
    using Foundation;
    using MvvmCross.Base;
    using MvvmCross.Binding.Attributes;
    using MvvmCross.Binding.BindingContext;
    using MvvmCross.Platforms.Ios.Binding.Views;

    [Register(nameof(UiTestBackdoorControl))]
    public class UiTestBackdoorControl : UIKit.UILabel, IMvxBindable, IMvxBindingContextOwner, IMvxDataConsumer
    {
        private IMvxBindingContext _bindingContext;

        public UiTestBackdoorControl()
        {
        }

        public IMvxBindingContext BindingContext
        {
            get => _bindingContext;
            set
            {
                _bindingContext = value;
                Bind();
            }
        }

        [MvxSetToNullAfterBinding]
        public object DataContext
        {
            get => BindingContext?.DataContext;
            // With no binding context the value is dropped, but Bind still runs.
            set
            {
                if (BindingContext != null)
                {
                    BindingContext.DataContext = value;
                }

                Bind();
            }
        }

        private void Bind()
        {
            IBackdoorCommandService backdoorService = null;
            var backdoorParam = NSProcessInfo.ProcessInfo.Environment.ValueForKey(new NSString("IOS_SIMULATOR_FENVAREX_BACKDOOR"));
            // Both the service and the variable must be non-null. The service is disposed right
            // after a single Run.
            if(backdoorService != null && backdoorParam != null)
            {
                backdoorService.Run(backdoorParam.ToString());
                backdoorService.Dispose();
            }
        }
    }
}
