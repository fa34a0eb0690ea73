/*
 * Names four conditions an assertion annotation can check: true, false, null, not null.
 */
namespace FenvaRex.Mobile.Droid.Annotations
{
    public enum AssertionConditionType
    {
        IS_TRUE,
        IS_FALSE,
        IS_NULL,
        IS_NOT_NULL
    }
}
