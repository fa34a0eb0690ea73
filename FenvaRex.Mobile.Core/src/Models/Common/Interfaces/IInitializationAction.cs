/*
 * Declares an initialization step whose PerformAndSetResult call returns a Task to await.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Models.Common.Interfaces
{
	public interface IInitializationAction
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		Task PerformAndSetResult();
	}
}
