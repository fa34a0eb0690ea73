using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Deserializers.Interfaces;

// ReSharper disable CommentTypo
namespace FenvaRex.Domain.Adapter.Deserializers
{
	public class CiDictionaryFormatDeserializer : ICiDictionaryFormatDeserializer
	{
		#region Constants

		/// <summary>
		/// Together these constants describe text shaped like "[a:1],[b:2]".
		/// </summary>
		private const string StartToken = "[";
		private const string EndToken = "]";
		/// <summary>
		/// EntrySeparator is EndToken, a comma and StartToken. If either token changes, this
		/// separator must change with it.
		/// </summary>
		private const string EntrySeparator = "],[";
		private const string KeyValueSeparator = ":";

		/// <summary>
		/// This must equal the length of StartToken and EndToken. Keep them in step.
		/// </summary>
		private const int StartEndTokenLength = 1;
		/// <summary>
		/// This is the -1 that string.IndexOf returns when the search text is absent.
		/// </summary>
		private const int NotFoundIndex = -1;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CiDictionaryFormatDeserializer"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CiDictionaryFormatDeserializer()
		{
		}

		#endregion
	}
}
