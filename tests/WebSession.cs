/*
 * Imitates a browser over HttpClient for the site tests. One cookie container keeps the login
 * across requests, and each response's body and redirect target are kept for the next call.
 * Submit, PostBack and Upload rebuild the form from the last page's HTML with regular expressions,
 * so the page must be fetched before it is posted.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace LorbeLia.Tests
{
    /// <summary>
    /// A browser session: cookies, the last page, and postbacks of that page's form with the
    /// values a browser would send (hidden fields, text boxes, ticked boxes, selected options)
    /// changed by the ones given.
    /// </summary>
    public class WebSession
    {
        private HttpClient _client;
        private CookieContainer _cookies = new CookieContainer();
        private string _html = string.Empty;
        private string _location;

        public WebSession(string baseUrl)
        {
            HttpClientHandler handler = new HttpClientHandler();
            handler.CookieContainer = _cookies;
            // Redirects are not followed, so a test can read the target from Location instead of
            // landing on the next page.
            handler.AllowAutoRedirect = false;
            _client = new HttpClient(handler);
            _client.BaseAddress = new Uri(baseUrl);
        }

        public string Html
        {
            get { return _html; }
        }

        /// <summary>
        /// Where the last response redirected to, or null.
        /// </summary>
        public string Location
        {
            get { return _location; }
        }

        /// <summary>
        /// The browser forgets its cookies, as when the session times out.
        /// </summary>
        public void ExpireCookies()
        {
            foreach (Cookie cookie in _cookies.GetCookies(_client.BaseAddress))
            {
                cookie.Expired = true;
            }
        }

        public string Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, path));
        }

        /// <summary>
        /// Posts the last page's form to path with the fields given as name, value pairs.
        /// </summary>
        public string Submit(string path, params string[] fields)
        {
            return Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = new FormUrlEncodedContent(FormFields(fields)) });
        }

        /// <summary>
        /// Posts a __doPostBack of the control with this UniqueID.
        /// </summary>
        public string PostBack(string path, string target, params string[] fields)
        {
            List<string> all = new List<string>(fields);
            // These pairs come after the caller's fields, and later pairs win in FormFields, so
            // they override any __EVENTTARGET passed in.
            all.AddRange(new string[] { "__EVENTTARGET", target, "__EVENTARGUMENT", string.Empty });
            return Submit(path, all.ToArray());
        }

        /// <summary>
        /// Posts the form as multipart data with the files given as input name, file name, content.
        /// </summary>
        public string Upload(string path, string[] fields, params string[] files)
        {
            MultipartFormDataContent content = new MultipartFormDataContent();
            foreach (KeyValuePair<string, string> field in FormFields(fields))
            {
                content.Add(new StringContent(field.Value), "\"" + field.Key + "\"");
            }
            // Each file takes three entries, so the loop steps by 3. The content is sent as UTF-8
            // bytes, and the names are wrapped in quotes for the Content-Disposition header.
            for (int i = 0; i < files.Length; i += 3)
            {
                content.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(files[i + 2])), "\"" + files[i] + "\"", "\"" + files[i + 1] + "\"");
            }
            return Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = content });
        }

        private string Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = _client.SendAsync(request).Result;
            // OriginalString keeps the header as sent, so a relative target such as /Main.htm is
            // compared as is. Location and Html are set before the status check, so after a throw
            // Html still holds the error page.
            _location = response.Headers.Location == null ? null : response.Headers.Location.OriginalString;
            _html = response.Content.ReadAsStringAsync().Result;
            if (response.StatusCode >= HttpStatusCode.BadRequest)
            {
                // Any 4xx or 5xx status throws with the code, URI and body, while redirects come
                // back as normal results.
                throw new HttpRequestException((int)response.StatusCode + " " + request.RequestUri + ": " + _html);
            }
            return _html;
        }

        private List<KeyValuePair<string, string>> FormFields(string[] fields)
        {
            // A name given later overwrites an earlier one, and any given name suppresses the
            // page's own field of that name. A null value therefore drops that field from the
            // post.
            Dictionary<string, string> given = new Dictionary<string, string>();
            for (int i = 0; i < fields.Length; i += 2)
            {
                given[fields[i]] = fields[i + 1];
            }
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            foreach (Match input in Regex.Matches(_html, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                // Inputs without a type count as text. Submit buttons and unticked boxes are left
                // out, as a browser leaves out buttons not clicked, so the clicked button must be
                // passed in fields.
                string type = Attribute(input.Value, "type") ?? "text";
                string name = Attribute(input.Value, "name");
                bool ticked = input.Value.IndexOf("checked", StringComparison.OrdinalIgnoreCase) >= 0;
                if (name != null && !given.ContainsKey(name) && (type == "hidden" || type == "text" || type == "password"
                    || ((type == "checkbox" || type == "radio") && ticked)))
                {
                    // A ticked checkbox with no value attribute posts "on", the browser default.
                    list.Add(new KeyValuePair<string, string>(name, Attribute(input.Value, "value") ?? (type == "checkbox" ? "on" : string.Empty)));
                }
            }
            foreach (Match select in Regex.Matches(_html, "<select[^>]*>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                string name = Attribute(select.Value, "name");
                MatchCollection options = Regex.Matches(select.Groups[1].Value, "<option[^>]*>", RegexOptions.IgnoreCase);
                if (name != null && !given.ContainsKey(name) && options.Count > 0)
                {
                    // The last option whose tag contains "selected" wins, and with none the first
                    // option is posted.
                    Match chosen = options[0];
                    foreach (Match option in options)
                    {
                        if (option.Value.Contains("selected"))
                        {
                            chosen = option;
                        }
                    }
                    list.Add(new KeyValuePair<string, string>(name, Attribute(chosen.Value, "value")));
                }
            }
            foreach (Match area in Regex.Matches(_html, "<textarea[^>]*>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                string name = Attribute(area.Value, "name");
                if (name != null && !given.ContainsKey(name))
                {
                    // Leading line breaks after the opening tag are dropped and entities are
                    // decoded, which gives the text a browser would send.
                    list.Add(new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(area.Groups[1].Value.TrimStart('\r', '\n'))));
                }
            }
            // Given fields go after the page's fields. For example, a page with a hidden
            // __VIEWSTATE and an empty tb_username, given tb_username=admin, posts __VIEWSTATE and
            // then tb_username=admin.
            foreach (KeyValuePair<string, string> field in given)
            {
                if (field.Value != null)
                {
                    list.Add(field);
                }
            }
            return list;
        }

        private static string Attribute(string tag, string name)
        {
            // The leading \s stops a name matching inside a longer one, such as type inside
            // data-type. Only quoted values match, with double quotes in group 2 and single quotes
            // in group 3, and an unquoted value gives null.
            Match match = Regex.Match(tag, "\\s" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)')", RegexOptions.IgnoreCase);
            return match.Success ? WebUtility.HtmlDecode(match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Value) : null;
        }
    }
}
