/*
 * Reports which of two dialog buttons was chosen, or cancellation.
 */
namespace FenvaRex.Mobile.Core.Common;

public enum DialogOption
{
    First = 0,
    Second = 1,
    Canceled = 2
}
