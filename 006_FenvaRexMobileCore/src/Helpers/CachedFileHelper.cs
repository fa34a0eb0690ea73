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
			// The cache is filled later on the main thread, so reads right after construction can
			// find it empty.
			MainThread.BeginInvokeOnMainThread(async () => await InitCache());
		}

	}
}
