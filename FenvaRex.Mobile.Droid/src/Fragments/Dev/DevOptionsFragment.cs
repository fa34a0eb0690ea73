/*
 * Shows the dev options list as a cancelable dialog. OnCreateView inflates a layout whose root is
 * the recycler view itself and attaches a DevOptionsAdapter built on the fragment's binding
 * context. Only after that does it bind the adapter's items to the view model's Options, because
 * the binding targets that adapter instance.
 */
using Android.OS;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels.Dev;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.TemplateSelectors.Dev;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace FenvaRex.Mobile.Droid.Fragments.Dev;

[MvxDialogFragmentPresentation(Cancelable = true)]
public class DevOptionsFragment : MvxDialogFragment<DevOptionsViewModel>
{
    private DevOptionsAdapter _adapter;

    public DevOptionsFragment()
    { }

    protected DevOptionsFragment(IntPtr jniHandle, Android.Runtime.JniHandleOwnership transfer) :
        base(jniHandle, transfer)
    { }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        base.OnCreateView(inflater, container, savedInstanceState);

        // The root of this layout must be a CiRecyclerView; any other root makes the cast null,
        // and the next line then throws.
        var view = this.BindingInflate(Resource.Layout.fragment_pc_dev_options, null) as Controls.RecyclerViews.CiRecyclerView;

        view!.SetBackgroundColor("backgroundColor");

        _adapter = new DevOptionsAdapter((IMvxAndroidBindingContext)BindingContext, new DevOptionsTemplateSelector());

        view.SetAdapter(_adapter);

        // Must come after _adapter is assigned, or the ItemsSource binding would target null.
        Bind();

        return view;
    }

    private void Bind()
    {
        var bindings = this.CreateBindingSet<DevOptionsFragment, DevOptionsViewModel>();

        bindings.Bind(_adapter)
                .For(z => z.ItemsSource)
                .To(vm => vm.Options);

        // Bindings described in the set take effect only once Apply is called.
        bindings.Apply();
    }
}
