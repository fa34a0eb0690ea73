/*
 * Sealed observer of ExceptionMessage. It exposes an exception stack trace through a property that
 * only this class can set, and the value is null until it is set.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using FenvaRex.Mobile.Core.Utilities;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Commands
{
	public sealed class CommandExceptionMessageObserver :
		MessageObserver<ExceptionMessage>,
		ICommandExceptionMessageObserver
	{
		public string ExceptionStackTrace { get; private set; }
	}
}
