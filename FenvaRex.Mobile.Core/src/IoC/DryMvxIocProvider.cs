using System;
using System.Linq;
using DryIoc;
using FenvaRex.Mobile.Core.Helpers;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.IoC;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.IoC
{
    public partial class DryMvxIocProvider : MvxSingleton<IMvxIoCProvider>, IMvxIoCProvider
    {


        /// <summary>
        /// Works over the container it receives.
        /// </summary>
        public DryMvxIocProvider(DryIoc.IContainer container)
        {
            Container = container;
        }


        /// <summary>
        /// The child provider created by the private constructor.
        /// </summary>
        private ChildDryMvxIocProvider _provider;

        private DryMvxIocProvider(ChildDryMvxIocProvider provider)
        {
            _provider = provider;
        }


        /// <summary>
        /// A first registration of TFrom is added; a later one replaces the earlier.
        /// </summary>
        public void RegisterType<TFrom, TTo>() where TTo : class, TFrom where TFrom : class
        {
            var tryRegister = RegistrationsFirst.IfBoolFalse(Container.IsRegistered<TFrom>);
            var tryRegisterTransient = RegistrationsDelayed.IfBool(Container.IsRegistered<TFrom>);
            Container.Register<TFrom, TTo>(ifAlreadyRegistered: tryRegister ?? tryRegisterTransient.Value);
        }

        /// <summary>
        /// Registers the type.
        /// </summary>
        /// <typeparam name="TInterface">The 1st type parameter.</typeparam>
        /// <param name="constructor">Constructor.</param>
        public void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            var tryRegister = RegistrationsFirst.IfBoolFalse(Container.IsRegistered<TInterface>);
            var tryRegisterTransient = RegistrationsDelayed.IfBool(Container.IsRegistered<TInterface>);
            Container.RegisterDelegate(_ => constructor(), ifAlreadyRegistered: tryRegister ?? tryRegisterTransient.Value);
        }

        /// <summary>
        /// Registers the type.
        /// </summary>
        /// <param name="t">T.</param>
        /// <param name="constructor">Constructor.</param>
        public void RegisterType(Type t, Func<object> constructor)
        {
            var tryRegisterConstructor = RegistrationsFirst.IfBool(t.IsRegistered(Container));
            var tryRegisterConstructorTransient = RegistrationsDelayed.IfBool(t.IsRegistered(Container));
            Container.RegisterDelegate(t, _ => constructor(), ifAlreadyRegistered: tryRegisterConstructor ?? tryRegisterConstructorTransient.Value);
        }

        /// <summary>
        /// Registers the type.
        /// </summary>
        /// <param name="tFrom">T from.</param>
        /// <param name="tTo">T to.</param>
        public void RegisterType(Type tFrom, Type tTo)
        {
            var tryRegister = RegistrationsFirst.IfBoolFalse(tFrom.IsRegistered(Container));
            var tryRegisterTransient = RegistrationsDelayed.IfBool(tFrom.IsRegistered(Container));
            Container.Register(tFrom, tTo, ifAlreadyRegistered: tryRegister ?? tryRegisterTransient.Value);
        }

        /// <summary>
        /// Registers the singleton.
        /// </summary>
        /// <returns>The singleton.</returns>
        /// <param name="theObject">The object to use as the Singleton.</param>
        /// <typeparam name="TInterface">The 1st type parameter.</typeparam>
        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
        {
            var first = Container.IsRegistered<TInterface>();
            var delayed = Container.IsRegistered<TInterface>();

            RegistrationsFirst.IfBoolFalse(first);
            RegistrationsDelayed.IfBool(delayed);
            Container.RegisterDelegate(_ => theObject, Reuse.Singleton, RegistrationsFirst.IfBoolFalse(first) ?? RegistrationsDelayed.IfBool(delayed).Value);
        }

        /// <summary>
        /// Registers the singleton.
        /// </summary>
        /// <param name="tInterface">The type the Singleton implements.</param>
        /// <param name="theObject">The object to use as the Singleton.</param>
        public void RegisterSingleton(Type tInterface, object theObject)
        {
            var first = tInterface.IsRegistered(Container);
            var delayed = tInterface.IsRegistered(Container);

            RegistrationsFirst.IfBoolFalse(first);
            RegistrationsDelayed.IfBool(delayed);
            Container.RegisterDelegate(tInterface, _ => theObject, Reuse.Singleton, RegistrationsFirst.IfBoolFalse(first) ?? RegistrationsDelayed.IfBool(delayed).Value);
        }

        /// <summary>
        /// Registers the singleton.
        /// </summary>
        /// <returns>The singleton.</returns>
        /// <param name="theConstructor">A method that constructs the object.</param>
        /// <typeparam name="TInterface">The 1st type parameter.</typeparam>
        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
        {
            var first = Container.IsRegistered<TInterface>();
            var delayed = Container.IsRegistered<TInterface>();

            RegistrationsFirst.IfBoolFalse(first);
            RegistrationsDelayed.IfBool(delayed);
            Container.RegisterDelegate(_ => theConstructor(), Reuse.Singleton, RegistrationsFirst.IfBoolFalse(first) ?? RegistrationsDelayed.IfBool(delayed).Value);
        }
        /// <summary>
        /// Registers the singleton.
        /// </summary>
        /// <returns>The singleton.</returns>
        /// <param name="tInterface">The type the Singleton implements.</param>
        /// <param name="theConstructor">A method that constructs the object.</param>
        public void RegisterSingleton(Type tInterface, Func<object> theConstructor)
        {
            var first = tInterface.IsRegistered(Container);
            var delayed = tInterface.IsRegistered(Container);

            RegistrationsFirst.IfBoolFalse(first);
            RegistrationsDelayed.IfBool(delayed);
            Container.RegisterDelegate(tInterface, _ => theConstructor(), Reuse.Singleton, RegistrationsFirst.IfBoolFalse(first) ?? RegistrationsDelayed.IfBool(delayed).Value);
        }


        /// <summary>
        /// Executes the action after the type is registered.
        /// </summary>
        /// <typeparam name="T">Must implement.</typeparam>
        /// <param name="action">The action to execute.</param>
        public void CallbackWhenRegistered<T>(Action action)
        {
            CallbackWhenRegistered(typeof(T), action);
        }


        /// <summary>
        /// Executes the action after the type is registered.
        /// </summary>
        /// <param name="type">Must implement.</param>
        /// <param name="action">The action to execute.</param>
        public void CallbackWhenRegistered(Type type, Action action)
        {
            if (type.IsRegistered(Container))
                action();
        }

        /// <summary>
        /// Does nothing on dispose, so the container it was given is never disposed from here.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            //we are a child so we don't have to dispose
        }
    }
}
