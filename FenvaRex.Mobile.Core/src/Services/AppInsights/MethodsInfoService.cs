/*
 * Collects method timing entries in memory and hands them to the file insights service on request.
 * Track builds an entry for every call, optionally writes it to debug output, and stores it only
 * while tracking is enabled; the concurrent bag lets Track run from several threads at once.
 * WriteToFile passes the whole bag to the file service, and this class never removes entries, so
 * each call includes every entry tracked so far.
 */
using System;
using System.Collections.Concurrent;
using FenvaRex.Mobile.Core.Services.AppInsights.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;
using Xamarin.Essentials;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.AppInsights
{
    [SingleInstanceIoCRegistration(false), ModularMonolithMigrationWorkaround("Will be moved to dedicated project")]
    public class MethodsInfoService : IMethodsInfoService
    {
        private readonly ConcurrentBag<MethodEntry> _completedEntries;
        private readonly IFileInsightsService _fileInsightsService;
        private readonly string _deviceModel;
        private readonly string _devicePlatform;
        private readonly string _osVersion;
        private bool _shouldTrack;
        private bool _shouldWriteToConsole;

        public MethodsInfoService(IFileInsightsService fileInsightsService, IDeviceInfoService deviceInfoService)
        {
            _completedEntries = new ConcurrentBag<MethodEntry>();
            _fileInsightsService = fileInsightsService;
            _deviceModel = deviceInfoService.Model;
            _devicePlatform = deviceInfoService.Platform.ToString();
            _osVersion = deviceInfoService.OSVersion.ToString();
        }

        public bool ShouldWriteToConsole
        {
            // Write-only; it switches debug output on or off for entries tracked afterwards.
            set => _shouldWriteToConsole = value;
        }

        public bool IsTrackingEnabled
        {
            get => _shouldTrack;
            set => _shouldTrack = value;
        }

        public void Track(string senderUniqueName, string methodName, TimeSpan elapsed)
        {
            var methodEntry = new MethodEntry
            {
                SenderUniqueName = senderUniqueName,
                MethodName = methodName,
                Elapsed = elapsed
            };

            // Debug output does not depend on the tracking flag, so it still happens when the
            // entry is not stored.
            WriteEntryToDebug(methodEntry);

            if (_shouldTrack)
            {
                _completedEntries.Add(methodEntry);
            }
        }

        /// <summary>
        /// The bag itself is passed to the file service, not a copy of its entries.
        /// </summary>
        public System.Threading.Tasks.Task WriteToFile() => _fileInsightsService.WriteToFile(_completedEntries);

        private void WriteEntryToDebug(MethodEntry entry)
        {
            if (!_shouldWriteToConsole)
            {
                return;
            }

            // Only model, platform and OS version are set here; Version is left as it is.
            entry.DeviceModel = _deviceModel;
            entry.DevicePlatform = _devicePlatform;
            entry.OsVersion = _osVersion;

            // The string concatenation uses the entry's ToString for the text.
            System.Diagnostics.Debug.Write("BL" + entry);
        }
    }
}
