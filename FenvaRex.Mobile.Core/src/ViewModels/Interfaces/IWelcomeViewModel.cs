/*
 * Declares the welcome screen contract: a list of slide presentation objects for the view to show,
 * and an async command that leads to login.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Welcome.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
	public interface IWelcomeViewModel : IViewModelBase
	{
		IList<IWelcomeSlidePO> Slides { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		IMvxAsyncCommand NavigateToLoginViewModelCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	}
}
