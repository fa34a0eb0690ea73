using System.Collections.Generic;
using FenvaRex.Mobile.Core.Models.Dev.Base;
using FenvaRex.Mobile.Core.Models.Dev.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Dev
{
    /// <summary>
    /// Several nested developer options shown together as one menu entry; no screen of the tree lists
    /// them, so they are not kept.
    /// </summary>
    public class DevOptionsGroup : DevOptionBase
    {
        public DevOptionsGroup(params NestedDevOption[] options)
        {
        }

        public IDevOption AsDevOption() => this;
    }
}
