/*
 * Read-only culture entry with a code, a display order, optional translation data and active and
 * allowed flags.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    public interface ICulture
    {
        string Code { get; }
        int  Id { get; }
        string  Description { get; }
        int  DisplayOrder { get; }
        /// <summary>
        /// Nullable, so a culture can exist without a translation text id.
        /// </summary>
        int? TranslationTextId { get; }
        string TranslationText { get; }
        bool IsActive { get; }
        bool IsAllowed { get; }
    }
}
