/*
 * Names integer culture codes for supported languages as public constants; Default and EnglishGB
 * hold the same value, so code comparing against either name matches the same culture.
 */
namespace FenvaRex.Domain.Constants
{
    public class CultureCodes
    {
        public const int Default = 69; // English GB (culture code 69) is the default
        public const int Germany = 7;
        public const int EnglishUS = 9;
        public const int French = 11;
        public const int Japanese = 16;
        public const int Italian = 15;
        public const int Polish = 20;
        public const int Russian = 23;
        public const int EnglishGB = 69;
        public const int Portuguese = 75;
        public const int Spanish = 85;
        public const int Arabic = 162;
        public const int Chinese = 161;
    }
}
