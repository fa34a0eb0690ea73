using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using MapsterMapper;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Runtime.CompilerServices;
using Anotar.NLog;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Plugins
{
	/// <summary>
	/// Acts both as the watched-items plugin and as its retrieve actions; the repository is its
	/// only dependency.
	/// </summary>
	public class InterestingItemsPlugin : IInterestingItemsPlugin, IInterestingRetrieveActions
	{
		private readonly IInterestingItemsRepository _interestingItemsRepository;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InterestingItemsPlugin(IInterestingItemsRepository interestingItemsRepository)
		{
			// Stored as given, with no null check, for the plugin's lifetime.
			_interestingItemsRepository = interestingItemsRepository;
		}
	}
}
