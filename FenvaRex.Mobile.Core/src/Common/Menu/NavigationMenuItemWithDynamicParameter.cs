/*
 * Menu item that navigates to TViewModel with a parameter built on demand. Navigate calls the
 * stored provider each time and passes its result, with InvocationOrigin.Cell, to the navigation
 * service extension. The icon path and bold flag go to the NavigationMenuItem base unchanged.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions;
using MvvmCross.Navigation;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.Common.Menu
{
	public class NavigationMenuItemWithDynamicParameter<TViewModel, TParameter> : NavigationMenuItem<TViewModel>
		where TViewModel : IViewModelBase<TParameter> where TParameter : class
	{
		private readonly Func<TParameter> _parameterProvider;

		/// <summary>
		/// The parameter is asked from <paramref name="parameterProvider"/> at each tap, so it can
		/// change between navigations.
		/// </summary>
		public NavigationMenuItemWithDynamicParameter(
			IMvxNavigationService navigationService,
			Func<TParameter> parameterProvider,
			string mainIconPath = "",
			bool isBold = false)
			: base(navigationService, mainIconPath, isBold)
		{
			// A null provider is rejected here with ArgumentNullException, so Navigate can call
			// the delegate without a null check.
			_parameterProvider = parameterProvider ?? throw new ArgumentNullException(nameof(parameterProvider));
		}

		protected override async Task Navigate()
		{
			await NavigationService.Navigate<TViewModel, TParameter>(_parameterProvider(), InvocationOrigin.Cell);
		}
	}
}
