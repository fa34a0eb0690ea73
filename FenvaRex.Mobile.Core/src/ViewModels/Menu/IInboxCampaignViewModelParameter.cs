#region

using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;

#endregion

namespace FenvaRex.Mobile.Core.ViewModels.Menu
{
	/// <summary>
	/// Carries both the chosen campaign and the whole list, so the receiving screen can show one
	/// message while still knowing its neighbours.
	/// </summary>
	public interface IInboxCampaignViewModelParameter
	{
		/// <summary>
		///     Gets the selected inbox campaign.
		/// </summary>
		/// <value>The selected inbox campaign.</value>
		IInboxCampaignPO SelectedInboxCampaign { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets the inbox campaigns.
		/// </summary>
		/// <value>The inbox campaigns.</value>
		IList<IInboxCampaignPO> InboxCampaigns { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	}
}
