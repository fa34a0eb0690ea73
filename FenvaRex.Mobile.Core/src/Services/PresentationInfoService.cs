/*
 * Holds what presentation lookups need: a views container resolved on first use, root attribute
 * types supplied by the derived class, and view model types to exclude.
 */
using SOLRIRO.Analytics.NLogConfigurations;
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Views;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Presenters;

using SOLRIRO.FenvaRex.Common;
using NLog;

namespace FenvaRex.Mobile.Core.Services
{
    public abstract partial class PresentationInfoService : IPresentationInfoService
    {
        private readonly Lazy<IMvxViewsContainer> _lazyViewsContainer;
        private readonly Type[] _rootAttributes;
        private readonly Type[] _viewModelsTypesToExclude;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected PresentationInfoService(IMvxIoCProvider iocProvider, Type[] rootAttributes)
        {
            // Resolution is deferred until ViewsContainer is first read, so the container need not
            // be registered when this service is constructed; Lazy resolves it only once.
            _lazyViewsContainer = new Lazy<IMvxViewsContainer>(iocProvider.Resolve<IMvxViewsContainer>);

            _rootAttributes = rootAttributes;

            // AgreementViewModel is the only excluded type.
            _viewModelsTypesToExclude = new[] { typeof(AgreementViewModel) };
        }

        private IMvxViewsContainer ViewsContainer { [MethodImpl(MethodImplOptions.NoInlining)]
                                                    get => _lazyViewsContainer.Value; }
    }
}
