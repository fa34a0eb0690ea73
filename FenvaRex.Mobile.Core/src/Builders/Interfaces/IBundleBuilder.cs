/*
 * Fluent builder for an MvvmCross bundle. Each Add returns a builder, so string key and value
 * entries can be chained, and AddInvocationOrigin records where the call came from. Build then
 * produces the IMvxBundle.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Builders.Interfaces
{
    public interface IBundleBuilder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IMvxBundle Build();
        [MethodImpl(MethodImplOptions.NoInlining)]
        IBundleBuilder Add(KeyValuePair<string, string> entry);
        [MethodImpl(MethodImplOptions.NoInlining)]
        IBundleBuilder Add(string key, string value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        IBundleBuilder AddInvocationOrigin(InvocationOrigin invocationOrigin);
    }
}
