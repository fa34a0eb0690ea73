/*
 * Builds the country list for the login picker from the brand's countries for the current region,
 * wrapping each in a CountryInfoPO and marking one entry as selected. With no earlier choice (null
 * parameter), it selects the country whose code matches the device's two-letter region, or the
 * first country when none matches. Otherwise it reselects the entry with the passed country's
 * code. A null or empty source yields an empty list. All work is synchronous, and the result is
 * returned as a completed task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Login;
using FenvaRex.Mobile.Core.PresentationObjects.Login.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using Mapster;

namespace FenvaRex.Mobile.Core.Actions.Login;

public class PrepareCountriesAction : GuardedResultAction<ICountryInfoPO, IEnumerable<ICountryInfoPO>>,
    IPrepareCountriesAction
{
    private IBrandInfoProvider _brandInfoProvider;
    private IDeviceInfoService _deviceInfoService;

    public PrepareCountriesAction(IBrandInfoProvider brandInfoProvider, IDeviceInfoService deviceInfoService)
    {
        _brandInfoProvider = brandInfoProvider;
        _deviceInfoService = deviceInfoService;
    }

    protected override Task<IEnumerable<ICountryInfoPO>> Execute(
        ICountryInfoPO parameter,
        CancellationToken cancellationToken = default)
    {
        var countries = _brandInfoProvider.GetCountriesInfoForCurrentRegion();

        if (countries == null || !countries.Any())
        {
            return Task.FromResult((IEnumerable<ICountryInfoPO>) new List<ICountryInfoPO>());
        }

        // The list is built once so that the IsSelected flag set below stays on the objects that
        // are returned; re-enumerating the lazy Select would create fresh, unselected objects.
        var countriesList = countries
            .Select(x => new CountryInfoPO(
                x.Code,
                x.Name,
                x.DialingCode,
                x.MinPhoneNumberLength,
                x.MaxPhoneNumberLength))
            .ToList();

        if (countriesList == null || !countriesList.Any())
        {
            return Task.FromResult((IEnumerable<ICountryInfoPO>) new List<ICountryInfoPO>());
        }

        if (parameter == null)
        {
            var deviceRegionISO = _deviceInfoService.TwoLetterISODeviceRegion;
            // This match ignores case, so a device region of "de" selects a country coded "DE".
            var countryInfo = countriesList.FirstOrDefault(x => x.Code
                .Equals(deviceRegionISO, StringComparison.InvariantCultureIgnoreCase));

            if (countryInfo != null)
            {
                countryInfo.IsSelected = true;
            }
            else
            {
                // When the device region is not in the list, the first country becomes the
                // default.
                countriesList.First()
                    .IsSelected = true;
            }
        }
        else
        {
            // This comparison is exact and case-sensitive. First throws InvalidOperationException
            // if no entry has the parameter's code.
            countriesList.First(x => x.Code == parameter.Code).IsSelected = true;
        }

        return Task.FromResult((IEnumerable<ICountryInfoPO>) countriesList);
    }
}
