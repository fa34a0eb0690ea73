using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.Common.Menu
{
	/// <summary>
	/// TParameter must be a reference type, and TViewModel must be an IViewModelBase that takes
	/// that parameter type.
	/// </summary>
	public class NavigationMenuItemWithDynamicParameter<TViewModel, TParameter> : NavigationMenuItem<TViewModel>
		where TViewModel : IViewModelBase<TParameter> where TParameter : class
	{
	}
}
