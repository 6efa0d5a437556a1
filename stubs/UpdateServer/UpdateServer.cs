// Stand-in for the program's update server (an outside server that can't be had here).
// It answers the update check the main window makes (UpdateInfoAll.ashx?ProgramType=...[&VersionOnly=False])
// with the XML the program reads (Version, Description, FileURL), computed from an offer folder:
//   <folder>/version.txt  first line: the offered version; the other lines: the description
//   <folder>/<installer>  the one other file in the folder, served under /files/<name>
// A sub-folder named after the ProgramType, where present, is that program type's offer.
// Usage: mono UpdateServer.exe <port> <offer-folder>     (listens on http://127.0.0.1:<port>/)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

static class UpdateServer
{
    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: UpdateServer.exe <port> <offer-folder>");
            return 2;
        }
        string prefix = "http://127.0.0.1:" + args[0] + "/";
        string root = Path.GetFullPath(args[1]);
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Console.WriteLine("Update server on " + prefix + "UpdateInfoAll.ashx offering " + root);
        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            try
            {
                Answer(ctx, prefix, root);
            }
            catch (Exception e)
            {
                ctx.Response.StatusCode = 500;
                Console.Error.WriteLine(e.Message);
            }
            ctx.Response.Close();
        }
    }

    static void Answer(HttpListenerContext ctx, string prefix, string root)
    {
        string path = ctx.Request.Url.AbsolutePath;
        string type = ctx.Request.QueryString["ProgramType"] ?? string.Empty;
        string folder = type.Length > 0 && Directory.Exists(Path.Combine(root, type)) ? Path.Combine(root, type) : root;
        string installer = Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileName(f) != "version.txt");
        if (path.StartsWith("/files/"))
        {
            string file = Path.Combine(folder, Path.GetFileName(path));
            if (!File.Exists(file))
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            byte[] data = File.ReadAllBytes(file);
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            return;
        }
        if (!path.EndsWith("/UpdateInfoAll.ashx"))
        {
            ctx.Response.StatusCode = 404;
            return;
        }
        string[] lines = File.ReadAllLines(Path.Combine(folder, "version.txt"));
        XElement info = new XElement("UpdateInfo", new XElement("Version", lines[0].Trim()));
        if (string.Equals(ctx.Request.QueryString["VersionOnly"], "False", StringComparison.OrdinalIgnoreCase))
        {
            info.Add(new XElement("Description", string.Join("\r\n", lines.Skip(1))));
            info.Add(new XElement("FileURL", installer == null ? string.Empty : prefix + "files/" + Uri.EscapeDataString(Path.GetFileName(installer))));
        }
        byte[] body = Encoding.UTF8.GetBytes(info.ToString());
        ctx.Response.ContentType = "text/xml; charset=utf-8";
        ctx.Response.ContentLength64 = body.Length;
        ctx.Response.OutputStream.Write(body, 0, body.Length);
    }
}
