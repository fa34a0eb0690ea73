namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
    using FenvaRex.Mobile.Core.PresentationObjects.Base;
    using FenvaRex.Mobile.Core.ViewModels.Interfaces;
    using MvvmCross.Commands;
    using MvvmCross.Plugin.Messenger;
    using MvvmCross.ViewModels;
    using System.Runtime.CompilerServices;
    using SOLRIRO.FenvaRex.Common.Enums;
    using SOLRIRO.Shared.Abstractions.PresentationObjects.Interfaces;

    ///<summary>
    ///    Defines the <see cref="IViewModelBase" />
    ///</summary>
    public interface IViewModelBase : IMvxViewModel, IBindableBase, ITextSourceHolder, IThemeRepositoryOwner, IBusyHandler, IConnectionChangedReceiver
    {
        #region Properties

        /// <summary>
        ///     Gets the <see cref="IMvxMessenger" />
        /// </summary>
        IMvxMessenger Messenger { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        ///     Close Command
        /// </summary>
        IMvxAsyncCommand CloseCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        ///     Close To Root Command
        /// </summary>
        IMvxAsyncCommand CloseToRootCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Gets the network access state of our mobile device.
        /// </summary>
        NetworkAccess CurrentNetworkState { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        ///     Gets the Title
        /// </summary>
        string Title { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        #endregion

        #region IMvxViewModelStartStop members

        /// <summary>
        ///     Called when A ViewModel Will start
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void WillStart();

        /// <summary>
        ///     Called when A ViewModel Start
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ViewStart();

        /// <summary>
        ///     Called when A ViewModel Resumes
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ViewResume();

        /// <summary>
        ///     Called when A ViewModel Is Paused
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ViewPause();

        /// <summary>
        ///     Called when A ViewModel Ends
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ViewEnd();

        /// <summary>
        /// Called when controller is disappearing in code behind
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void StopObserversOnDisappearing();

        /// <summary>
        /// Stops the observers to the events to which the current
        /// view should be subscribed to
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void StopObservers();

        /// <summary>
        /// Starts the observers to the events to which the current
        /// view should be subscribed to
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void StartObservers();

        /// <summary>
        ///     Called When A View Will Attached to the binding
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAttachEvents();

        /// <summary>
        ///     Called When A View Will Detach from the binding
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnDetachEvents();

        #endregion
    }
}
