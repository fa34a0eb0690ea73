/*
 * Contract for an object with a read-write AppKey string, marked with RequiredAttribute.
 */
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common.Attributes;

namespace SOLRIRO.FenvaRex.Common.Interfaces
{
    public interface IAppKeyHolder
    {
        [Required]
        string AppKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
