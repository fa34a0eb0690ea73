/*
 * Base for the skip-for-now choice of a set-up step; like the enabling base, it adds only a
 * protected constructor to SetUpCommandBuilderBase.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.SetUp.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using System.Diagnostics.CodeAnalysis;

namespace FenvaRex.Mobile.Core.Commands.SetUp.Abstractions
{
    public abstract class SkipForNowCommandBuilder : SetUpCommandBuilderBase, ISkipForNowCommandBuilder
    {
        protected SkipForNowCommandBuilder()
        {
        }
    }
}
