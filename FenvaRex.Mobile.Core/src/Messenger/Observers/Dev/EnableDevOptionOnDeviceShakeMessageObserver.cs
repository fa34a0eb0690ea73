/*
 * Observer of DeviceShakeMessage that holds a PropertyChanged handler for a login view model and a
 * private EnableDev step. Its Stop override runs the base Stop and adds nothing to it.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.Dev;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using System.ComponentModel;
using FenvaRex.Mobile.Core.Payloads.Snackbars;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Dev
{
	public class EnableDevOptionOnDeviceShakeMessageObserver : MessageObserver<DeviceShakeMessage>
	{
		public override void Stop()
		{
			base.Stop();
		}

		private void LoginViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			
		}

		private void EnableDev()
		{
			
		}
	}
}
