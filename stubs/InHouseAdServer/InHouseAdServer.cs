/*
 * Stand-in for the in-house ad server (an outside service): a plain HTTP server on this machine
 * that serves the files of a folder under its URL (the ad list <bundle id>.xml and its images) and
 * keeps the paths asked for in Requests. In a served list, {server} becomes the server's URL.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace InHouseAdServer
{
    public static class AdServer
    {
        public static readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();
        private static HttpListener _listener;

        /// <summary>Serves folder at url (e.g. http://localhost:8765/ad/); later calls do nothing.</summary>
        public static void Start(string url, string folder)
        {
            if (_listener != null) return;
            _listener = new HttpListener();
            _listener.Prefixes.Add(url);
            _listener.Start();
            var root = new System.Uri(url).AbsolutePath;
            Task.Run(async () =>
            {
                while (true)
                {
                    var context = await _listener.GetContextAsync();
                    var path = context.Request.Url.AbsolutePath;
                    Requests.Enqueue(path);
                    var file = path.StartsWith(root) ? Path.Combine(folder, path.Substring(root.Length)) : null;
                    if (File.Exists(file))
                    {
                        var bytes = File.ReadAllBytes(file);
                        if (file.EndsWith(".xml")) bytes = Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(bytes).Replace("{server}", url));
                        await context.Response.OutputStream.WriteAsync(bytes);
                    }
                    else context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            });
        }
    }
}
