/*
 * Launch screen controller for LaunchViewModel. It is shown as the root view without a navigation
 * controller and animates in over 0.5 seconds on an ease-in curve. The constructor takes
 * IConfigService from the MvvmCross IoC container, and the controller keeps several labels and a
 * launch button as fields for its layout.
 */
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Extensions;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Cirrious.FluentLayouts.Touch;
using Foundation;
using Microsoft.Practices.ServiceLocation;
using MvvmCross;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using System;

namespace FenvaRex.Mobile.iOS.ViewControllers.Login
{
	/// <summary>
	/// Register exposes the class to the Objective-C runtime under this name.
	/// </summary>
	[Register("LaunchViewController")]
	[MvxRootPresentation(WrapInNavigationController = false, AnimationDuration = 0.5f,
		AnimationOptions = UIKit.UIViewAnimationOptions.CurveEaseIn)]
	public class LaunchViewController : ViewControllerBase<LaunchViewModel>
	{
		private readonly IConfigService _configService;

		private CiLabel _infoLabel;

		private CiLabel _mocksStatusLabel;

		private CiLabel _mockServerAddressLabel;

		private CiLabel _mockServerStatusLabel;

		private CiButton _launchButton;

		public LaunchViewController()
		{
			// Because the service is resolved here, IConfigService must be registered in the
			// container before the presenter creates this controller.
			_configService = Mvx.IoCProvider.Resolve<IConfigService>();
		}

		public override void ViewDidDisappear(bool animated)
		{
		}

		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
		}
		

		protected override void CreateLayout()
		{
		}

		private void LaunchButtonOnTouchUpInside(object sender, EventArgs e)
		{
		}
	}
}
