using System.Collections.Generic;
using FenvaRex.Mobile.Core.Models.Dev.Base;
using FenvaRex.Mobile.Core.Models.Dev.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Dev
{
    /// <summary>
    /// A developer menu entry that holds a list of switchable options beneath it.
    /// </summary>
    public class NestedDevOption : DevOptionBase
    {
        public NestedDevOption(string key, IList<ISelectableDevOption> options) : base(key)
        {
            Options = options;
        }

        public IList<ISelectableDevOption> Options { get; }
    }
}
