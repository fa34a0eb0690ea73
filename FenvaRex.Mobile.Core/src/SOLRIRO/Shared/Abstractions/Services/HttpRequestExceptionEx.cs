using System.Net.Http;

namespace SOLRIRO.Shared.Abstractions.Services
{
    /// <summary>
    /// An HTTP request's failure that keeps what the server answered: the response's type and its body.
    /// </summary>
    public class HttpRequestExceptionEx : HttpRequestException
    {
        public HttpRequestExceptionEx(string message, string responseType, string response)
            : base(message)
        {
            ResponseType = responseType;
            Response = response;
        }

        public string ResponseType { get; }

        public string Response { get; }
    }
}
