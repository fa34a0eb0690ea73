/*
 * Runs a performance diagnostic from the settings detail pane. The user enters a username and
 * password and taps the run button, and the results appear in a list that the view model shows or
 * hides. Views are looked up in OnViewCreated and the result adapter is attached to the recycler
 * view before anything is bound. After that, the button command, both text inputs, the result
 * items and the list visibility are bound to the view model. SetupTexts and SetupColors read
 * localized text and theme colors through the view model.
 */
using Android.OS;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels.Dev;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Droid.Adapters.Dev;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.RecyclerViewExtensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin.Visibility;
using static MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack;

namespace FenvaRex.Mobile.Droid.Fragments.Dev;

[CiDetailPresentation(typeof(InitialLoginViewModel), Resource.Id.settings_nav_host, popBackStack: Inclusive, AddToBackStack = true)]
public class PerformanceDiagnosticFragment : FragmentBase<PerformanceDiagnosticViewModel>
{
    /// <summary>
    /// Public with private setters; each stays null until OnViewCreated has found it in the layout.
    /// </summary>
    public  CiButton                PerformanceDiagnosticRunButton { get; private set; }
    public  CiTextInput             UsernameTextInput              { get; private set; }
    public  CiPasswordTextInput     PasswordTextInput              { get; private set; }
    public  MvxRecyclerView         ResultRecyclerView             { get; private set; }
    public  PerformanceDiagnosticResultAdapter ResultRecyclerAdapter { get; private set; }

    protected override int FragmentId => Resource.Layout.fragment_pc_performance_diagnostic;

    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        PerformanceDiagnosticRunButton = view.FindViewById<CiButton>(Resource.Id.performance_diagnostic_button);
        UsernameTextInput              = view.FindViewById<CiTextInput>(Resource.Id.performance_diagnostic_username);
        PasswordTextInput              = view.FindViewById<CiPasswordTextInput>(Resource.Id.performance_diagnostic_password);
        ResultRecyclerView             = view.FindViewById<MvxRecyclerView>(Resource.Id.performance_diagnostic_results);

        // Built on the fragment's binding context and attached before Bind, so the ItemsSource
        // binding below reaches this adapter.
        ResultRecyclerAdapter = new PerformanceDiagnosticResultAdapter((IMvxAndroidBindingContext)BindingContext!);

        ResultRecyclerView!.AddItemSeparator(true, true);

        // MvxRecyclerView forwards ItemsSource to its current adapter, so this assignment has to
        // come before Bind, or the results would go to a different adapter.
        ResultRecyclerView.Adapter = ResultRecyclerAdapter;

        // Bind runs here because the views and adapter it uses exist only once the lookups above
        // have completed.
        Bind();
    }

    protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<PerformanceDiagnosticViewModel>, PerformanceDiagnosticViewModel>? set)
    {
        base.Bind(set);

        // BindClick targets the button's click event, so tapping the button runs RunCommand.
        set!.Bind(PerformanceDiagnosticRunButton)
            .For(btn => btn.BindClick())
            .To(vm => vm.RunCommand);

        // Both inputs are bound by the string property name Text, to Username and Password
        // respectively.
        set!.Bind(UsernameTextInput)
            .For("Text")
            .To(vm => vm.Username);

        set!.Bind(PasswordTextInput)
            .For("Text")
            .To(vm => vm.Password);

        set!.Bind(ResultRecyclerView)
            .For(v => v.ItemsSource)
            .To(vm => vm.DiagnosticResults);

        // The converter turns the DiagnosticResultsVisible flag into an Android visibility, e.g.
        // true to Visible and false to Gone.
        set!.Bind(ResultRecyclerView)
            .For(view => view.Visibility)
            .To(vm => vm.DiagnosticResultsVisible)
            .WithConversion<MvxVisibilityValueConverter>(); ;
    }

    protected override void SetupTexts()
    {
        base.SetupTexts();

        // The username field's title is the localized string under the key
        // LoginViewModelUsernameAccount; UsernameTextInput has to be set by OnViewCreated first.
        UsernameTextInput!.Title = ViewModel.LocalizationProvider["LoginViewModelUsernameAccount"];
    }

    protected override void SetupColors()
    {
        base.SetupColors();

        var themeRepo = ViewModel.ThemeRepository!;

        // The theme color is converted to an Android color before it is applied to the whole
        // fragment view.
        FragmentView!.SetBackgroundColor(themeRepo["secondaryBackgroundColor"].ToAndroidColor());
    }
}
