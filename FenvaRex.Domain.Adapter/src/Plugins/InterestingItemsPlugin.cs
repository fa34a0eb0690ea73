/*
 * Exposes named configuration items by forwarding every lookup to the injected repository. On top
 * of that it adds only a hedge flag and a try-style typed read. Nothing is cached here, so each
 * call reaches the repository.
 */
using FenvaRex.Domain.Constants;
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
	public class InterestingItemsPlugin : IInterestingItemsPlugin, IInterestingRetrieveActions
	{
		private readonly IInterestingItemsRepository _interestingItemsRepository;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InterestingItemsPlugin(IInterestingItemsRepository interestingItemsRepository)
		{
			_interestingItemsRepository = interestingItemsRepository;
		}

		/// <summary>
		/// The AllowHedge item is read through the repository on every access, so a changed value
		/// is seen on the next read.
		/// </summary>
		public bool IsHedgeAllowed => GetItemAsBool(InterestingItems.AllowHedge);

		public Dictionary<string, string> GetItemFromCiDictionaryFormat(string key) => _interestingItemsRepository.GetItemFromCiDictionaryFormat(key);

		public string GetItem(string key) => _interestingItemsRepository.GetItem(key);

		public T GetItem<T>(string key) => _interestingItemsRepository.GetItem<T>(key);

		public bool GetItemAsBool(string key) => _interestingItemsRepository.GetItemAsBool(key);

		public int GetItemAsInt(string key) => _interestingItemsRepository.GetItemAsInt(key);

		/// <summary>
		/// The items are those of the signed-in account operator, so the account is not looked at;
		/// false when the key is missing.
		/// </summary>
		public bool TryGetValue<T>(string key, Guid accountGuid, out T value)
		{
			// Presence is judged by the raw string form being non-null, and the typed read happens
			// only after that. A missing key therefore costs one lookup and a present one costs
			// two. For a missing int key the method returns false with value 0.
			var found = _interestingItemsRepository.GetItem(key) != null;
			value = found ? _interestingItemsRepository.GetItem<T>(key) : default;
			return found;
		}
	}
}
