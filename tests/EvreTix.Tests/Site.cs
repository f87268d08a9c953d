/*
 * Test helper shared by every test class. It offers a cookie-keeping HttpClient for the running
 * site, form posting that carries hidden fields over as a browser would, a ready logged-in
 * session, and direct SQL on the site's SQLite file. All tests share one site and one database, so
 * parallel test runs are turned off for the assembly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvreTix.Tests
{
    // One browser-like client with cookies against the site that `make test` starts on 127.0.0.1:8080.
    public class Site
    {
        /// <summary>
        /// Climbs five folders from the test build output and lands in src/EvreTixCMS, which holds
        /// App_Data and UploadFiles.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../src/EvreTixCMS/"));
        /// <summary>
        /// The cookie container keeps the forms-authentication cookie, so one Site stays logged in
        /// across requests.
        /// </summary>
        public readonly HttpClient Client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri("http://127.0.0.1:8080/"),
            Timeout = TimeSpan.FromMinutes(3)
        };

        public HttpResponseMessage Get(string url)
        {
            // the servers may still be starting: no answer, or nginx's 502 until Mono listens
            for (int i = 0; ; i++)
            {
                try
                {
                    // Result wraps connection failures in AggregateException; these are swallowed
                    // and retried while i is below 60, then thrown.
                    HttpResponseMessage response = Client.GetAsync(url).Result;
                    // A 502 is retried each second; on attempt 61 it is returned as is, so a site
                    // that never starts fails an assertion after about a minute.
                    if (response.StatusCode != HttpStatusCode.BadGateway || i == 60)
                        return response;
                }
                catch (AggregateException) when (i < 60)
                {
                }
                Thread.Sleep(1000);
            }
        }

        public string Html(string url) => Text(Get(url));

        // GETs the page, then posts it back with its hidden fields and the given name/value pairs
        public HttpResponseMessage Post(string url, params string[] fields)
        {
            // Even positions are field names; a hidden field with any of these names is dropped so
            // the caller's value wins, as with __EVENTTARGET.
            string[] names = fields.Where((f, i) => i % 2 == 0).ToArray();
            var form = new List<KeyValuePair<string, string>>();
            // The pattern needs type, name and value in that order within the tag; values are
            // HTML-decoded to undo the page's escaping.
            foreach (Match m in Regex.Matches(Html(url), "<input type=\"hidden\"[^>]*? name=\"([^\"]+)\"[^>]*? value=\"([^\"]*)\""))
                if (!names.Contains(m.Groups[1].Value))
                    form.Add(new(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value)));
            // Repeated names are kept, so a field such as Item can be posted several times.
            for (int i = 0; i < fields.Length; i += 2)
                form.Add(new(fields[i], fields[i + 1]));
            return Client.PostAsync(url, new FormUrlEncodedContent(form)).Result;
        }

        public static string Text(HttpResponseMessage response) => response.Content.ReadAsStringAsync().Result;

        public static Site LoggedIn()
        {
            Site site = new Site();
            // The cookie set by this login post stays in the new Site's client; the page reached
            // after the redirect is not checked.
            site.Post("manage/Login.aspx?ReturnUrl=%2fmanage%2fFlex%2fFlexItemManage.aspx", "txtUserName", "admin", "txtPassword", "admin888", "btnLogin", "登录");
            return site;
        }

        // runs SQL on the site's database with the sqlite3 command
        public static string Sql(string sql)
        {
            // sqlite3 prints each row on its own line with columns joined by a bar, which is the
            // form the tests compare against; Trim drops the final newline.
            var start = new ProcessStartInfo("sqlite3", new[] { Root + "App_Data/EvreTix.db", sql }) { RedirectStandardOutput = true };
            using Process p = Process.Start(start);
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }
    }
}
