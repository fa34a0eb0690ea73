/*
 * The lowercase strings true and false, for setting a script property.
 */
namespace FenvaRex.Domain.Constants
{
    public static class JsScriptsConstants
    {
        public const string SetPropertyEnabled = "true";
        public const string SetPropertyDisabled = "false";
    }
}
