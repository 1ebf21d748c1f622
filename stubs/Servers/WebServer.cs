// Stand-in for the web services the client calls over HTTP: the SDK's token check, the fsdk user
// lookup and the charge server's payment notices. It is also the HTTP proxy for the .example hosts
// the code names (such requests arrive in absolute form), so it routes by path alone. It prints every
// request and keeps it in Requests; nothing is ever paid.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

public class WebServer
{
    public List<string> Requests = new List<string>();
    readonly TcpListener _listener;

    public WebServer(int port) { _listener = new TcpListener(IPAddress.Loopback, port); }

    public void Start()
    {
        Listen(_listener, Serve);
    }

    /// <summary>Starts the listener and serves each connection on a thread of its own.</summary>
    public static void Listen(TcpListener listener, Action<TcpClient> serve)
    {
        listener.Start();
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
        }) { IsBackground = true }.Start();
    }

    void Serve(TcpClient client)
    {
        using (client)
        {
            NetworkStream stream = client.GetStream();
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            string[] requestLine = (reader.ReadLine() ?? string.Empty).Split(' ');
            if (requestLine.Length < 2) return;
            int length = 0;
            for (string header = reader.ReadLine(); !string.IsNullOrEmpty(header); header = reader.ReadLine())
                if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(header.Substring(15).Trim());
            char[] body = new char[length];
            reader.ReadBlock(body, 0, length);
            string target = requestLine[1];
            Console.WriteLine("[web] " + requestLine[0] + " " + target);
            lock (Requests) Requests.Add(requestLine[0] + " " + target);

            Uri uri = new Uri(target.StartsWith("/") ? "http://127.0.0.1" + target : target);
            string answer = Answer(requestLine[0], uri.AbsolutePath, HttpUtility.ParseQueryString(uri.Query));
            byte[] bytes = Encoding.UTF8.GetBytes(answer ?? "not found");
            string head = "HTTP/1.1 " + (answer == null ? "404 Not Found" : "200 OK") + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: "
                + bytes.Length + "\r\nConnection: close\r\n\r\n";
            stream.Write(Encoding.ASCII.GetBytes(head));
            stream.Write(bytes);
        }
    }

    static string Answer(string method, string path, NameValueCollection query)
    {
        string token = query["token"];
        if (path == "/index.php" && query["a"] == "checkToken")
            return string.IsNullOrEmpty(token) ? "{\"code\":\"1\"}" : "{\"code\":\"0\"}";
        if (path == "/fsdk/android/user/get")
            return string.IsNullOrEmpty(token) ? "{\"code\":\"1\"}" : "{\"code\":\"0\",\"data\":{\"guid\":\"" + Guid(token) + "\"}}";
        if (method == "POST" && (path == "/qqpay" || path == "/wechatpay"))
            return "ok";
        return null;
    }

    /// <summary>The fsdk user id of a token.</summary>
    public static string Guid(string token)
    {
        return "ql" + Convert.ToHexString(System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(token))).Substring(0, 12).ToLowerInvariant();
    }
}
