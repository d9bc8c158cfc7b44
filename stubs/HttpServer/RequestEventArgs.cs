// Stand-in for the HttpServer library (not served by any registry here): own code written for
// MAESTROportal from the calls in src/HttpWebServer.cs, replacing RequestEventArgs and the
// context, request and response it carries.
using System;
using System.IO;
using System.Net;
using HttpServer.Headers;

namespace HttpServer
{
    public class RequestEventArgs : EventArgs
    {
        internal RequestEventArgs(HttpContext context, HttpRequest request, HttpResponse response)
        {
            Context = context;
            Request = request;
            Response = response;
        }

        public HttpContext Context { get; private set; }

        public HttpRequest Request { get; private set; }

        public HttpResponse Response { get; private set; }
    }

    public class HttpContext
    {
        internal HttpContext(IPEndPoint remoteEndPoint, string formInputParams)
        {
            RemoteEndPoint = remoteEndPoint;
            FormInputParams = formInputParams;
        }

        public IPEndPoint RemoteEndPoint { get; private set; }

        // The request body as it came (still form-url-encoded); "" when there is none.
        public string FormInputParams { get; private set; }
    }

    public class HttpRequest
    {
        internal HttpRequest(string method, Uri uri)
        {
            Method = method;
            Uri = uri;
        }

        public string Method { get; private set; }

        public Uri Uri { get; private set; }
    }

    public class HttpResponse
    {
        private readonly MemoryStream body = new MemoryStream();

        internal HttpResponse()
        {
            Connection = new ConnectionHeader();
        }

        public ConnectionHeader Connection { get; private set; }

        public Stream Body
        {
            get { return body; }
        }

        internal byte[] GetBodyBytes()
        {
            return body.ToArray();
        }
    }
}
