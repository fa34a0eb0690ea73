/*
 * Declares the news screen fragment, which adds no code of its own and takes all behaviour from
 * NewsFragmentBase over INewsViewModel.
 */
using Android.Runtime;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Fragments.Charts;

namespace FenvaRex.Mobile.Droid.Fragments.News;

/// <summary>
/// Shows the fragment in the main content container of the ShellViewModel host, with slide
/// animations, and adds it to the back stack.
/// </summary>
[CiDetailPresentation(
    typeof(ShellViewModel),
    Resource.Id.container_content_principal,
    false,
    Resource.Animation.slide_up,
    Resource.Animation.slide_up_to_down,
    Resource.Animation.slide_up,
    Resource.Animation.slide_up_to_down,
    AddToBackStack = true
)]
[Register("fenvarex.mobile.droid.fragments.NewsFragment")]
public class NewsFragment : NewsFragmentBase<INewsViewModel>
{

}
