/*
 * Turns a push message's string map into a PushPayload. The map is copied, serialized to JSON and
 * read back as an FcmJsonPayload. The nested payload is then parsed or rebuilt from top-level
 * fields, and a link is taken from the raw map. Any failure is logged, reported to Sentry with the
 * JSON and the map as attachments, and gives null.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using FenvaRex.Mobile.Droid.Services.PushNotifications.Payloads;
using Newtonsoft.Json;
using Sentry;

namespace FenvaRex.Mobile.Droid.Extensions.PushNotifications;

public static class BundleExtensions
{
    public static PushPayload DeserializePushPayload(this IDictionary<string, string> data)
    {
        // Starts empty so the failure report has a value even when serialization never ran.
        var pushJson = string.Empty;
        
        try
        {
            var concurrentDictionary = new Dictionary<string, string>();

            foreach (var element in data)
            {
                concurrentDictionary.Add(element.Key, element.Value);
            }

            // Round-tripping through JSON lets the flat string map fill the typed FcmJsonPayload
            // fields.
            pushJson = JsonConvert.SerializeObject(concurrentDictionary);

            var fcmJsonPayload = JsonConvert.DeserializeObject<FcmJsonPayload>(pushJson);

            var apsPayload = GetDeserializedApsPayload(fcmJsonPayload, pushJson);

            return new PushPayload
            {
                Payload = apsPayload,
                MarketId = fcmJsonPayload.MarketId,
                OrderId = fcmJsonPayload.OrderId,
                RawPayload = pushJson,
                Url = ExtractLink(data)
            };
        }
        catch(Exception ex)
        {
            AnotarLogger.DebugException(
                "Method: 'PushPayload DeserializePushPayload(IDictionary<String, String>)'. Line: ~44. " +
                "Push payload format deserialization has failed. Is it because of Localytics?", ex);

            // Each entry prints as its key and value, one entry per line, for the attachment.
            var dictionaryStrigified = string.Join(Environment.NewLine, data);
            
            SentrySdk.CaptureException(ex, scope =>
            { 
                scope.AddAttachment(Encoding.UTF8.GetBytes(pushJson), DiagnosticProperties.Attachments.Notifications.JsonPayload);
                scope.AddAttachment(Encoding.UTF8.GetBytes(dictionaryStrigified),
                    DiagnosticProperties.Attachments.Notifications.DictionaryStringified);
            });
            
            // Callers get null rather than an exception for any payload that cannot be read.
            return null;
        }
    }

    /// <summary>
    /// When PayloadString is null or empty, the payload is rebuilt from the top-level Alert,
    /// Category and Sound. Otherwise every backslash is removed before parsing, so
    /// {\"alert\":\"Hi\"} becomes {"alert":"Hi"}.
    /// </summary>
    private static ApsPayload GetDeserializedApsPayload(FcmJsonPayload fcmJsonPayload, string pushJson)
    {
        bool HasDeserializationFailed(string valueWhichShouldBeAvailable)
        {
            return string.IsNullOrEmpty(valueWhichShouldBeAvailable);
        }

        var deserializationFallback = HasDeserializationFailed(fcmJsonPayload.PayloadString);

        if (deserializationFallback)
        {
            return new ApsPayload
            {
                Alert = fcmJsonPayload.Alert,
                Category = fcmJsonPayload.Category,
                Sound = fcmJsonPayload.Sound
            };
        }

        return JsonConvert.DeserializeObject<ApsPayload>(
            fcmJsonPayload.PayloadString.Replace("\\", ""));
    }
    
    /// <summary>
    /// Prefers the "_od" value, then the "_x" value, and returns an empty string when neither key
    /// exists.
    /// </summary>
    private static string ExtractLink(IDictionary<string, string> rawDictionary)
    {
        if (rawDictionary.TryGetValue("_od", out var odValue))
        {
            return odValue;
        }

        if (rawDictionary.TryGetValue("_x", out var xValue))
        {
            return xValue;
        }

        return string.Empty;
    }

    private static NLog.Logger AnotarLogger = NLog.LogManager.GetLogger("FenvaRex.Mobile.Droid.Extensions.PushNotifications.BundleExtensions");
}
