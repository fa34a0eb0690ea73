namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Account currency and operator ids that mark Anotar users (see User.UserType).
    /// </summary>
    internal static class Constants
    {
        // The values are not in the sources: these match no account until they are set.
        public const string ANOTAR_CURRENCY = null;
        public const int ANOTAR_OPERATORID = -1;
        public const int ANOTAR_OPERATORID_OLD = -1;
        public const int ANOTAR_OPERATORID_OLD_2 = -1;
        public const int ANOTAR_OPERATORID_EQ = -1;
        public const int ANOTAR_OPERATORID_EQ_2 = -1;
    }
}
