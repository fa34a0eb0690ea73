/*
 * Passes the base presentation info service the IoC provider and the two Android presentation
 * attribute types, for root activities and tabs.
 */
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Core.Services;
using SOLRIRO.FenvaRex.Common;
using MvvmCross.IoC;

namespace FenvaRex.Mobile.Droid.Services;

[SingleInstanceIoCRegistration]
public class DroidPresentationInfoService : PresentationInfoService
{
    public DroidPresentationInfoService(IMvxIoCProvider iocProvider) : base(
        iocProvider,
        new[]
        {
            typeof(CiRootActivityPresentationAttribute),
            typeof(CiTabPresentationAttribute),
        })
    {
    }
}
