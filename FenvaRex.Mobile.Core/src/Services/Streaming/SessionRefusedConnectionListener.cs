using System;
using Dralelia.DotNetStandard.Client;
using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using SOLRIRO.FenvaRex.Services.Dralelia;

namespace FenvaRex.Mobile.Core.Services.Streaming
{
	/// <summary>
	/// The streaming client's own listener (behind its reconnecting one): a session the stream refuses (its
	/// user/session check failed) was ended by the server, so the user is logged out with that mode.
	/// </summary>
	public class SessionRefusedConnectionListener : DebugConnectionListener, IConnectionListener
	{
		private readonly Lazy<ILogOutAction> _logOutAction;

		public SessionRefusedConnectionListener(Lazy<ILogOutAction> logOutAction)
		{
			_logOutAction = logOutAction;
		}

		void IConnectionListener.OnFailure(PushServerException e)
		{
			OnFailure(e);
			if (e.GetErrorCode() == (int)DraleliaSessionErrorCodes.UserPasswordCheckFailed)
				// Off the client's callback, which holds the reconnecting listener's lock that the log-out's close takes.
				Task.Run(() => _logOutAction.Value.ExecuteGuarded(LogOutMode.ServerSideLogout));
		}
	}
}
