/*
 * Shows a dismissible bottom-sheet dialog that lists countries from the view model's Countries
 * collection. BeforeBinding looks up and styles the views, then creates the list adapter; its item
 * command stores the tapped country in SelectedCountry and closes the sheet. Bind then feeds
 * Countries into the adapter. After the base view creation, SetupViewProperties rounds the sheet's
 * background and sets the localized title. Tapping outside the sheet runs
 * CloseCountriesListCommand.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.Login.Interfaces;
using FenvaRex.Mobile.Droid.Adapters.Login;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Resource = FenvaRex.Mobile.Droid.Resource;
using AndroidX.ConstraintLayout.Widget;

namespace FenvaRex.Mobile.Droid.Fragments.Login;

[
    MvxDialogFragmentPresentation(Cancelable = true, AddToBackStack = true,
        ActivityHostViewModelType = typeof(ShellViewModel))
]
public class CountriesFragment : SlideInOutFragment<CountriesViewModel>
{
    private CountriesAdapter _adapter;
    private CiTextView _titleLabel;
    private ConstraintLayout _contentContainer;

    protected override int FragmentId => Resource.Layout.fragment_countries;
    protected override int
        RootViewId => Resource.Id
            .bottomSheet;

    protected override bool ShouldCloseOnTapOutside => true;
    protected override IMvxAsyncCommand CloseOnTappingOutsideCommand => ViewModel.CloseCountriesListCommand;


    public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater,
        Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
    {
        base.OnCreateView(inflater, container, savedInstanceState);
        // This runs after base.OnCreateView because it uses _contentContainer and _titleLabel, and
        // those fields are only assigned in BeforeBinding.
        SetupViewProperties();
        return FragmentView;
    }

    protected override void BeforeBinding()
    {
        base.BeforeBinding();

        var backButton = this.FindViewById<CiButton>(Resource.Id.backButton);
        var countriesListView = this.FindViewById<CiRecyclerView>(Resource.Id.countriesListView);
        _contentContainer = this.FindViewById<ConstraintLayout>(Resource.Id.bottomSheet);
        _titleLabel = this.FindViewById<CiTextView>(Resource.Id.titleLabel);
        _titleLabel.LabelStyle = LabelStyle.TextMediumGulfBlueHeavy;
        backButton.ButtonStyle = ButtonStyle.IconGulfBlueOpaqueBackground;

        _adapter = new CountriesAdapter((IMvxAndroidBindingContext)BindingContext);
        // The can-execute check is false for a null item and for a country whose IsSelected is
        // already true, so picking the current country does not reassign it.
        _adapter.ItemClick = new MvvmCross.Commands.MvxAsyncCommand<ICountryInfoPO>(async element =>
        {
            // The selection is stored before the sheet closes, so the view model already holds the
            // new country when the dialog goes away.
            ViewModel.SelectedCountry = element;
            await CloseBottomSheet();
        }, (element) => element is not null && !element.IsSelected);
        backButton.Click += async (_, _) => await CloseBottomSheet();
        countriesListView.SetAdapter(_adapter);
    }

    protected override void Bind()
    {
        base.Bind();

        var set = this.CreateBindingSet<CountriesFragment, CountriesViewModel>();

        set.Bind(_adapter)
            .For(v => v.ItemsSource)
            .To(vm => vm.Countries);

        set.Apply();
    }

    private void SetupViewProperties()
    {
        const int cornerRadius = 8;
        var backgroundColor = Core.Services.Themes.ThemeRepositoryLocator.Repository["secondaryBackgroundColor"];
        // The first two radii get 8 dp converted to pixels and the last two are 0. The color comes
        // from the theme repository's secondaryBackgroundColor entry.
        _contentContainer.SetRoundedBackground(Context.DpToPx(cornerRadius), Context.DpToPx(cornerRadius), 0f, 0f,
            (int)backgroundColor.ToAndroidColor());
        _titleLabel.Text = ViewModel.LocalizationProvider[nameof(Localization.Resources.JsonResource.SelectCountry)];
    }
}
