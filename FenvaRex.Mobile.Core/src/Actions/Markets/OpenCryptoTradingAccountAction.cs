using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Utilities;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Providers.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
	/// <summary>
	/// Link opening comes from OpenWebLinkActionBase. This type exposes it as
	/// IOpenCryptoTradingAccountAction.
	/// </summary>
	public partial class OpenCryptoTradingAccountAction : OpenWebLinkActionBase, IOpenCryptoTradingAccountAction
	{
	}
}
