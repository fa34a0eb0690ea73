/*
 * Pager fragment description that also exposes the view model instance carried by its creation
 * request.
 */
using System;
using MvvmCross.Platforms.Android.Views.ViewPager;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Droid.Adapters.Base
{
    public class CiViewPagerFragmentInfo : MvxViewPagerFragmentInfo
    {        
        public CiViewPagerFragmentInfo(
            string title, 
            string tag, 
            Type fragmentType, 
            MvxViewModelInstanceRequest request) : base(title, tag, fragmentType, request)
        {
        }

        /// <summary>
        /// Null when Request is not an MvxViewModelInstanceRequest or holds no instance.
        /// </summary>
        public IMvxViewModel ViewModel => (Request as MvxViewModelInstanceRequest)?.ViewModelInstance;
    }
}
