using System.Collections.Generic;
using FenvaRex.Mobile.Core.Models.Dev.Base;
using FenvaRex.Mobile.Core.Models.Dev.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Dev
{
    /// <summary>
    /// Several nested developer options shown together as one menu entry.
    /// </summary>
    public class DevOptionsGroup : DevOptionBase
    {
        public DevOptionsGroup(params NestedDevOption[] options)
        {
            Options = options;
        }

        public IReadOnlyList<NestedDevOption> Options { get; }

        public IDevOption AsDevOption() => this;
    }
}
