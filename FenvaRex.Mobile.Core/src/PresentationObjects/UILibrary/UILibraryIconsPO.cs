/*
 * Builds a fixed catalogue of icon entries. The constructor fills IconsCollection with 35
 * UILibraryIconPO objects, each with an image file name and a path made of a folder plus that same
 * file name. The first 26 sit under "ICONS A-D" and the last 9 under "ICONS TY". The list keeps
 * the insertion order shown below, and every new instance gets its own fresh list. Because the
 * property is a publicly settable plain List, callers can add or remove entries, or swap the whole
 * list, after construction.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.UILibrary
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

    [DebuggerDisplay("Title: {Title}")]
    public class UILibraryIconsPO : POBase
    {
        #region Constructors

        /// <summary>
        /// Takes no parameters, so the catalogue is complete as soon as the object is created and
        /// no input changes its contents.
        /// </summary>
        public UILibraryIconsPO()
        {
            // Each ImagePath must end in its own ImageName, e.g. "ICONS TY/ic_sell.png" ends in
            // "ic_sell.png"; editing one without the other makes the pair disagree. All 35
            // ImageName values are distinct, so a lookup by name finds at most one entry. Most
            // names start with "ic_", but "in_progress.png" and "order_type_not_available.png" do
            // not, so code that filters by that prefix would skip them. Near-identical names such
            // as "ic_setting_stop1.png" and "ic_setting_stop.png" are separate files in different
            // folders.
            IconsCollection = new List<UILibraryIconPO>()
                              {
                                  new UILibraryIconPO { ImageName = "ic_no_sign.png", ImagePath = "ICONS A-D/ic_no_sign.png" },
                                  new UILibraryIconPO { ImageName = "in_progress.png", ImagePath = "ICONS A-D/in_progress.png" },
                                  new UILibraryIconPO { ImageName = "ic_not_steady.png", ImagePath = "ICONS A-D/ic_not_steady.png" },
                                  new UILibraryIconPO { ImageName = "order_type_not_available.png", ImagePath = "ICONS A-D/order_type_not_available.png" },
                                  new UILibraryIconPO { ImageName = "ic_ask.png", ImagePath = "ICONS A-D/ic_ask.png" },
                                  new UILibraryIconPO { ImageName = "ic_arrow_up_filled.png", ImagePath = "ICONS A-D/ic_arrow_up_filled.png" },
                                  new UILibraryIconPO { ImageName = "ic_caret_down_filled.png", ImagePath = "ICONS A-D/ic_caret_down_filled.png" },
                                  new UILibraryIconPO { ImageName = "ic_delete.png", ImagePath = "ICONS A-D/ic_delete.png" },
                                  new UILibraryIconPO { ImageName = "ic_arrow_down_filled.png", ImagePath = "ICONS A-D/ic_arrow_down_filled.png" },
                                  new UILibraryIconPO { ImageName = "ic_caret_up_filled.png", ImagePath = "ICONS A-D/ic_caret_up_filled.png" },
                                  new UILibraryIconPO { ImageName = "ic_inside_ordinary.png", ImagePath = "ICONS A-D/ic_inside_ordinary.png" },
                                  new UILibraryIconPO { ImageName = "ic_setting_stop1.png", ImagePath = "ICONS A-D/ic_setting_stop1.png" },
                                  new UILibraryIconPO { ImageName = "ic_bid.png", ImagePath = "ICONS A-D/ic_bid.png" },
                                  new UILibraryIconPO { ImageName = "ic_unsteady.png", ImagePath = "ICONS A-D/ic_unsteady.png" },
                                  new UILibraryIconPO { ImageName = "ic_message.png", ImagePath = "ICONS A-D/ic_message.png" },
                                  new UILibraryIconPO { ImageName = "ic_attention.png", ImagePath = "ICONS A-D/ic_attention.png" },
                                  new UILibraryIconPO { ImageName = "ic_connection_error.png", ImagePath = "ICONS A-D/ic_connection_error.png" },
                                  new UILibraryIconPO { ImageName = "ic_more.png", ImagePath = "ICONS A-D/ic_more.png" },
                                  new UILibraryIconPO { ImageName = "ic_calendar.png", ImagePath = "ICONS A-D/ic_calendar.png" },
                                  new UILibraryIconPO { ImageName = "ic_tick.png", ImagePath = "ICONS A-D/ic_tick.png" },
                                  new UILibraryIconPO { ImageName = "ic_refresh.png", ImagePath = "ICONS A-D/ic_refresh.png" },
                                  new UILibraryIconPO { ImageName = "ic_cross.png", ImagePath = "ICONS A-D/ic_cross.png" },
                                  new UILibraryIconPO { ImageName = "ic_four_arrow.png", ImagePath = "ICONS A-D/ic_four_arrow.png" },
                                  new UILibraryIconPO { ImageName = "ic_four_arrow2.png", ImagePath = "ICONS A-D/ic_four_arrow2.png" },
                                  new UILibraryIconPO { ImageName = "ic_four_arrow_close.png", ImagePath = "ICONS A-D/ic_four_arrow_close.png" },
                                  new UILibraryIconPO { ImageName = "ic_buy.png", ImagePath = "ICONS A-D/ic_buy.png" },
                                  new UILibraryIconPO { ImageName = "ic_triangle_filled.png", ImagePath = "ICONS TY/ic_triangle_filled.png" },
                                  new UILibraryIconPO { ImageName = "ic_sell.png", ImagePath = "ICONS TY/ic_sell.png" },
                                  new UILibraryIconPO { ImageName = "ic_www_link.png", ImagePath = "ICONS TY/ic_www_link.png" },
                                  new UILibraryIconPO { ImageName = "ic_steady.png", ImagePath = "ICONS TY/ic_steady.png" },
                                  new UILibraryIconPO { ImageName = "ic_triangle.png", ImagePath = "ICONS TY/ic_triangle.png" },
                                  new UILibraryIconPO { ImageName = "ic_settings.png", ImagePath = "ICONS TY/ic_settings.png" },
                                  new UILibraryIconPO { ImageName = "ic_setting_stop.png", ImagePath = "ICONS TY/ic_setting_stop.png" },
                                  new UILibraryIconPO { ImageName = "ic_triangle_bottom_filled.png", ImagePath = "ICONS TY/ic_triangle_bottom_filled.png" },
                                  new UILibraryIconPO { ImageName = "ic_underline_graph.png", ImagePath = "ICONS TY/ic_underline_graph.png" },
                              };
        }

        #endregion

        #region Properties

        /// <summary>
        /// Replacing this list drops the built-in catalogue for that instance only; the constructor
        /// is the only code here that fills it.
        /// </summary>
        public List<UILibraryIconPO> IconsCollection { get; set; }

        #endregion
    }
}
