/*
 * Wraps one HttpClient as a single browser session against the running site. It keeps cookies
 * between requests and leaves redirects unfollowed, so tests can sign in once and then read each
 * raw response and its Location header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using eSalesPro.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace eSalesPro.Tests
{
    // A browser's view of the running site: one cookie session, no automatic redirects.
    public class Site
    {
        public static readonly string Url = Environment.GetEnvironmentVariable("ESALESPRO_URL") ?? "http://127.0.0.1:8080";
        /// <summary>
        /// The cookie container carries the login cookie to later requests. With automatic
        /// redirects off, a 302 stays in Last, and Redirect can read its target instead of the page
        /// it points to.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { BaseAddress = new Uri(Url) };
        /// <summary>
        /// Holds the response to the most recent request, replaced on every Get or Post. Its status
        /// is checked by tests that expect an empty body.
        /// </summary>
        public HttpResponseMessage Last;

        public static Site SignedIn()
        {
            var site = new Site();
            site.Post("/Home/Login", "username", "admin", "password", "admin");
            return site;
        }

        public string Get(string path)
        {
            Last = client.GetAsync(path).Result;
            return Last.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// fields alternate between name and value, for example ("username", "admin", "password",
        /// "admin"). An odd count throws IndexOutOfRangeException when reading the value for the
        /// last name.
        /// </summary>
        public string Post(string path, params string[] fields)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2)
                pairs.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            Last = client.PostAsync(path, new FormUrlEncodedContent(pairs)).Result;
            return Last.Content.ReadAsStringAsync().Result;
        }

        public static MultipartFormDataContent Form(params string[] fields)
        {
            var form = new MultipartFormDataContent();
            for (int i = 0; i < fields.Length; i += 2)
                form.Add(new StringContent(fields[i + 1]), fields[i]);
            return form;
        }

        public string Post(string path, MultipartFormDataContent form)
        {
            Last = client.PostAsync(path, form).Result;
            return Last.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Gives null when the last response had no Location header, that is, when it was not a
        /// redirect.
        /// </summary>
        public string Redirect
        {
            get { return Last.Headers.Location == null ? null : Last.Headers.Location.OriginalString; }
        }

        public static string Unique(string prefix)
        {
            // Format "N" gives 32 hex digits with no dashes. The first 8 are kept, so Unique("SN")
            // gives "SN" followed by 8 hex characters.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }
    }
}
