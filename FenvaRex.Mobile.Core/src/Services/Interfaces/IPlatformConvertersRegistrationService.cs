/*
 * Registers platform value converters into an MvvmCross converter registry, with a DryIoc
 * container passed alongside. The second method also takes state manager types and a generic
 * converter type to build converters from.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DryIoc;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IPlatformConvertersRegistrationService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Register(IMvxValueConverterRegistry registry, IContainer container);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RegisterPlatformConvertersUsingStateManagers(IEnumerable<Type> stateManagerTypes, Type genericConverterType, IMvxValueConverterRegistry registry, IContainer container);
    }
}
