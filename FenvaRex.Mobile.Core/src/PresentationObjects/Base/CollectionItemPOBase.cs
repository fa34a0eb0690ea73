using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Base
{
    /// <summary>
    /// Base for selectable items in collections: a virtual Title, a write-only Selected flag and an
    /// intention flag. It starts with no automation id.
    /// </summary>
    public class CollectionItemPOBase : POBase, ICollectionItem
    {
        #region Fields

        /// <summary>
        /// A composite format whose placeholders appear in the order 1, 0, 2.
        /// </summary>
        private readonly string _automationSelectedTextFormat;
        private bool _selected;

        #endregion

        #region Constructors

        public CollectionItemPOBase()
            : base(null) =>
            this._automationSelectedTextFormat = "{1}_{0}{2}";

        #endregion

        #region ICollectionItem Members

        /// <summary>
        /// Null unless a derived class overrides it.
        /// </summary>
        public virtual string Title { get; }

        /// <summary>
        /// Write-only; the value is stored in _selected and can't be read back through this
        /// property.
        /// </summary>
        public virtual bool Selected
        {
            set { this._selected = value; }
        }

        public bool IsOpenedWithIntention { get; set; }

        #endregion
    }
}
