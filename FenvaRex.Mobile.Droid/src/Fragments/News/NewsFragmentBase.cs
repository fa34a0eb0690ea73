/*
 * Builds a news screen that binds a NewsView and a MotionLayout root to the view model's
 * presentation object. Two bound flags drive the layout. Single-market mode hides the app bar and
 * skips creating a toolbar. Article visibility moves the MotionLayout between its two constraint
 * states. A back press closes an open article through the article's close command, except in
 * single-market mode. The NewsView is resumed, paused and disposed together with the fragment.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.ConstraintLayout.Motion.Widget;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Droid.Controls.News;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Fragments.Interfaces;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Views;

namespace FenvaRex.Mobile.Droid.Fragments.News;

public class NewsFragmentBase<TNewsViewModel> : FragmentBase<TNewsViewModel>, IHandleBackButtonPressed
    where TNewsViewModel : class, INewsViewModel
{
    private bool _isArticleVisible;
    private bool _isShowingNewsForSingleMarket;
    private NewsView? _newsView;
    private MotionLayout? _root;

    public bool IsShowingNewsForSingleMarket
    {
        get => _isShowingNewsForSingleMarket;
        set
        {
            _isShowingNewsForSingleMarket = value;
            // The setter applies the visibility on every assignment, even when the value has not
            // changed.
            AppBar.Visibility = value ? ViewStates.Gone : ViewStates.Visible;
        }
    }

    public bool IsArticleVisible
    {
        get => _isArticleVisible;
        set
        {
            // Returning early for a repeated value avoids restarting the transition when the
            // binding pushes the same state again.
            if (_isArticleVisible == value)
            {
                return;
            }

            _isArticleVisible = value;
            // If _root has not been resolved yet, the flag still changes but no transition runs.
            _root?.TransitionToState(_isArticleVisible
                ? Resource.Id.article_is_visible_constraint_state_id
                : Resource.Id.article_is_not_visible_constraint_state_id);
        }
    }

    /// <summary>
    /// The loading view binds to the presentation object rather than the view model. Context is
    /// cast to IMvxLayoutInflaterHolder, so the hosting context must implement it.
    /// </summary>
    protected override IMvxBindingContext LoadingViewBindingContext =>
        new MvxAndroidBindingContext(Context!, (IMvxLayoutInflaterHolder)Context!, ViewModel.PresentationObject);

    protected override int FragmentId => Resource.Layout.tab_news;

    protected override bool IsToolbarSeparatorVisible => true;

    /// <summary>
    /// In single-market mode no toolbar is created, which leaves Toolbar null for subclasses.
    /// </summary>
    protected override bool ShouldCreateToolbar => !ViewModel.PresentationObject.IsShowingNewsForSingleMarket;

    public override View OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
    {
        base.OnCreateView(inflater, container, savedInstanceState);

        InitializeViewFields();

        Bind();

        return FragmentView;
    }

    public bool TryHandleBackButton()
    {
        // Returning false leaves the back press to other handlers, both in single-market mode and
        // when no article is open.
        if (IsShowingNewsForSingleMarket || !IsArticleVisible)
        {
            return false;
        }

        ViewModel.PresentationObject.ArticlePO?.CloseCommand?.Execute();

        return true;
    }

    public override void OnResume()
    {
        // ViewStart is called and the news view is resumed before the base resume runs.
        ViewModel.ViewStart();
        _newsView?.Resume();

        base.OnResume();
    }

    public override void OnPause()
    {
        _newsView?.Pause();

        base.OnPause();
    }

    public override void OnDestroyView()
    {
        base.OnDestroyView();

        _newsView?.Dispose();
    }

    [SuppressMessage("Usage", "CA1816:Dispose methods should call SuppressFinalize", Justification = "We cannot call GC.SuppressFinalize(this);")]
    [SuppressMessage("Usage", "S3971:\"GC.SuppressFinalize\" should not be called", Justification = "We cannot call GC.SuppressFinalize")]
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _newsView?.Dispose();
        }

        base.Dispose(disposing);
    }

    protected override void InitializeViewFields()
    {
        // The base call runs first, so the fragment's views exist before the lookups below.
        base.InitializeViewFields();

        _root = FindViewById<MotionLayout>(Resource.Id.root);
        _newsView = FindViewById<NewsView>(Resource.Id.news_view);
    }

    protected override void SetupColors()
    {
        base.SetupColors();

        FragmentView?.SetBackgroundColor("primaryBackgroundColor");
    }

    protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<TNewsViewModel>, TNewsViewModel> set)
    {
        base.Bind(set);

        set.Bind(this)
           .For(f => f.IsShowingNewsForSingleMarket)
           .To(vm => vm.PresentationObject.IsShowingNewsForSingleMarket)
           .OneWay();

        set.Bind(this)
           .For(f => f.IsArticleVisible)
           .To(vm => vm.PresentationObject.ArticlePO.IsVisible)
           .OneWay();

        // The NewsView receives the presentation object as its DataContext, so its own bindings
        // resolve against that object.
        set.Bind(_newsView)
           .For(f => f.DataContext)
           .To(vm => vm.PresentationObject)
           .OneWay();
    }
}
