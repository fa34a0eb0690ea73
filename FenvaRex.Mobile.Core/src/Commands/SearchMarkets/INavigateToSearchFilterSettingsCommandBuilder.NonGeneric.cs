using System;
using FenvaRex.Domain.Inputs.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Commands.SearchMarkets
{
    /// <summary>
    /// Builds the command that opens the search filter settings with the current settings and
    /// hands the chosen ones back.
    /// </summary>
    public interface INavigateToSearchFilterSettingsCommandBuilder
    {
        IMvxCommand CreateCommand(Func<IFilterSettings> getSettings, Action<IFilterSettings> onSettingsChosen);
    }
}
