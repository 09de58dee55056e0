// Stands in for the program's update server (the maker's web server), which can't be had here: an
// HttpListener on 127.0.0.1 that answers the three kinds of request the program sends to the
// address of its UpdateServer setting.
//   /fileadmin/Download/<channel>/build.inf   the build file the update check reads: [LastBuild]
//       with Version, Download, Description and MD5 of the newest build published in the folder
//       <folder>/<channel>/. Each build is a subfolder named by its version, holding the setup
//       file and a description.txt; the MD5 is computed from the setup file as it was when the
//       server started (when it published the builds), so a file changed later is caught.
//   /fileadmin/Download/<path>                 a file of the folder (the download of a setup).
//   /activation/logexception.php?<fields>      an error report: its query's fields are appended
//       to <folder>/errors.log.
// Usage: UpdateServer.exe <port> <folder>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace UpdateServer
{
    static class Program
    {
        const string Downloads = "/fileadmin/Download/";

        static string _folder;

        /// <summary>The MD5 of each published setup file, by its full path.</summary>
        static readonly Dictionary<string, string> _published = new Dictionary<string, string>();

        static void Main(string[] args)
        {
            _folder = Path.GetFullPath(args[1]);
            foreach (var channel in Directory.GetDirectories(_folder))
                foreach (var build in Directory.GetDirectories(channel))
                {
                    var setup = SetupFile(build);
                    if (setup != null)
                        _published[setup] = MD5Of(setup);
                }

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("update server on " + listener.Prefixes.First() + ", folder " + _folder);
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Answer(context.Request, context.Response);
                }
                catch (Exception e)
                {
                    Console.WriteLine(context.Request.Url + ": " + e.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        static void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
            Console.WriteLine(request.HttpMethod + " " + path);
            if (path == "/activation/logexception.php")
            {
                var report = new StringBuilder("--- error report " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine);
                foreach (string key in request.QueryString.AllKeys)
                    report.AppendLine(key + ": " + request.QueryString[key]);
                File.AppendAllText(Path.Combine(_folder, "errors.log"), report.ToString());
                Send(response, Encoding.UTF8.GetBytes("OK"));
                return;
            }
            if (!path.StartsWith(Downloads))
            {
                response.StatusCode = 404;
                return;
            }
            string file = Path.Combine(_folder, path.Substring(Downloads.Length));
            if (Path.GetFileName(file) == "build.inf")
            {
                string channel = Path.GetDirectoryName(file);
                var last = _published.Keys.Where(s => Path.GetDirectoryName(Path.GetDirectoryName(s)) == channel)
                    .OrderByDescending(s => new Version(Path.GetFileName(Path.GetDirectoryName(s)))).FirstOrDefault();
                if (last == null)
                {
                    response.StatusCode = 404;
                    return;
                }
                string build = Path.GetDirectoryName(last);
                string download = request.Url.GetLeftPart(UriPartial.Authority) + Downloads +
                    last.Substring(_folder.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
                string description = File.ReadAllText(Path.Combine(build, "description.txt")).Trim().Replace(Environment.NewLine, " ");
                Send(response, Encoding.UTF8.GetBytes(
                    "[LastBuild]\r\n" +
                    "Version=" + Path.GetFileName(build) + "\r\n" +
                    "Download=" + download + "\r\n" +
                    "Description=" + description + "\r\n" +
                    "MD5=" + _published[last] + "\r\n"));
                return;
            }
            if (!File.Exists(file))
            {
                response.StatusCode = 404;
                return;
            }
            Send(response, File.ReadAllBytes(file));
        }

        /// <summary>The setup file of a build: the one file beside its description.</summary>
        static string SetupFile(string build) =>
            Directory.GetFiles(build).SingleOrDefault(f => Path.GetFileName(f) != "description.txt");

        static string MD5Of(string file)
        {
            using (var hash = MD5.Create())
            using (var stream = File.OpenRead(file))
                return BitConverter.ToString(hash.ComputeHash(stream)).Replace("-", "");
        }

        static void Send(HttpListenerResponse response, byte[] content)
        {
            response.ContentLength64 = content.Length;
            response.OutputStream.Write(content, 0, content.Length);
        }
    }
}
