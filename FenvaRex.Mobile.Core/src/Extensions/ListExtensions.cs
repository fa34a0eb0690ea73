/*
 * Adds a menu section to a list only when the section has at least one menu item, so empty
 * sections are skipped.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
namespace FenvaRex.Mobile.Core.Extensions
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    public static partial class ListExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddSectionIfHasItems(this IList<IMenuSectionPO> collection, IMenuSectionPO section)
        {
            // A null MenuItems makes Any throw.
            if (section.MenuItems.Any())
                collection.Add(section);
        }
    }
}
