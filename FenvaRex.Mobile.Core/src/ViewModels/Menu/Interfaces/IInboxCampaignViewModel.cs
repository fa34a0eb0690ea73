/*
 * Declares a result-returning view model that takes campaigns with a selected one and yields an
 * inbox campaign presentation object.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces
{
	public interface IInboxCampaignViewModel : IResultViewModelBase<IInboxCampaignViewModelParameter, IInboxCampaignPO>
	{
		IInboxCampaignPO SelectedInboxCampaignPO { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	}
}
