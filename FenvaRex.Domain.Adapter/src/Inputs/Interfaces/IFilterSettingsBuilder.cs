/*
 * Declares the one step that turns a filter settings configuration into an IFilterSettings value.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Linq;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Inputs.Interfaces
{
    public interface IFilterSettingsBuilder
    {
        IFilterSettings Build(IFilterSettingsConfig filterSettingsConfig);

    }
}
