/*
 * Supplies the platform HTTP message handler, an Android-native handler created once per provider
 * instance with GZip and Deflate response decompression turned on.
 */
using System.Net;
using System.Net.Http;
using SOLRIRO.FenvaRex.Core.Factories;

namespace FenvaRex.Mobile.Droid.Handlers;

class DroidPlatformClientHandlerProvider : IPlatformClientHandlerProvider
{
    public HttpMessageHandler Handler { get; } = new Xamarin.Android.Net.AndroidMessageHandler
    {
        AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
    };
}
