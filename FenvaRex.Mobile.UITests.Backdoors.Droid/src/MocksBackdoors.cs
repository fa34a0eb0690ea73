/*
 * Switches API mocks for UI tests and exposes the shared backdoors log. EnableMocksForUITests
 * passes its flag to SetMocksEnabled, which first requires the config's AutomationEnabled flag and
 * then forwards the flag to the mock service.
 */
using System;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.UITests.Backdoors.Common;
using FenvaRex.Mobile.UITests.Backdoors.Common.Interfaces;
using FenvaRex.Mobile.UITests.Backdoors.Common.Models;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using static FenvaRex.Mobile.BackdoorsLog.BackdoorsLogTarget;

namespace FenvaRex.Mobile.UITests.Backdoors.Droid
{
    public class MocksBackdoors : BackdoorsBase, IMocksBackdoors
    {
        public string EnableMocksForUITests(bool enable) => ResultHandler.Invoke(() => SetMocksEnabled(enable));

        public override string GetLog() => ResultHandler.Invoke(() =>
        {
            // Each call appends the current BackdoorsLogTarget output to the base log, so repeated
            // calls return earlier output again.
            _log.AppendLine(GetLogs());

            return _log.ToString();
        });

        internal static string SetMocksEnabled(bool enabled)
        {
            var configService = MvvmCross.Mvx.IoCProvider.Resolve<IConfigService>();
            // The check comes first, so with automation off the exception is raised and the mock
            // service is left unchanged.
            if (!configService.AutomationEnabled)
            {
                throw new Exception("AutomationEnabled flag is set to false. You need to enable it for ui tests.");
            }

            var mockApiAndLsService = MvvmCross.Mvx.IoCProvider.Resolve<IMockApiAndLsService>();
            mockApiAndLsService.SetUITestInitialized(enabled);

            if (!enabled)
            {
                return "Mocks not enabled";
            }

            return "Mocks enabled";
        }
    }
}
