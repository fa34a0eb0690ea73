/*
 * Immutable holder for one title string, fixed at construction and read through Title.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.UILibrary
{
    using System.Diagnostics;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

    /// <summary>
    /// The debugger shows the title instead of the type name.
    /// </summary>
    [DebuggerDisplay("Title: {Title}")]
    public class HeaderPO : POBase
    {
        #region Fields

        private readonly string _title;

        #endregion

        #region Constructors

        /// <inheritdoc />
        public HeaderPO(string title)
        {
            _title = title;
        }

        #endregion

        #region Properties

        public string Title => _title;

        #endregion
    }
}
