using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using SOLRIRO.Shared.Infrastructure.IoC;
using Microsoft.Extensions.Logging;
using SOLRIRO.Shared.Abstractions.Logging;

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
    }
}
