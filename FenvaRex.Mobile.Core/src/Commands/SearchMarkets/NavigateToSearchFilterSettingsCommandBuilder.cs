/*
 * Builds an MvvmCross command that navigates to a filter settings view model and takes back its
 * result. An initialize action can be attached fluently, and CreateCommand then sets the base
 * class's payload and return-value providers and builds the command. Both providers are lambdas,
 * so the current settings and the attached action are read only when a provider is invoked. The
 * action can therefore be attached after CreateCommand, as long as that happens before the payload
 * is asked for.
 */
using System;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using MvvmCross.Commands;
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
	public class NavigateToSearchFilterSettingsCommandBuilder<TNavigatingToViewModel, TParameter, TResult> :
		NavigateToViewModelCommandBuilder<TNavigatingToViewModel, TParameter, TResult>,
		INavigateToSearchFilterSettingsCommandBuilder<TNavigatingToViewModel, TParameter, TResult>,
		INavigateToSearchFilterSettingsCommandBuilder
		where TNavigatingToViewModel : IViewModelBase, IMvxViewModel<TParameter, TResult>
		where TParameter : class where TResult : class
	{
		/// <summary>
		/// Stays null until AttachInitializeSearchFilterSettingsAction is called, and the payload
		/// lambda skips it through the null-conditional call.
		/// </summary>
		private IInitializeSearchFilterSettingsAction _initializeSearchFilterSettingsAction;

		public NavigateToSearchFilterSettingsCommandBuilder(IExtendedMvxNavigationService navigationService) : base(navigationService)
		{
		}

		/// <summary>
		/// Returns this builder so the attach call can chain straight into CreateCommand.
		/// </summary>
		public INavigateToSearchFilterSettingsCommandBuilder<TNavigatingToViewModel, TParameter, TResult> AttachInitializeSearchFilterSettingsAction(IInitializeSearchFilterSettingsAction initializeSearchFilterSettingsAction)
		{
			_initializeSearchFilterSettingsAction = initializeSearchFilterSettingsAction;
			return this;
		}

		/// <summary>
		/// The filter screen opens with the current settings' configuration (the saved ones when
		/// none are loaded yet) and the settings it hands back replace them; a screen left without
		/// a result changes nothing.
		/// </summary>
		public IMvxCommand CreateCommand(Func<IFilterSettings> getSettings, Action<IFilterSettings> onSettingsChosen)
		{
			// If getSettings returns null and no action is attached, the whole chain yields null
			// and the payload is null. If getSettings returns settings, Run is never called.
			PayloadProvider = () => (TParameter)(getSettings() ?? _initializeSearchFilterSettingsAction?.Run())?.GetCurrentConfig();
			ReturnValueProvider = result =>
			{
				// A result of any type other than IFilterSettings is dropped without calling
				// onSettingsChosen, just like a null result.
				if (result is IFilterSettings settings)
				{
					onSettingsChosen(settings);
				}
			};
			return BuildCommand();
		}
	}
}
