/*
 * Lists test accounts in the settings detail pane and lets the user pick one. BeforeBind finds the
 * error label, builds the credentials adapter and attaches it to the recycler view. Bind then
 * feeds the adapter the view model's Accounts and shows ErrorText in the label. It also routes a
 * tap to SelectCommand and a long press to SelectAndLoginCommand.
 */
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.RecyclerViewExtensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using Platform = MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack;
using SOLRIRO.DevTools.ViewModels;

namespace FenvaRex.Mobile.Droid.Fragments.Dev;

[CiDetailPresentation(typeof(InitialLoginViewModel), Resource.Id.settings_nav_host, popBackStack: Platform.Inclusive, AddToBackStack = true)]
public class TestAccountsCredentialsFragment : FragmentBase<TestAccountsCredentialsViewModel>
{
    private CiTextView _errorLabel;
    private TestAccountsCredentialsAdapter _adapter;
    protected override int FragmentId => Resource.Layout.fragment_pc_test_accounts_credentails;

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        base.OnCreateView(inflater, container, savedInstanceState);

        Bind();

        return FragmentView;
    }

    protected override void BeforeBind()
    {
        // Bind reads both fields, so they have to be assigned here first.
        _errorLabel     = FindViewById<CiTextView>(Resource.Id.ErrorLabel);
        _adapter        = new TestAccountsCredentialsAdapter((IMvxAndroidBindingContext)BindingContext!);

        var recyclerView = FindViewById<MvxRecyclerView>(Resource.Id.TestAccountsCredentialsRecyclerView);

        recyclerView!.AddItemSeparator(true, true);

        (recyclerView as RecyclerView).SetAdapter(_adapter);
    }

    protected override void SetupColors()
    {
        FragmentView!.SetBackgroundColor("primaryBackgroundColor");
    }

    protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<TestAccountsCredentialsViewModel>, TestAccountsCredentialsViewModel>? set)
    {
        // No For is given, so the label's default binding property receives ErrorText.
        set!.Bind(_errorLabel)
            .To(vm => vm.ErrorText);

        set!.Bind(_adapter).For(p => p.ItemsSource)
                           .To(vm => vm.Accounts);

        // A short tap runs SelectCommand and a long press runs SelectAndLoginCommand; the adapter
        // passes the touched account item as the command parameter.
        set!.Bind(_adapter).For(p => p.ItemClick)
                           .To(vm => vm.SelectCommand);

        set!.Bind(_adapter).For(p => p.ItemLongClick)
                           .To(vm => vm.SelectAndLoginCommand);
    }
}
