/*
 * Serializes tracked method timing entries as JSON into a file under the app cache directory. The
 * constructor captures device model, platform, OS version and version string once, and
 * WriteMethodInfo stamps them onto each entry before serializing it. Each write first deletes any
 * existing file, then holds a one-slot semaphore while it writes every entry, so two writers never
 * write at the same time. WriteToFile is the interface entry point and only delegates to
 * WriteMethodInfo.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Services.AppInsights.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;
using Newtonsoft.Json;
using Xamarin.Essentials;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Services.AppInsights
{
    [SingleInstanceIoCRegistration(false), ModularMonolithMigrationWorkaround("Will be moved to dedicated project")]
    public class FileInsightsService : IFileInsightsService
    {
        private const string InsightsDirectory = "Insights";
        private const string InsightsFileName = "AppInsights.txt";

        private readonly string _rootPath;
        private readonly SemaphoreSlim _semaphore;
        private readonly string _deviceModel;
        private readonly string _devicePlatform;
        private readonly string _osVersion;
        private readonly string _versionString;

        public FileInsightsService(IDeviceInfoService deviceInfoService, IFileSystemInfo fileSystemInfo)
        {
            _rootPath = $"{fileSystemInfo.CacheDirectory}/{InsightsDirectory}";
            _semaphore = new SemaphoreSlim(1, 1);
            _deviceModel = deviceInfoService.Model;
            _devicePlatform = deviceInfoService.Platform.ToString();
            _osVersion = deviceInfoService.OSVersion.ToString();
            _versionString = deviceInfoService.VersionString;
        }

        /// <summary>
        /// The interface's name for WriteMethodInfo.
        /// </summary>
        public Task WriteToFile(IEnumerable<MethodEntry> completedEntries) => WriteMethodInfo(completedEntries);

        public async Task WriteMethodInfo(IEnumerable<MethodEntry> completedEntries)
        {
            // The path is read before deletion; DeleteLocalFileIfExists computes the same path on
            // its own.
            var filePath = CurrentFilePath;

            DeleteLocalFileIfExists();

            await _semaphore.WaitAsync();

            try
            {
                foreach (var entry in completedEntries)
                {
                    // The entries are changed in place, so the caller's objects keep these device
                    // fields after the write.
                    entry.DeviceModel = _deviceModel;
                    entry.DevicePlatform = _devicePlatform;
                    entry.Version = _versionString;
                    entry.OsVersion = _osVersion;

                    var json = JsonConvert.SerializeObject(entry);
                    // Every entry gets its own helper call with the same path.
                    await FileHelper.WriteAllTextAsync(filePath, json);
                }
            }
            finally
            {
                // Released in finally so a serialization or I/O failure does not leave the
                // semaphore held and block every later write.
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Recomputed on each read from the fixed root path and file name.
        /// </summary>
        public string CurrentFilePath => _rootPath + "/" + InsightsFileName;

        private void DeleteLocalFileIfExists()
        {
            // Any exception thrown by the existence check or the delete is caught and ignored, and
            // the caller goes on to write.
            try
            {
                var localFile = CurrentFilePath;

                // If the file exists, delete it
                if (System.IO.File.Exists(localFile))
                {
                    System.IO.File.Delete(localFile);
                }
            }
            catch (Exception e)
            {
            }
        }
    }
}
