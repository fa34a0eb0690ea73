/*
 * Supplies a one-item list of modal presentation entries. The constructor builds a
 * ModalPresentationItemPO from an HTML fragment with inline styling and a null second argument,
 * exposed through the settable IconsCollection.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.UILibrary
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

    [DebuggerDisplay("Title: {Title}")]
    public class UILibraryModalPresentationPO : POBase
    {
        #region Constructors

        public UILibraryModalPresentationPO()
        {
            // The markup is a literal string, so its inner quotes are escaped; each instance gets
            // a fresh list.
            IconsCollection = new List<ModalPresentationItemPO>()
                              {
		                          new ModalPresentationItemPO("<p class=\"pureHTML\">we do it <span style=\"font-weight: 700;color:lawngreen;\"><b>different</b></span></p>", null )
                              };
        }

        #endregion

        #region Properties

        public List<ModalPresentationItemPO> IconsCollection { get; set; }

        #endregion
    }
}
