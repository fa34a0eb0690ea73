/*
 * Keys naming the default stop kind: normal, trailing or guaranteed.
 */
namespace FenvaRex.Domain.Enums;

public enum DefaultStopTypeKey
{
    Normal,
    Trailing,
    Guaranteed
}
