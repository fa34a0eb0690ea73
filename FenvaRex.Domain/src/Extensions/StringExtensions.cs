namespace FenvaRex.Domain.Extensions
{
    using System.Security.Cryptography;
    using System.Text;

    public static class StringExtensions
    {
        /// <summary>
        /// Lower-case hex MD5 digest of the UTF-8 bytes.
        /// </summary>
        public static string CalculateMd5Hash(this string value) =>
            Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(value))).ToLowerInvariant();
    }
}
