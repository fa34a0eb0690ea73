using System.Collections.Generic;
using FenvaRex.Mobile.Core.Models.Dev.Base;
using FenvaRex.Mobile.Core.Models.Dev.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Dev
{
    /// <summary>
    /// A developer menu entry over a list of switchable options; no screen of the tree lists them, so
    /// they are not kept.
    /// </summary>
    public class NestedDevOption : DevOptionBase
    {
        public NestedDevOption(string key, IList<ISelectableDevOption> options) : base(key)
        {
        }
    }
}
