/*
 * Forwards a received push data map to Marketing Cloud in two ready stages. Once the SDK is ready,
 * a SfmcHandleMessage carrying the same dictionary is handed to sdk.Mp. When a push module is
 * reported ready, it is cast to MarketingCloudSdk so its PushMessageManager can handle the data.
 */
using System.Collections.Generic;
using Salesforce.MarketingCloud.Android.Messages.SFMCSDK.Modules;
using Salesforce.MarketingCloud.Android.SFMCSDK;
using Salesforce.MarketingCloud.Android.SFMCSDK.Push;

namespace FenvaRex.Mobile.Droid.Salesforce
{
    public class SfmcRequestHandleMessage : Java.Lang.Object, ISFMCSdkReadyListener
    {
        private readonly IDictionary<string, string> _remoteMessageData;

        public SfmcRequestHandleMessage(IDictionary<string, string> remoteMessageData)
        {
            _remoteMessageData = remoteMessageData;
        }

        public void Ready(SFMCSdk sdk)
        {
            sdk.Mp(new SfmcHandleMessage(_remoteMessageData));
        }
    }

    class SfmcHandleMessage : Java.Lang.Object, IPushModuleReadyListener, IModuleReadyListener
    {
        private readonly IDictionary<string, string> _remoteMessageData;

        internal SfmcHandleMessage(IDictionary<string, string> remoteMessageData)
        {
            _remoteMessageData = remoteMessageData;
        }

        public void Ready(PushModuleInterface module)
        {
            ((global::Salesforce.MarketingCloud.Android.MarketingCloudSdk)module).PushMessageManager.HandleMessage(_remoteMessageData);
        }

        /// <summary>
        /// Module callbacks arrive as the general interface; only push modules are passed on, and
        /// any other module is ignored.
        /// </summary>
        public void Ready(IModuleInterface module)
        {
            if (module is PushModuleInterface push)
            {
                Ready(push);
            }
        }
    }
}
