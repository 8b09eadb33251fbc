using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Npgsql;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FI_FA_13.Tests
{
    /// <summary>
    /// A browser session against the running host: GET a page, then post it back as a browser does,
    /// keeping every field the form holds (hidden fields included) and setting __EVENTTARGET.
    /// </summary>
    public class Browser
    {
        public static readonly string BaseUrl = Environment.GetEnvironmentVariable("ALLEGRO_URL") ?? "http://127.0.0.1:8080/";
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        { BaseAddress = new Uri(BaseUrl) };

        public WebForm Get(string path)
        {
            return new WebForm(this, path, this.Send(new HttpRequestMessage(HttpMethod.Get, path)));
        }

        public HttpResponseMessage Send(HttpRequestMessage request)
        {
            return this.client.SendAsync(request).Result;
        }
    }

    /// <summary>A page as the browser holds it: its markup and the values of its form fields.</summary>
    public class WebForm
    {
        private readonly Browser browser;
        private readonly string path;
        public readonly string Html;
        public readonly Dictionary<string, string> Fields = new Dictionary<string, string>();

        public WebForm(Browser browser, string path, HttpResponseMessage response)
        {
            this.browser = browser;
            this.path = path;
            this.Html = response.Content.ReadAsStringAsync().Result;
            if (response.StatusCode != HttpStatusCode.OK) throw new Exception(path + ": " + response.StatusCode + "\n" + this.Html);
            foreach (Match input in Regex.Matches(this.Html, "<input[^>]*>"))
            {
                string name = Attr(input.Value, "name");
                string type = Attr(input.Value, "type") ?? "text";
                if (name == null || input.Value.Contains("disabled=") || type == "image") continue;
                if ((type == "checkbox" || type == "radio") && !input.Value.Contains("checked=")) continue;
                this.Fields[name] = Attr(input.Value, "value") ?? (type == "checkbox" ? "on" : string.Empty);
            }
            foreach (Match select in Regex.Matches(this.Html, "<select[^>]*>.*?</select>", RegexOptions.Singleline))
            {
                if (select.Value.Contains("disabled=")) continue;
                Match option = Regex.Match(select.Value, "<option[^>]*selected=[^>]*>");
                if (!option.Success) option = Regex.Match(select.Value, "<option[^>]*>");
                if (option.Success) this.Fields[Attr(select.Value, "name")] = Attr(option.Value, "value");
            }
        }

        /// <summary>Posts the form back with __EVENTTARGET set, after applying the changes (a null value unticks).</summary>
        public WebForm Post(string eventTarget, string eventArgument = "", params string[] changes)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>(this.Fields);
            for (int i = 0; i < changes.Length; i += 2)
            {
                if (changes[i + 1] == null) fields.Remove(changes[i]); else fields[changes[i]] = changes[i + 1];
            }
            fields["__EVENTTARGET"] = eventTarget;
            fields["__EVENTARGUMENT"] = eventArgument;
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, this.path)
            { Content = new FormUrlEncodedContent(fields) };
            return new WebForm(this.browser, this.path, this.browser.Send(request));
        }

        /// <summary>Clicks an image button (its name), after applying the changes.</summary>
        public WebForm Click(string button, params string[] changes)
        {
            return this.Post(string.Empty, string.Empty, changes.Concat(new[] { button + ".x", "1", button + ".y", "1" }).ToArray());
        }

        /// <summary>The client id the page puts the focus on.</summary>
        public string Focus => Regex.Match(this.Html, "CM_focus\\(\"([^\"]*)\"\\)").Groups[1].Value;

        /// <summary>The decoded text of the element with that id.</summary>
        public string Text(string id)
        {
            Match start = Regex.Match(this.Html, "<(\\w+)[^>]* id=\"" + Regex.Escape(id) + "\"[^>]*>");
            if (!start.Success) return string.Empty;
            // The element ends where its own closing tag balances the nested ones of the same name.
            int depth = 1, at = start.Index + start.Length;
            Match tag = new Regex("<(/?)" + start.Groups[1].Value + "[\\s>]").Match(this.Html, at);
            for (; tag.Success; tag = tag.NextMatch())
            {
                depth += tag.Groups[1].Value == "/" ? -1 : 1;
                if (depth == 0) break;
            }
            string inner = this.Html.Substring(at, tag.Index - at);
            return WebUtility.HtmlDecode(Regex.Replace(inner, "<[^>]*>", string.Empty)).Trim();
        }

        /// <summary>The markup of the element with that id (its opening tag).</summary>
        public string Tag(string id) => Regex.Match(this.Html, "<[^>]* id=\"" + Regex.Escape(id) + "\"[^>]*>").Value;

        public bool Disabled(string id) => this.Tag(id).Contains("disabled=");

        /// <summary>The option texts of a select, by its name.</summary>
        public string[] Options(string name)
        {
            string select = Regex.Match(this.Html, "<select[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>.*?</select>", RegexOptions.Singleline).Value;
            return Regex.Matches(select, "<option[^>]*>(.*?)</option>").Cast<Match>().Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToArray();
        }

        public static string Attr(string tag, string name)
        {
            Match match = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
        }
    }

    /// <summary>The database the host uses (connection string from src/Web.config).</summary>
    public static class Data
    {
        public static readonly string Root = FindRoot();
        private static readonly string connectionString = XDocument.Load(Path.Combine(Root, "src", "Web.config"))
            .Descendants("add").First(e => (string)e.Attribute("name") == "Allegro").Attribute("connectionString").Value;

        /// <summary>Lays the test data anew (tests/seed.sql) and puts the settings back.</summary>
        public static void Reset()
        {
            Exec(File.ReadAllText(Path.Combine(Root, "tests", "seed.sql")));
        }

        public static void Exec(string sql)
        {
            using (NpgsqlConnection con = new NpgsqlConnection(connectionString))
            {
                con.Open();
                new NpgsqlCommand(sql, con).ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql)
        {
            using (NpgsqlConnection con = new NpgsqlConnection(connectionString))
            {
                con.Open();
                return new NpgsqlCommand(sql, con).ExecuteScalar();
            }
        }

        private static string FindRoot()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "src", "Web.config"))) dir = dir.Parent;
            return dir.FullName;
        }
    }
}
