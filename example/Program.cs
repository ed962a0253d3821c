// The start: the host's part that Unity plays on a phone. It starts the web stand-in, points the
// HTTP proxy at it (no request leaves this machine), loads the scene and reads typed commands.
using System;
using System.Net;
using System.Net.Http;
using Stubs;

public static class Program
{
    public static void Main()
    {
        using (WebPage web = new WebPage())
        {
            HttpClient.DefaultProxy = new WebProxy(web.address);
            Host.Start();
            for (string line = Console.ReadLine(); line != null && Host.Run(line); line = Console.ReadLine()) { }
        }
    }
}
