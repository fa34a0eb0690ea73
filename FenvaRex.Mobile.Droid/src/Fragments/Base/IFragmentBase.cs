/*
 * Common surface of the app's fragments for shared code: visibility, the bound view model type,
 * screen name, closing, and view lookup by id. It also offers spotlight support, which starts
 * asynchronously from the fragment's root view.
 */
using System;
using System.Threading.Tasks;
using Android.Views;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using MvvmCross.Base;
using MvvmCross.IoC;
using MvvmCross.Views;

namespace FenvaRex.Mobile.Droid.Fragments.Base
{
    public interface IFragmentBase
    {
        bool IsVisible { get; }
        Type ViewModelType { get; }
        string ScreenName { get; }

        void Close();
        Task<SpotlightOrchestratorBase> ShowSpotlightIfNeeded(View root);
        bool CanShowSpotlight();

        T FindViewById<T>(int id) where T : View;
    }
}
