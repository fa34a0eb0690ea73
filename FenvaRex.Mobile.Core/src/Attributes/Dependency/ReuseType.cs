/*
 * Lifetimes for ReuseAttribute; Transient is its only value.
 */
namespace FenvaRex.Mobile.Core.Attributes.Dependency
{
    public enum ReuseType
    {
        Transient
    }
}
