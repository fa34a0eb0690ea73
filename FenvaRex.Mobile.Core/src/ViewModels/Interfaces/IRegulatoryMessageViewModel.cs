using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
	/// <summary>
	/// The screen that shows the regulatory messages due and completes its caller's source.
	/// </summary>
	public interface IRegulatoryMessageViewModel : IViewModelBase
	{
	}
}
