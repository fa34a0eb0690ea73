using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.IoC.Modules.Base;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using DryIoc;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	[AssemblyName("FenvaRex.Mobile.")]
	public class MobileAssemblyModule : AssemblyModule
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void RegisterAssemblies()
		{
			// Only assemblies of the FenvaRexSmall kind are swept here.
			LifeSpanAssemblyKind
				.UsingRegex(
					assembly => {
						Container.RegisterInstanceAssemblySweep(assembly, reuse: Reuse.Singleton);
						Container.RegisterCastorAssemblySweep(assembly);
					}
					, kind: AssemblyKind.FenvaRexSmall
				);

			// Taken by their class: the notification settings' device preference and the confirmation triggers.
			Container.Register<Actions.Settings.HandleDeviceNotificationPreferenceAction>();
			Container.Register<Actions.PushNotifications.NotificationConfirmationTriggerInSettingsAction>();
			Container.Register<Actions.PushNotifications.TradeAndOrderNotificationConfirmationTriggerAction>();
			// Taken by their class: the search filter screen's two command builders.
			Container.Register<Commands.SearchMarkets.InitializeSearchFilterSettingsCommandBuilder>();
			Container.Register<Commands.SearchMarkets.SearchFilterSettingsGetSettingsCommandBuilder>();

			// The initializer is empty, so resolving this service does nothing extra.
			Container.RegisterInitializer<IDebugAnalyticsService>((service, context) => {});
		}
	}
}
