/*
 * Overrides stored key-value items from a test: a JSON object of string pairs is deserialized, and
 * each pair is saved through the IInterestingItemsOverrideHandler resolved from MvvmCross.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.UITests.Backdoors.Common;
using FenvaRex.Mobile.UITests.Backdoors.Common.Interfaces;
using FenvaRex.Mobile.UITests.Backdoors.Common.Models;
using MvvmCross;
using Newtonsoft.Json;

namespace FenvaRex.Mobile.UITests.Backdoors.Droid
{
    public class KvpBackdoors : BackdoorsBase, IKvpBackdoors
    {
        public string SetKvps(string kvpsDict) => ResultHandler.Invoke(() =>
        {
            var interestingItemsOverrideHandler = Mvx.IoCProvider.Resolve<IInterestingItemsOverrideHandler>();

            var kvps = JsonConvert.DeserializeObject<IDictionary<string, string>>(kvpsDict);
            // For example, {"a":"1","b":"2"} leads to SaveOverride("a", "1") and SaveOverride("b",
            // "2").
            foreach (KeyValuePair<string, string> kvp in kvps)
            {
                interestingItemsOverrideHandler.SaveOverride(kvp.Key, kvp.Value);
            }

            return "Kvps overriden";
        });
    }
}
