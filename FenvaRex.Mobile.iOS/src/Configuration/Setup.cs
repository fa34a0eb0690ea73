/*
 * MvvmCross setup for the iOS app. It builds the App before MvvmCross's secondary initialization
 * and registers three boolean and visibility value converters under the names in ValueConst. The
 * target factory and last-chance hooks only defer to the base class.
 */
namespace FenvaRex.Mobile.iOS.Configuration
{
    using FenvaRex.Mobile.Core;
    using FenvaRex.Mobile.Core.IoC;
    using FenvaRex.Mobile.iOS.Configuration.IoC;

    using DryIoc;

    using MvvmCross.Binding;
    using MvvmCross.Binding.Bindings.Target.Construction;
    using MvvmCross.Converters;
    using MvvmCross.Core;
    using MvvmCross.IoC;
    using MvvmCross.Platforms.Ios.Core;
    using MvvmCross.Plugin.Visibility;

    public partial class Setup : MvxIosSetup<App>
    {
        private Container _container;
        private App _application;

        public override void InitializeSecondary()
        {
            // The App is bootstrapped before the base secondary initialization so it exists once
            // that step runs.
            this._application = BootstrapApp();

            base.InitializeSecondary();
        }

        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            base.FillTargetFactories(registry);
        }

        protected override void FillValueConverters(IMvxValueConverterRegistry registry)
        {
            // AddOrOverwrite replaces any converter already registered under the same name.
            registry.AddOrOverwrite(ValueConst.Negate, new MvxInvertedBooleanValueConverter());
            registry.AddOrOverwrite(ValueConst.Visible, new MvxVisibilityValueConverter());
            registry.AddOrOverwrite(ValueConst.Hide, new MvxInvertedVisibilityValueConverter());
        }

        protected override void InitializeLastChance(IMvxIoCProvider iocProvider)
        {
            base.InitializeLastChance(iocProvider);
        }
    }
}
