using System;
using DryIoc;
using MvvmCross.IoC;

namespace FenvaRex.Mobile.Core.IoC
{
    /// <summary>
    /// The DryIoc container behind MvvmCross's IoC provider: MvvmCross registrations go into the
    /// container (a first registration is added, a later one replaces the earlier), and MvvmCross
    /// resolves from it, so both share the same services.
    /// </summary>
    public partial class DryMvxIocProvider
    {
        private static readonly RegistrationPolicy RegistrationsFirst = new(IfAlreadyRegistered.AppendNotKeyed);
        private static readonly RegistrationPolicy RegistrationsDelayed = new(IfAlreadyRegistered.Replace);

        public DryIoc.IContainer Container { get; }

        public bool CanResolve<T>() where T : class => CanResolve(typeof(T));

        public bool CanResolve(Type type) => Container.IsRegistered(type);

        public T Resolve<T>() where T : class => Container.Resolve<T>();

        public object Resolve(Type type) => Container.Resolve(type);

        public object IoCConstruct(Type type) => Container.New(type);

        /// <summary>
        /// The registration mode that applies when the condition holds (null otherwise).
        /// </summary>
        private sealed class RegistrationPolicy
        {
            private readonly IfAlreadyRegistered _ifAlreadyRegistered;

            public RegistrationPolicy(IfAlreadyRegistered ifAlreadyRegistered)
            {
                _ifAlreadyRegistered = ifAlreadyRegistered;
            }

            public IfAlreadyRegistered? IfBool(bool condition) => condition ? _ifAlreadyRegistered : null;

            public IfAlreadyRegistered? IfBoolFalse(bool condition) => IfBool(!condition);

            public IfAlreadyRegistered? IfBool(Func<bool> condition) => IfBool(condition());

            public IfAlreadyRegistered? IfBoolFalse(Func<bool> condition) => IfBoolFalse(condition());
        }
    }

    /// <summary>
    /// A provider over a child scope of the container.
    /// </summary>
    public class ChildDryMvxIocProvider : DryMvxIocProvider
    {
        public ChildDryMvxIocProvider(DryIoc.IContainer container) : base(container)
        {
        }
    }
}
