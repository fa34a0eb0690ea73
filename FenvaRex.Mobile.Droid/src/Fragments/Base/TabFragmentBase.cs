using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.Base;

/// <summary>
/// Base fragment class for all tab fragments.
/// </summary>
public abstract class TabFragmentBase<TViewModel> : FragmentBase<TViewModel>, ITabFragmentBase where TViewModel : class, IViewModelBase
{
    /// <summary>
    /// Tab screens use the fragment's own toolbar view.
    /// </summary>
    public override int ToolbarId => Resource.Id.fragment_toolbar;
}
