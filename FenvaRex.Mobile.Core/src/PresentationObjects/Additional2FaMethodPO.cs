/*
 * Immutable presentation object for one contact entry: its numeric id, its category and its value.
 * All three are set once in the constructor and read back through get-only properties.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using SOLRIRO.FenvaRex.Core.DTO.Response;

namespace FenvaRex.Mobile.Core.PresentationObjects
{
    public class Additional2FaMethodPO : POBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Additional2FaMethodPO(int contactId,
                                     ContactCategory contactCategoryId,
                                     string value)
        {
            ContactId = contactId;
            ContactCategoryId = contactCategoryId;
            // The value is stored as passed, with no check for null or empty text.
            Value = value;
        }

        public int ContactId { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public ContactCategory ContactCategoryId { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public string Value { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
