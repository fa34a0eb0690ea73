/*
 * Lets a type ask a DryIoc container whether it has a registration for it.
 */
using System;
using DryIoc;

namespace FenvaRex.Mobile.Core.Helpers
{
    public static class TypeRegistrationExtensions
    {
        public static bool IsRegistered(this Type type, IContainer container) => container.IsRegistered(type);
    }
}
