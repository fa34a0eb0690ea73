/*
 * Lookup is a settable reference entry with an Id, description, display order, optional
 * translation and two flags, the same members as Culture apart from Code. Fields start at 0, null
 * or false until assigned, and no setter checks or links values.
 */
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Represents a look up reference.
    /// </summary>
    internal class Lookup : ILookup
    {
        private int _id;
        public int Id { get => _id; set { _id = value; } }

        private string _description;
        public string Description { get => _description; set { _description = value; } }

        private int _displayOrder;
        public int DisplayOrder { get => _displayOrder; set { _displayOrder = value; } }

        /// <summary>
        /// Null means there is no translation Id; TranslationText is stored on its own and is not
        /// cleared or changed when this changes.
        /// </summary>
        private int? _translationTextId;
        public int? TranslationTextId { get => _translationTextId; set { _translationTextId = value; } }

        private string _translationText;
        public string TranslationText { get => _translationText; set { _translationText = value; } }

        private bool _isActive;
        public bool IsActive { get => _isActive; set { _isActive = value; } }

        private bool _isAllowed;
        public bool IsAllowed { get => _isAllowed; set { _isAllowed = value; } }
    }
}
