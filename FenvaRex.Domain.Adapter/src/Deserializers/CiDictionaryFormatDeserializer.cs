using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Deserializers.Interfaces;
using System;
using System.Collections.Generic;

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

		#region Methods

		/// <summary>
		/// "[a:1],[b:2]" gives a=1 and b=2; a value keeps any further colons, and an entry with no
		/// colon, or text not wrapped in the tokens, gives no pairs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dictionary<string, string> Deserialize(string value)
		{
			var result = new Dictionary<string, string>();
			if (string.IsNullOrEmpty(value) || !value.StartsWith(StartToken) || !value.EndsWith(EndToken))
				return result;

			var entries = value.Substring(StartEndTokenLength, value.Length - 2 * StartEndTokenLength)
				.Split(new[] { EntrySeparator }, StringSplitOptions.None);
			foreach (var entry in entries)
			{
				var separatorIndex = entry.IndexOf(KeyValueSeparator, StringComparison.Ordinal);
				if (separatorIndex == NotFoundIndex)
					continue;
				result[entry.Substring(0, separatorIndex)] = entry.Substring(separatorIndex + KeyValueSeparator.Length);
			}

			return result;
		}

		#endregion
	}
}
