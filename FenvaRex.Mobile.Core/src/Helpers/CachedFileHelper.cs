/*
 * Serves embedded text files through a locked in-memory cache: the constructor hands a warm-up to
 * the main thread that loads this assembly's resources under their resource names, and ReadFile
 * returns a cached entry or reads the file and stores it.
 */
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using FileSystem = Xamarin.Essentials.FileSystem;

namespace FenvaRex.Mobile.Core.Helpers
{
	public partial class CachedFileHelper : ICachedFileHelper
	{
		readonly IFileHelper _fileHelper;

		readonly Dictionary<string, string> _cache;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CachedFileHelper(IFileHelper fileHelper)
		{
			_fileHelper = fileHelper;
			_cache = new Dictionary<string, string>();
			// When the constructor runs off the main thread the warm-up is only queued, so
			// ReadFile can run first and read the file itself.
			MainThread.BeginInvokeOnMainThread(async () => await InitCache());
		}

	
		/// <summary>
		/// The content of the embedded file, read once and then served from the cache.
		/// </summary>
		public string ReadFile(string fileName, string path)
		{
			// A warm-up entry is hit only when path plus name equals the resource name, e.g. path
			// "FenvaRex.Mobile.Core.Resources." with name "app.js".
			var key = path + fileName;
			lock (_cache)
			{
				if (_cache.TryGetValue(key, out var cached))
				{
					return cached;
				}
			}

			// The read happens outside the lock, so two callers that miss at the same time both
			// read the file and the later store wins.
			var content = _fileHelper.ReadFile(fileName, path, typeof(CachedFileHelper).Assembly);
			lock (_cache)
			{
				_cache[key] = content;
			}

			return content;
		}

		/// <summary>
		/// Warms the cache with this assembly's script and style resources.
		/// </summary>
		private Task InitCache()
		{
			var assembly = typeof(CachedFileHelper).Assembly;
			foreach (var resourceName in assembly.GetManifestResourceNames())
			{
				if (!resourceName.StartsWith(ResourcesPrefix, StringComparison.Ordinal))
				{
					continue;
				}

				using (var stream = assembly.GetManifestResourceStream(resourceName))
				{
					if (stream == null)
					{
						continue;
					}

					var content = _fileHelper.ReadStream(stream);
					lock (_cache)
					{
						// The check keeps any entry that ReadFile has already stored.
						if (!_cache.ContainsKey(resourceName))
						{
							_cache[resourceName] = content;
						}
					}
				}
			}

			return Task.CompletedTask;
		}

		private const string ResourcesPrefix = "FenvaRex.Mobile.Core.Resources.";
}
}
