/*
 * Supplies the first-time set-up steps as a list of types.
 */
using System;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Orchestrators.Interfaces;

public interface IFirstTimeSetUpStepsProvider
{
    List<Type> GetSteps();
}
