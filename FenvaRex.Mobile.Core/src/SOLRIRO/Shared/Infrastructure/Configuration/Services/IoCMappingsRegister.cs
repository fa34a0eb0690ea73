/*
 * Registers each creatable type in the given assemblies that inherits IMap as an extra IMap
 * implementation in the DryIoc container. It then adds an initializer that calls Register on each
 * resolved IMap.
 */
using System.Reflection;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using DryIoc;
using MvvmCross.IoC;

namespace SOLRIRO.Shared.Infrastructure.Configuration.Services;
    
public static class IoCMappingsRegister
{
    public static void RegisterMappers(this IContainer container, IEnumerable<Assembly> assemblies)
    {
        var mappers = assemblies.SelectMany(a =>
        {
            return a.CreatableTypes().Inherits(typeof(IMap));
        }).ToList();

        foreach (var type in mappers)
        {
            container.Register(typeof(IMap), type, ifAlreadyRegistered: IfAlreadyRegistered.AppendNewImplementation);
        }

        container.RegisterInitializer<IMap>((service, context) =>
        {
            // IMap instances whose type lives in another assembly are resolved without Register
            // being called here.
            if (!assemblies.Contains(service.GetType().Assembly))
            {
                return;
            }

            service.Register();
        });
    }
}
