// Stand-in for the servers the PG app talks to (the VPN account API, the licence callout and the
// install reports), which are not to be had. It listens on this machine only. The VPN account API
// refuses every key and lists no location for it; the callout and the reports are taken and
// acknowledged. Run: PGServer.exe [prefix], by default http://127.0.0.1:8731/ (the PG app's
// shipped settings).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace PGServer
{
    public static class PGServer
    {
        public static void Main(string[] args)
        {
            using (HttpListener listener = Start(args.Length > 0 ? args[0] : "http://127.0.0.1:8731/"))
            {
                Console.WriteLine("Listening; press Enter to stop.");
                Console.ReadLine();
            }
        }

        /// <summary>
        /// Starts answering on the prefix (a loopback address) until the listener is closed.
        /// </summary>
        public static HttpListener Start(string prefix)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException || ex is InvalidOperationException)
                    {
                        return;
                    }
                    Answer(context);
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static void Answer(HttpListenerContext context)
        {
            using (var reader = new StreamReader(context.Request.InputStream))
                reader.ReadToEnd();
            string path = context.Request.Url.AbsolutePath;
            string reply;
            switch (path)
            {
                case "/authenticate_account":
                    reply = "{\"status\": false, \"message\": \"The activation key is not valid.\", \"cert\": null}";
                    break;
                case "/validate_key":
                    reply = "{\"status\": false}";
                    break;
                case "/clusters":
                    reply = "[]";
                    break;
                case "/licensecallout.php":
                case "/reportfirstrun.php":
                case "/reportrevwire.php":
                    reply = "OK";
                    break;
                default:
                    context.Response.StatusCode = 404;
                    reply = "";
                    break;
            }
            byte[] body = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
