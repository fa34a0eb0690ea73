/*
 * Reports an exception to App Center Crashes together with a push payload, sent as string
 * properties. The properties are the dictionary's text form, the raw JSON string, and one property
 * per dictionary entry.
 */
using System;
using System.Collections.Generic;
using Foundation;
using FenvaRex.Mobile.Libs.Miscellaneous;
using Microsoft.AppCenter.Crashes;
using NLog;

namespace FenvaRex.Mobile.iOS.Extensions.PushNotifications
{
    public static class NSDictionaryExtensions
    {
        private static Logger AnotarLogger = AppCenterInitializer.GetAnotarLogger(nameof(NSDictionaryExtensions));

        private static void LogErrorWithAttachmentsToAppCenter(Exception exception, NSDictionary userInfo, string stringJson) 
        {
            // Nothing is sent without an exception. A null userInfo still allows a report, with
            // only the two fixed properties.
            if (exception == null)
                return;

            var properties = new Dictionary<string, string>
            {
                { "NSDictionary reason", userInfo?.ToString() },
                { "raw string", stringJson }
            };

            // Entries are written through the indexer. A payload key equal to one of the two fixed
            // names therefore overwrites that property instead of throwing.
            if (userInfo != null)
                foreach (var keyValue in userInfo)
                    properties[keyValue.Key.ToString()] = keyValue.Value?.ToString();

            Crashes.TrackError(exception, properties);
        }
    }
}
