/*
 * Registers a Mapster conversion from developer-menu options to their row presentation objects.
 * Each option is handed to the static Create, which picks the row type from the option's runtime
 * interface. The rows are built from the option's key, nested flag and its command or change
 * callback.
 */
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.Models.Dev.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Dev;
using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;
using Mapster;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Maps
{
    public class DevOptionsPOMap : Domain.Adapter.Maps.Interfaces.IMap
    {
        public void Register()
        {
            // Create checks the clickable interface first, so an option implementing both
            // interfaces becomes a clickable row. An option matching neither becomes a clickable
            // row with a null command. The discard arm also matches null, so a null option throws
            // when its Key is read.
            TypeAdapterConfig<IDevOption, IDevOptionPO>.NewConfig().MapWith(option => Create(option));
        }

        /// <summary>
        /// Tappable options (the nested lists and their group too) become tappable rows, switchable
        /// ones switch rows.
        /// </summary>
        private static IDevOptionPO Create(IDevOption option) => option switch
        {
            IClickableDevOption clickable => new ClickableDevOptionPO(clickable.Key, clickable.IsNested, clickable.ClickCommand),
            ISelectableDevOption selectable => new SelectableDevOptionPO(selectable.Key, selectable.IsEnabled, selectable.IsNested, selectable.ChangedAction),
            _ => new ClickableDevOptionPO(option.Key, option.IsNested, null)
        };
    }
}
