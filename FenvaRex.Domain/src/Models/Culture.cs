/*
 * Culture is a mutable record of a culture's code, Id, description, display order, optional
 * translation and two flags, and every field starts at null, 0 or false until a caller assigns it.
 * A nested EmptyCulture implements the same interface and is exposed once as Empty, for callers
 * that need an ICulture without any real data. Neither class overrides equality, so two instances
 * match only when they are the same reference.
 */
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Every property has a getter and a setter over a private backing field, so a value assigned
    /// to this class can be read back through these members.
    /// </summary>
    internal class Culture : ICulture
    {
        /// <summary>
        /// It has get-only auto-properties and no constructor, so every member reads its default:
        /// null strings, Id and DisplayOrder 0, a null TranslationTextId, and false for both flags.
        /// </summary>
        private class EmptyCulture : ICulture
        {
            public string Code { get; }
            public int Id { get; }
            public string Description { get; }
            public int DisplayOrder { get; }
            public int? TranslationTextId { get; }
            public string TranslationText { get; }
            public bool IsActive { get; }
            public bool IsAllowed { get; }
        }

        /// <summary>
        /// This is one shared instance that cannot be changed, so checking whether a culture is
        /// Empty works by reference.
        /// </summary>
        public static readonly ICulture Empty = new EmptyCulture();

        private string _code;
        public string Code
        {
            get => this._code;
            set => _code = value;
        }

        private int _id;
        public int Id
        {
            get => this._id;
            set => _id = value;
        }

        private string _description;
        public string Description
        {
            get => this._description;
            set => _description = value;
        }

        private int _displayOrder;
        public int DisplayOrder
        {
            get => this._displayOrder;
            set => _displayOrder = value;
        }

        /// <summary>
        /// TranslationTextId and TranslationText are separate fields, so setting one leaves the
        /// other unchanged and callers must keep them consistent themselves.
        /// </summary>
        private int? _translationTextId;
        public int? TranslationTextId
        {
            get => this._translationTextId;
            set => _translationTextId = value;
        }

        private string _translationText;
        public string TranslationText
        {
            get => this._translationText;
            set => _translationText = value;
        }

        private bool _isActive;
        public bool IsActive
        {
            get => this._isActive;
            set => _isActive = value;
        }

        private bool _isAllowed;
        public bool IsAllowed
        {
            get => this._isAllowed;
            set => _isAllowed = value;
        }
    }
}
