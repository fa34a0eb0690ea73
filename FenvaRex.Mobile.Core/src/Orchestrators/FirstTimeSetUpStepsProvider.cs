/*
 * Builds the list of first-time setup screens as view model types, checking the platform tips
 * logic on each call.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.LogIn;

namespace FenvaRex.Mobile.Core.Orchestrators;

public class FirstTimeSetUpStepsProvider : IFirstTimeSetUpStepsProvider
{
    private readonly IPlatformTipsLogic _platformTipsLogic;

    public FirstTimeSetUpStepsProvider(IPlatformTipsLogic platformTipsLogic)
    {
        _platformTipsLogic = platformTipsLogic;
    }

    public List<Type> GetSteps()
    {
        // A new list is made on each call and is empty when tips are disabled, so callers must
        // handle zero steps.
        var steps = new List<Type>();
        if (_platformTipsLogic.AreTipsEnabled)
            steps.Add(typeof(PlatformTooltipsSetUpViewModel));

        return steps;
    }
}
