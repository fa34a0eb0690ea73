/*
 * Developer-options contract that exposes the list of options, a visibility flag with its own
 * change event that passes a bool, a way to switch the environment, and a MainOptionChanged event.
 */
using FenvaRex.Mobile.Core.Config.EnvironmentConfig;
using FenvaRex.Mobile.Core.Config;
using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Models.Dev.Interfaces;

namespace SOLRIRO.Shared.Abstractions.Dev
{
    public interface IDevOptionsService
    {
        event EventHandler MainOptionChanged;
        event EventHandler<bool> DevOptionsVisibilityChanged;

        IReadOnlyList<IDevOption> AvailableOptions { get; }

        void SwitchEnvironment(EnvironmentType environment);

        bool DevOptionsVisible { get; set; }
    }
}
