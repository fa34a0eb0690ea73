/*
 * Declares a guarded action whose parameter is a SetPreferenceParameter pairing a bool with a
 * preference value of type TPreferenceValue. Its constructor takes a messenger, a bool setting
 * action and the client preferences repository.
 */
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Preferences.Interfaces;
using FenvaRex.Mobile.Core.Actions.Preferences.Parameters;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Presentation.Common.Services.ConfigProvider.Interfaces;
using FenvaRex.Mobile.Presentation.Common.Services.ConfigProvider.Base;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Providers.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Preferences
{
	public class SavePreferenceAction<TPreferenceValue> :
		GuardedAction<SetPreferenceParameter<bool, TPreferenceValue>>
	{
		public SavePreferenceAction(IMvxMessenger messenger,
			ISetSettingAction<bool> setSetting,
			IClientPreferencesRepository clientPreferencesRepository)
		{
		}
	}
}
