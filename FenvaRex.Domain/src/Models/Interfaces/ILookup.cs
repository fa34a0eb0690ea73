/*
 * Read-only lookup entry with the same members as ICulture except Code: id, description, display
 * order, translation data and flags.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    public interface ILookup
    {
       int Id { get; }
       string Description { get; }
       int DisplayOrder { get; } 
       int? TranslationTextId { get; }
       string TranslationText { get; }
       bool IsActive { get; }
       bool IsAllowed { get; }

    }
}
