/*
 * Turns the bytes of an NSData into lowercase hexadecimal, two digits per byte. For example, bytes
 * 0x0A and 0xFF give "0aff".
 */
using System;
using System.Linq;
using Foundation;

namespace FenvaRex.Mobile.iOS.Extensions.Api
{
    public static class NSDataExtensions
    {
        public static string ToHexString(this NSData data)
        {
            return String.Concat(data.ToArray().Select(it => string.Join("", it.ToString("x2"))));
        }
    }
}
