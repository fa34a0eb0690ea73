namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
    using FenvaRex.Mobile.Core.ViewModels.Interfaces;
    using MvvmCross.Commands;
    using MvvmCross.Plugin.Messenger;
    using MvvmCross.ViewModels;
    using System;
    using System.Runtime.CompilerServices;

    ///<summary>
    ///    Defines the <see cref="IViewModelBase2" />
    ///</summary>
    public interface IViewModelBase2 : IMvxViewModel, IBindableBase, ITextSourceHolder, IBusyHandler, IDisposable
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
        ///     Gets the Title
        /// </summary>
        string Title { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        #endregion

        #region IMvxViewModelStartStop members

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

        #endregion
    }
}
