/*
 * Returns license information as a list of LicenseInfoPO objects, synchronously and with no
 * arguments.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.App;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface ILicensesInfoService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IList<LicenseInfoPO> GetLicenses();
    }
}
