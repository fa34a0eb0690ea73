using System;
using System.Linq;
using System.Reflection;
using DryIoc;

namespace SOLRIRO.Shared.Infrastructure.IoC.Utilities
{
    /// <summary>
    /// The two injection passes IoCHelper invokes by name, each with (instance, resolver, members).
    /// </summary>
    public static class Injectors
    {
        /// <summary>
        /// Field/property pass: every marked field or writable property gets its type resolved
        /// from the container.
        /// </summary>
        public static void IoCConstructor(object instance, IResolver resolver, MemberInfo[] members)
        {
            foreach (var member in members)
            {
                switch (member)
                {
                    case FieldInfo field:
                        field.SetValue(instance, resolver.Resolve(field.FieldType));
                        break;
                    case PropertyInfo property when property.CanWrite:
                        property.SetValue(instance, resolver.Resolve(property.PropertyType));
                        break;
                }
            }
        }

        /// <summary>
        /// Constructor-style pass: every marked method is called with its parameters resolved from
        /// the container.
        /// </summary>
        public static void Constructor(object instance, IResolver resolver, MemberInfo[] members)
        {
            foreach (var method in members.OfType<MethodInfo>())
            {
                var arguments = method.GetParameters()
                    .Select(parameter => resolver.Resolve(parameter.ParameterType))
                    .ToArray();
                method.Invoke(instance, arguments);
            }
        }
    }
}
