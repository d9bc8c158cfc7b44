// Stand-in for the HttpServer library (not served by any registry here): own code written for
// MAESTROportal from the calls in src/HttpWebServer.cs, replacing HttpServer.Headers.
namespace HttpServer.Headers
{
    public enum ConnectionType
    {
        Close,
        KeepAlive
    }

    public class ConnectionHeader
    {
        public ConnectionType Type { get; set; }
    }
}
