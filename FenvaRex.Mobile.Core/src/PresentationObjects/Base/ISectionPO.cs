/*
 * Declares a presentation object section that exposes a title.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Base;

public interface ISectionPO : IPOBase
{
    string SectionTitle { get; }
}
