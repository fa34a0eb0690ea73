using System;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.IoC;
using MvvmCross.Views;

namespace FenvaRex.Host
{
    /// <summary>
    /// The console's presentation info (a head's PresentationInfoService): its root views carry the console's root attribute.
    /// </summary>
    public class HostPresentationInfoService : PresentationInfoService
    {
        public HostPresentationInfoService(IMvxIoCProvider iocProvider) : base(iocProvider, new[] { typeof(ConsoleRootPresentationAttribute) })
        {
        }
    }

    /// <summary>
    /// Marks a console view that the console presents as a root screen.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ConsoleRootPresentationAttribute : Attribute
    {
    }

    /// <summary>
    /// The console's views: the shell and the log-in (the iOS head's root LoginViewController) are drawn by root views, every other screen by the console view.
    /// </summary>
    public class HostViewsContainer : IMvxViewsContainer
    {
        public Type GetViewType(Type viewModelType) =>
            viewModelType == typeof(ShellViewModel) ? typeof(ShellConsoleView) : viewModelType == typeof(FenvaRex.Mobile.Core.ViewModels.LogIn.InitialLoginViewModel) ? typeof(LogInConsoleView) : typeof(ConsoleView);

        [ConsoleRootPresentation]
        private sealed class ShellConsoleView
        {
        }

        [ConsoleRootPresentation]
        private sealed class LogInConsoleView
        {
        }
    }
}
