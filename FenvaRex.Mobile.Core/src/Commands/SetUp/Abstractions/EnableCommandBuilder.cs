/*
 * Base for the enabling choice of a set-up step; it adds only a protected constructor, so its step
 * flow comes from SetUpCommandBuilderBase.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.SetUp.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using System.Diagnostics.CodeAnalysis;

namespace FenvaRex.Mobile.Core.Commands.SetUp.Abstractions
{
    public abstract class EnableCommandBuilder : SetUpCommandBuilderBase, IEnableCommandBuilder
    {
        protected EnableCommandBuilder()
        {
        }
    }
}
