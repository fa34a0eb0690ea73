/*
 * A plain holder for one theme: its type, its named colors and whether it is enabled.
 */
using System.Collections.Generic;
using System.Drawing;

namespace FenvaRex.Mobile.Core.Enums.Theme
{
    public class ThemeDefinitionBase<T>
    {
        private T _type;
        /// <summary>
        /// Keyed by color name. It is null until assigned.
        /// </summary>
        private IDictionary<string, Color> _colors;
        private bool _enabled;

        public T Type
        {
            get => _type;
            set => _type = value;
        }

        public IDictionary<string, Color> Colors
        {
            get => _colors;
            set => _colors = value;
        }

        public bool Enabled
        {
            get => _enabled;
            set => _enabled = value;
        }
    }
}
