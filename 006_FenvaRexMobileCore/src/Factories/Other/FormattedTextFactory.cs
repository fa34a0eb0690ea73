using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Other
{
    /// <summary>
    /// Has no dependencies and builds formatted text only from its arguments.
    /// </summary>
    public class FormattedTextFactory : IFormattedTextFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FormattedTextFactory()
        {
        }
    }
}
