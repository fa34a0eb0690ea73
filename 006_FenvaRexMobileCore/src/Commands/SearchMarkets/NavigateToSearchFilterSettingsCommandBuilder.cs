using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Common;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Utilities;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Providers.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.Commands.SearchMarkets
{
	/// <summary>
	/// The target view model must be both an IViewModelBase and an IMvxViewModel for TParameter and
	/// TResult. Both of those must be reference types.
	/// </summary>
	public class NavigateToSearchFilterSettingsCommandBuilder<TNavigatingToViewModel, TParameter, TResult> :
		NavigateToViewModelCommandBuilder<TNavigatingToViewModel, TParameter, TResult>,
		INavigateToSearchFilterSettingsCommandBuilder<TNavigatingToViewModel, TParameter, TResult>,
		INavigateToSearchFilterSettingsCommandBuilder
		where TNavigatingToViewModel : IViewModelBase, IMvxViewModel<TParameter, TResult>
		where TParameter : class where TResult : class
	{
	}
}
