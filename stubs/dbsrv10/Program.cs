// Stand-in for the database server dbsrv10.exe and its HTTP web service: answers each request on
// the port of its http(port=N) option with an HTML table of the rows of the view phone.root, read
// as phone_user from the local PostgreSQL database named after the database file (first argument).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

static class Program
{
    static void Main(string[] args)
    {
        string file = args[0];
        string database = Path.GetFileNameWithoutExtension(file.Substring(file.LastIndexOfAny(new[] { '\\', '/' }) + 1));
        string port = Regex.Match(string.Join(" ", args), @"http\(port=(\d+)\)").Groups[1].Value;
        var listener = new HttpListener();
        listener.Prefixes.Add("http://localhost:" + port + "/");
        try
        {
            listener.Start();
        }
        catch (System.ComponentModel.Win32Exception)
        {
            // Another instance already serves the port.
            return;
        }
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            var page = new StringBuilder("<html><body><table>\n<tr>");
            using (var conn = new NpgsqlConnection("Host=localhost;Username=phone_user;Password=sql;Database=" + database))
            {
                conn.Open();
                using (NpgsqlDataReader reader = new NpgsqlCommand("SELECT * FROM phone.root", conn).ExecuteReader())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                        page.Append("<th>" + WebUtility.HtmlEncode(reader.GetName(i)) + "</th>");
                    while (reader.Read())
                    {
                        page.Append("</tr>\n<tr>");
                        for (int i = 0; i < reader.FieldCount; i++)
                            page.Append("<td>" + WebUtility.HtmlEncode(Convert.ToString(reader.GetValue(i))) + "</td>");
                    }
                }
            }
            byte[] body = Encoding.UTF8.GetBytes(page.Append("</tr>\n</table></body></html>").ToString());
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
