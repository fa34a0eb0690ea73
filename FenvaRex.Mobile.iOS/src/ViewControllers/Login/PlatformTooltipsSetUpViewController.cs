/*
 * Root-presented setup screen that pairs PlatformTooltipsSetUpViewModel with the shared
 * SetUpViewController base and adds only a parameterless constructor of its own.
 */
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.iOS.ViewControllers.Login.Abstractions;
using Cirrious.FluentLayouts.Touch;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.iOS.ViewControllers.Login
{
	[MvxRootPresentation(WrapInNavigationController = false)]
	public class PlatformTooltipsSetUpViewController : SetUpViewController<PlatformTooltipsSetUpViewModel>
	{
		public PlatformTooltipsSetUpViewController()
		{
		}
	}
}
