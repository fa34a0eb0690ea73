/*
 * Declares the view model contract for picking an update interval: a view binds a list of interval
 * presentation objects and reads or writes the chosen one.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.UpdatesIntervals;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
	public interface IUpdatesIntervalsViewModel : IViewModelBase
	{
		/// <summary>
		/// Settable so a view binding can write the user's pick back; nothing here ties it to an
		/// item of UpdateIntervals.
		/// </summary>
		UpdatesIntervalPO SelectedUpdatesInterval
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set;
		}

		ICiObservableCollection<UpdatesIntervalPO> UpdateIntervals { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	}
}
