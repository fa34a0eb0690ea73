/*
 * Builds one lookup entry from an id, description, display order, an optional translation text id
 * with its text, and active and allowed flags.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface ILookupFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ILookup Create(int id,
                       string description,
                       int displayOrder,
                       int? translationTextId,
                       string translationText,
                       bool isActive,
                       bool isAllowed);
    }
}
