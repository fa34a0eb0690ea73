/*
 * Builds a Lookup from its id, description, display order, translation and active and allowed
 * flags. Each property is set through an object initializer. Every call returns a new instance,
 * and nothing is cached.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models;
namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Models.Aggregates;

    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Services.Interfaces;


    /// <summary>
    /// Builds trade lookup results. It takes no constructor dependencies.
    /// </summary>
    public class LookupFactory:ILookupFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LookupFactory()
        {
            
        }
    

        public ILookup Create(int id, string description, int displayOrder, int? translationTextId, string translationText, bool isActive, bool isAllowed)
        {
            // Only these seven properties are set here. Any other Lookup member keeps the value
            // the type itself gives it.
            return new Lookup
            {
                Id = id,
                Description = description,
                DisplayOrder = displayOrder,
                TranslationTextId = translationTextId,
                TranslationText = translationText,
                IsActive = isActive,
                IsAllowed = isAllowed
            };
        }
    }
}
