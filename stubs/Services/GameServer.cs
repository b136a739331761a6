// Stand-in for a game's REST server (FlappyBird's tutorial, score and asset-log calls): an HTTP
// listener on 127.0.0.1, started by the host or a test, that records each request ("METHOD
// path?query body") and answers 200 with an empty body.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

public static class GameServer
{
    static string url;
    public static readonly List<string> Requests = new List<string>();
    public static System.Action<string> OnRequest;

    static GameServer() { Engine.Resetting += () => { lock (Requests) Requests.Clear(); }; }

    /// <summary>Listens on a free port of 127.0.0.1 (once) and returns the base address.</summary>
    public static string Start()
    {
        if (url != null) return url;
        var port = new TcpListener(IPAddress.Loopback, 0);
        port.Start();
        url = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}";
        port.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add(url + "/");
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                HttpListenerContext c = listener.GetContext();
                string request = c.Request.HttpMethod + " " + c.Request.Url.PathAndQuery + " " + new StreamReader(c.Request.InputStream).ReadToEnd();
                lock (Requests) Requests.Add(request);
                OnRequest?.Invoke(request);
                c.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return url;
    }
}
