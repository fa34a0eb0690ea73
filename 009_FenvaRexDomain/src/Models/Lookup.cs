using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Represents a look up reference.
    /// </summary>
    internal class Lookup : ILookup
    {
        /// <summary>
        /// Every member is set-only and no field is read in this class, so assigned values cannot
        /// be read back through it.
        /// </summary>
        private int _id;
        public int Id { set { _id = value; } }

        private string _description;
        public string Description { set { _description = value; } }

        private int _displayOrder;
        public int DisplayOrder { set { _displayOrder = value; } }

        private int? _translationTextId;
        public int? TranslationTextId { set { _translationTextId = value; } }

        private string _translationText;
        public string TranslationText { set { _translationText = value; } }

        private bool _isActive;
        public bool IsActive { set { _isActive = value; } }

        /// <summary>
        /// Stored separately from IsActive; nothing here links the two flags.
        /// </summary>
        private bool _isAllowed;
        public bool IsAllowed { set { _isAllowed = value; } }
    }
}
