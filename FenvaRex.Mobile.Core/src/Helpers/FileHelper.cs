/*
 * Reads embedded resources as text or JSON, and appends lines to files on disk. ReadFile joins the
 * resource path and the file name into a resource name. It looks that name up in the given
 * assembly or, when none is given, in the assembly holding FileHelper. It then hands the stream to
 * ReadStream. DeserializeJsonFile parses that text with Newtonsoft.Json.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;
using System.Reflection;
using System.Runtime.CompilerServices;
using SOLRIRO.Shared.Infrastructure.IoC;
using Microsoft.Extensions.Logging;

namespace FenvaRex.Mobile.Core.Helpers
{
    public class FileHelper : IFileHelper
    {
	    /// <summary>
	    /// The assembly that holds FileHelper.
	    /// </summary>
	    static Assembly ExecutingAssembly
	    {
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get => typeof(FileHelper).GetTypeInfo().Assembly;
	    }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FileHelper()
		{
			
		}

		public T DeserializeJsonFile<T>(string fileName, string jsonResourcePath, Assembly assembly = null) =>
			JsonConvert.DeserializeObject<T>(ReadFile(fileName, jsonResourcePath, assembly));

		public string ReadFile(string fileName, string resourcePath, Assembly assembly = null)
		{
			// The two parts are joined as they are, with nothing inserted between them, so the
			// resource path must already end with its own separator.
			using var stream = (assembly ?? ExecutingAssembly).GetManifestResourceStream(resourcePath + fileName);
			return ReadStream(stream);
		}

		public string ReadStream(Stream stream)
		{
			using var reader = new StreamReader(stream);
			return reader.ReadToEnd();
		}

		/// <summary>
		/// Matches by suffix only, so the first resource name ending with the file name is
		/// returned, and null when none does.
		/// </summary>
		public string GetResourceName(string fileName) =>
			ExecutingAssembly.GetManifestResourceNames().FirstOrDefault(name => name.EndsWith(fileName));

		public Stream GetEmbeddedResourceStream(string resourceName) =>
			ExecutingAssembly.GetManifestResourceStream(resourceName);
    
		/// <summary>
		/// Appends the text as one line to the file, creating its directory and the file when
		/// missing (so successive calls for one path keep every entry).
		/// </summary>
		public static async System.Threading.Tasks.Task WriteAllTextAsync(string filePath, string text)
		{
			var directory = System.IO.Path.GetDirectoryName(filePath);
			if (!string.IsNullOrEmpty(directory))
			{
				System.IO.Directory.CreateDirectory(directory);
			}

			await System.IO.File.AppendAllTextAsync(filePath, (text ?? string.Empty) + System.Environment.NewLine).ConfigureAwait(false);
		}
}
}
