/*
 * Registers object mappings by resolving every IMap from the DryIoc container. It can also wipe
 * Mapster's global mapping caches. ClearAllMaps turns on implicit inheritance in Mapster's global
 * settings, then uses reflection to reach four private caches on that same settings object and
 * empties each one. The cache names must match private fields of the Mapster TypeAdapterConfig in
 * use.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using DryIoc;
using Mapster;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace FenvaRex.Mobile.Core.Services
{
    public class MapsRegistrationService : IMapsRegistrationService
    {
        private const string ClearMethodName = "Clear";
        /// <summary>
        /// Private fields are non-public instance members, so both flags are needed for GetField to
        /// find them.
        /// </summary>
        private const BindingFlags NonPublicInstance = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
        private static readonly string[] HashtablesToClear = new[]
        {
            "_mapDict",
            "_mapToTargetDict",
            "_projectionDict",
            "_dynamicMapDict"
        };

        private readonly IResolver _resolver;

        public MapsRegistrationService(IResolver resolver)
        {
            _resolver = resolver;
        }

        public void Register()
        {
            // Resolving the maps runs the initializer that registers each one's mappings.
            _ = _resolver.ResolveMany<IMap>().ToList();
        }

        public void ClearAllMaps()
        {
            TypeAdapterConfig.GlobalSettings.AllowImplicitDestinationInheritance = true;
            TypeAdapterConfig.GlobalSettings.AllowImplicitSourceInheritance = true;
            TypeAdapterConfig.GlobalSettings.AllowImplicitDestinationInheritance = true;
            var typeAdapterConfig = TypeAdapterConfig.GlobalSettings;

            foreach (var hashtable in HashtablesToClear)
            {
                // If Mapster has no field by this name, field is null and GetValue then throws
                // NullReferenceException.
                var field = typeof(TypeAdapterConfig).GetField(hashtable, NonPublicInstance);
                var value = field.GetValue(typeAdapterConfig);

                // Dictionary-backed caches are emptied through IDictionary. Any other cache type
                // falls through to a Clear method looked up by name.
                if (value is IDictionary hashtableCache)
                {
                    hashtableCache.Clear();
                }
                else
                {
                    // invoke clear method of the value of the field
                    value.GetType()?.GetMethod(ClearMethodName)?.Invoke(value, null);
                }
            }
        }
    }
}
