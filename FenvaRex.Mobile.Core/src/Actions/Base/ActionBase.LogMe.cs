using NLog;

namespace FenvaRex.Mobile.Core.Actions.Base
{
	public abstract partial class ActionBase
	{
		private ILogger _logMe;

		/// <summary>
		/// The logger the action writes to; an action that hands its work to child actions passes its
		/// own down, so their lines read as the caller's. Until set, the action's own class logger.
		/// </summary>
		public ILogger LogMe
		{
			get => _logMe ??= LogManager.GetLogger(GetType().FullName);
			set => _logMe = value;
		}
	}
}
