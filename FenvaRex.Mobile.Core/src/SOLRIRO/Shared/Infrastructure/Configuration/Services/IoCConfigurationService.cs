/*
 * Scans a list of assemblies by reflection and registers three groups of concrete types with the
 * container: action handlers, command builders and view models. Each group is chosen by the
 * interfaces a type implements, and for actions and view models also by a name suffix. Each match
 * is registered under its own type, not under an interface, so callers resolve the concrete class.
 */
using DryIoc;
using MvvmCross.Base;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common;

namespace SOLRIRO.Shared.Infrastructure.Configuration.Services
{

    public class IoCConfigurationService
    {
        /// <summary>
        /// Auto register all actions with names on the form anything_Action or anythingAction
        /// </summary>
        /// <param name="container"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegisterActions(IContainer container, List<Assembly> assemblies)
        {
            // FullName of a generic type ends in a backtick and arity, so "FooAction`1" fails
            // EndsWith and is skipped; nested types such as "Outer+FooAction" still match.
            var actions = assemblies.SelectMany(f => f.DefinedTypes).Where(f => f.AsType()
                                                                                .AssemblyQualifiedName.Contains("Action")
                                                                             && f.AsType().FullName.EndsWith("Action"));

            // Matches on the interface's simple name, so any interface whose name contains
            // "ActionHandler", generic or not, qualifies.
            var actionHandlers = actions.Where(f => f.ImplementedInterfaces.Any(i => i.Name.Contains("ActionHandler")));

            foreach (var action in actionHandlers)
            {
                var type = action.AsType();
                container.Register(type);
            }
        }

        /// <summary>
        /// Auto register all IMvxCommandBuilder
        /// </summary>
        /// <param name="container"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegisterCommandBuilders(IContainer container, List<Assembly> assemblies)
        {
            // Only types that list ICommandBuilder among their implemented interfaces
            // qualify. No name suffix is required.
            var commandBuilders = assemblies.SelectMany(f => f.DefinedTypes)
                .Where(f => f.ImplementedInterfaces.Contains(typeof(global::FenvaRex.Mobile.Core.Commands.Base.Interfaces.ICommandBuilder)));

            // ImplementedInterfaces includes interfaces inherited through base classes, so a
            // subclass of a builder is registered as well.
            foreach (var commandBuilder in commandBuilders)
            {
                var type = commandBuilder.AsType();
                container.Register(type);
            }
        }

        /// <summary>
        /// Auto register all IMvxViewModel
        /// </summary>
        /// <param name="container"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegisterViewModels(IContainer container, List<Assembly> assemblies)
        {
            // A view model needs both the interface and the suffix; for example, a generic
            // "ListViewModel`1" is left out because of its arity suffix.
            var viewModels = assemblies.SelectMany(f => f.DefinedTypes)
                                .Where(f => f.ImplementedInterfaces.Contains(typeof(IMvxViewModel))
                                             && f.AsType().FullName.EndsWith("ViewModel"));

            foreach (var viewModel in viewModels)
            {
                var type = viewModel.AsType();
                container.Register(type);
            }
        }
    }
}
