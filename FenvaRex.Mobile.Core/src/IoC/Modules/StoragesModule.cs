/*
 * Meets the module contract, so it can be loaded alongside the other modules. Loading it leaves
 * the container exactly as it was, and the class is left out of code coverage.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using DryIoc;
using MvvmCross;
using SOLRIRO.Shared.Infrastructure.IoC;
using Polly;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Converters;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	/// <summary>
	/// Registers nothing.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class StoragesModule : IModule
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Load(IContainer container)
		{

		}
	}
}
