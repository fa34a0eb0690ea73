/*
 * Remembers, for each collection view model type, the InvocationOrigin it was opened from, based
 * on attributes on the navigation request. Restoration requests are skipped, so reopening a
 * restored screen keeps its stored origin. A request carrying the leave attribute stores Unknown
 * for its collection type instead. Entries stay until Remove is called for that type.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Services
{
    public partial class CollectionViewModelInvocationOriginContainer : ICollectionViewModelInvocationOriginContainer
    {
        /// <summary>
        /// Holds one origin per view model type, and the last save wins.
        /// </summary>
        private readonly Dictionary<Type, InvocationOrigin> _container = new Dictionary<Type, InvocationOrigin>();

        public void SaveIfNeeded(MvxViewModelRequest request)
        {
            var isRestoration = new ValueHolder<bool>();
            // If the request has no restoration entry, the holder keeps its default of false and
            // the save goes ahead.
            request.TryGetValue(NavigationParamsKeys.IsRestoration, isRestoration);
            // if it is restoration - no need to rewrite originView
            if (isRestoration.Value == true)
            {
                return;
            }

            System.Type viewModelToSave = null;
            InvocationOrigin originView = InvocationOrigin.Unknown;

            // if it is ListCollectionViewModel we need to remember ViewModel type and originView that showed this ListViewModel
            var collectionViewModelAttr = request.GetRequestAttribute<CollectionViewModelAttribute>();
            if (collectionViewModelAttr != null)
            {
                viewModelToSave = request.ViewModelType;
                originView = collectionViewModelAttr.InvocationOrigin;
            }
            else
            {
                // if it isn't ListCollectionViewModel we need to check is it leaveAttribute
                var leaveAttribute = request.GetRequestAttribute<CollectionViewModelLeaveAttribute>();
                if (leaveAttribute != null)
                {
                    // No origin is read from the leave attribute, so its collection type is stored
                    // with Unknown, replacing any earlier origin.
                    viewModelToSave = leaveAttribute.CollectionViewModelType;
                }
            }

            if (viewModelToSave != null)
            {
                AddOrUpdate(viewModelToSave, originView);
            }
        }

        public void Remove(Type requestViewModelType)
        {
            var isContain = _container.ContainsKey(requestViewModelType);
            if (isContain)
            {
                _container.Remove(requestViewModelType);
            }
        }

        /// <summary>
        /// Returns the caller's default for types that were never saved or have been removed.
        /// </summary>
        public InvocationOrigin TryGet(Type type, InvocationOrigin defaultValue = InvocationOrigin.Unknown) =>
            _container.TryGetValue(type, out var invocationOrigin) ? invocationOrigin : defaultValue;

        private void AddOrUpdate(Type viewModelType, InvocationOrigin invocationOrigin) =>
            _container[viewModelType] = invocationOrigin;
    }
}
