/*
 * Hosts four accordion demos: once the base fragment has built the view, Bind ties each
 * accordion's title, subtitle and inner switch to one option object of the view model. Bind runs
 * after the base OnCreateView call because the accordion properties search the fragment's view for
 * their ids. All twelve bindings go into one binding set that is activated with a single Apply
 * call.
 */
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.Droid.Fragments.Base;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.Droid.UILibrary.Accordion;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.UILibrary
{
    /// <summary>
    /// Shown in the initial-login content frame and added to the back stack; all four animation
    /// slots use the same enter-right and exit-right pair.
    /// </summary>
    [CiDetailPresentation(typeof(InitialLoginViewModel), Resource.Id.initialLoginContentFrame, false, Resource.Animation.cardstack_animation_enter_right, Resource.Animation.cardstack_animation_exit_right, Resource.Animation.cardstack_animation_enter_right, Resource.Animation.cardstack_animation_exit_right, AddToBackStack = true)]
    public class UILibraryAccordionsFragment : FragmentBase<UILibraryAccordionViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_ui_library_accordions;

	    /// <summary>
	    /// Each read calls FindViewById again instead of caching the view, so it only finds the
	    /// accordion once the fragment's view exists.
	    /// </summary>
	    private CiAccordion HedgeAccordion => FindViewById<CiAccordion>(Resource.Id.HedgeAccordion);

	    private CiAccordion StopLossAccordion => FindViewById<CiAccordion>(Resource.Id.StopLossAccordion);

	    private CiAccordion AutoRolloverOptionView => FindViewById<CiAccordion>(Resource.Id.AutoRolloverOption);

	    private CiAccordion TakeProfitAccordion => FindViewById<CiAccordion>(Resource.Id.TakeProfitAccordion);

	    public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

	        Bind();

            return FragmentView;
        }

	    private void Bind()
	    {
			var set = this.CreateBindingSet<UILibraryAccordionsFragment, UILibraryAccordionViewModel>();

	        // The switch state binds through the accordion's SwitchView child, so SwitchView must
	        // already be set when Bind runs.
	        set.Bind(HedgeAccordion).For(v => v.Title).To(vm => vm.HedgingOption.Title);
	        set.Bind(HedgeAccordion).For(v => v.Subtitle).To(vm => vm.HedgingOption.SubTitle);
	        set.Bind(HedgeAccordion.SwitchView).For(p => p.IsOn).To(vm => vm.HedgingOption.Selected);

	        set.Bind(StopLossAccordion).For(v => v.Title).To(vm => vm.StopLossOption.Title);
	        set.Bind(StopLossAccordion).For(v => v.Subtitle).To(vm => vm.StopLossOption.SubTitle);
	        set.Bind(StopLossAccordion.SwitchView).For(p => p.IsOn).To(vm => vm.StopLossOption.Selected);

	        // This property's name differs from the other three, but it is bound the same way:
	        // Title, then Subtitle, then SwitchView.IsOn.
	        set.Bind(AutoRolloverOptionView).For(p => p.Title).To(vm => vm.AutoRolloverOption.Title);
	        set.Bind(AutoRolloverOptionView).For(p => p.Subtitle).To(vm => vm.AutoRolloverOption.SubTitle);
	        set.Bind(AutoRolloverOptionView.SwitchView).For(p => p.IsOn).To(vm => vm.AutoRolloverOption.Selected);

	        set.Bind(TakeProfitAccordion).For(v => v.Title).To(vm => vm.TakeProfitOption.Title);
	        set.Bind(TakeProfitAccordion).For(v => v.Subtitle).To(vm => vm.TakeProfitOption.SubTitle);
	        set.Bind(TakeProfitAccordion.SwitchView).For(p => p.IsOn).To(vm => vm.TakeProfitOption.Selected);

            // None of the bindings described in the set take effect until Apply is called.
            set.Apply();
	    }
    }
}
