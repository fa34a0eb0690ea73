/*
 * Turns a single string value into a dictionary with string keys and string values.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Deserializers.Interfaces
{
    public interface ICiDictionaryFormatDeserializer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Dictionary<string, string> Deserialize(string value);
    }
}
