/*
 * A static extension class that holds a main-thread async dispatcher, a logger and a private
 * generic helper, AddItemIfNew. The helper takes a found flag, a list of item diffs, an index into
 * the new collection and the item. Both the helper and the static constructor have empty bodies.
 */
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
namespace FenvaRex.Mobile.Core.Extensions
{
    using MvvmCross.Base;
    using NLog;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public static class CiConcurrentObservableCollectionExtensions
    {
        private static readonly IMvxMainThreadAsyncDispatcher MainThreadAsyncDispatcher;
        private static Logger AnotarLogger;

        #region -- AddItemIfNew method virtual lines --

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddItemIfNew<T>(bool isItemFound, List<CollectionItemDiff<IPOBase>> itemsToAdd, int newCollectionIndex, T newItem)
            where T : class, IPOBase
        {
        }

        #endregion

        #region -- Constructor

		[MethodImpl(MethodImplOptions.NoInlining)]
        static CiConcurrentObservableCollectionExtensions()
            { }

        #endregion
    }
}
