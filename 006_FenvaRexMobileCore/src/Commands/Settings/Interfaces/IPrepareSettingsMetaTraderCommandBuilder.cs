using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Application.UiLibrary.Localization.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.Commands.Authentication;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Settings.Biometric;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Shared.Abstractions.Localization.Interfaces;
using FenvaRex.Mobile.Shared.Abstractions.Themes.Interfaces;
using MvvmCross.Navigation;
using SOLRIRO.Charts.Contracts.Actions;
using SOLRIRO.Spotlight.Entities;
using SOLRIRO.Spotlight.Services;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System;

namespace FenvaRex.Mobile.Core.Commands.Settings.Interfaces
{
    /// <summary>
    /// Builds the command of PrepareSettingsMetaTraderCommandBuilder.
    /// </summary>
    public interface IPrepareSettingsMetaTraderCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ISettingsViewModel>
    {
    }
}
