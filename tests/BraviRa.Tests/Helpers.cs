/*
 * Supplies the shared test fixtures: Data inserts rows straight through BraviRaDataContext and
 * builds an HttpContext for classes that read cookies or session, while Browser drives the running
 * site over HTTP the way a user would. Data's static constructor runs before any of its helpers,
 * so the data context's configuration is loaded before FakeRequest replaces HttpContext.Current.
 * Browser keeps the last response's HTML and URL, and Post, PostBack and Click rebuild their form
 * from that HTML, so each call depends on the page left by the one before it. The assembly
 * attribute runs tests one at a time, which keeps a single HttpContext.Current in place at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using BraviRa.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BraviRa.Tests
{
    /// <summary>Test data through the program's own data context, and a fake request for the classes that read cookies or session.</summary>
    public static class Data
    {
        /// <summary>
        /// Runs once, before the first use of any Data member, so every helper below, FakeRequest
        /// included, sees these settings.
        /// </summary>
        static Data()
        {
            // The connection settings are read before the first fake request: after it, Mono's
            // configuration goes through System.Web, which needs a hosted application.
            new BraviRaDataContext().Dispose();
            // FormsAuthentication reads its settings as a web application would, from this folder.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// Appends the first 8 of the 32 lowercase hex digits of a new GUID, e.g. Unique("s") gives
        /// "s" plus eight hex characters, so rows from repeated runs against one database don't
        /// share names.
        /// </summary>
        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Each insert gets its own context and is committed at once. When the mapping marks a key
        /// as generated, LINQ to SQL writes it back into this same object, which is how callers
        /// read CategoryID, UserID and the like from the result. A failing SubmitChanges throws,
        /// and the context is still disposed.
        /// </summary>
        public static T Add<T>(T entity) where T : class
        {
            using (BraviRaDataContext db = new BraviRaDataContext())
            {
                db.GetTable<T>().InsertOnSubmit(entity);
                db.SubmitChanges();
            }
            return entity;
        }

        /// <summary>
        /// The stored name is the argument plus a unique suffix, so tests compare against the
        /// returned CategoryName, not the argument.
        /// </summary>
        public static Category Category(string name, int parentID = 0)
        {
            return Add(new Category { CategoryName = Unique(name), ParentID = parentID });
        }

        /// <summary>
        /// User name, account name and student number are each made unique. The password is always
        /// "pw", which login tests post back.
        /// </summary>
        public static User User(string name = "用户")
        {
            return Add(new User { UserName = Unique(name), AccountName = Unique("acc"), AccountPassword = "pw", StudentsNo = Unique("s"), RegisterDate = DateTime.Now });
        }

        /// <summary>
        /// Unlike Category and User, the name is stored exactly as given, so callers that look for
        /// it on a page pass a Unique name themselves.
        /// </summary>
        public static ItemInfo ItemInfo(int categoryID, string name, ItemInfoType type, decimal secondPrice = 10m)
        {
            return Add(new ItemInfo { ItemName = name, CategoryID = categoryID, Type = (int)type, ISBN = "978", OriginalPrice = 20m, FirstPrice = 15m, SecondPrice = secondPrice });
        }

        /// <summary>
        /// Every item made here is marked IsSecond and gets both dates set to now.
        /// </summary>
        public static Item Item(int itemInfoID, int userID, ItemStatusEnum status, decimal price = 10m, decimal costPrice = 8m)
        {
            return Add(new Item { ItemInfoID = itemInfoID, UserID = userID, Status = (int)status, Price = price, CostPrice = costPrice, IsSecond = true, AddTime = DateTime.Now, ProcessDate = DateTime.Now });
        }

        /// <summary>A new request (with the given cookies) and a session, as HttpContext.Current.</summary>
        public static HttpContext FakeRequest(params HttpCookie[] cookies)
        {
            // The response writes into a StringWriter that nothing reads.
            HttpContext context = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            foreach (HttpCookie cookie in cookies)
                context.Request.Cookies.Add(cookie);
            // Arguments in order: session id "test", new item and static-object collections, a 20
            // minute timeout, marked as a new session, cookie mode, in-process, not read-only.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // Overwrites whatever context an earlier call set, so code reading HttpContext.Current
            // sees this request.
            HttpContext.Current = context;
            return context;
        }
    }

    /// <summary>A browser's part against the running site: cookies kept, forms posted back with their hidden fields.</summary>
    public class Browser
    {
        /// <summary>
        /// Relative paths resolve against this address, so it must end in "/" or its last path
        /// segment is dropped.
        /// </summary>
        public static readonly string BaseUrl = Environment.GetEnvironmentVariable("BRAVIRA_URL") ?? "http://127.0.0.1:8081/";
        private readonly HttpClient client;
        /// <summary>
        /// Handed to the handler, so cookies the site sets (e.g. at login) go out on every later
        /// request and tests can inspect them.
        /// </summary>
        public readonly CookieContainer Cookies = new CookieContainer();
        public string Html { get; private set; }
        public Uri Url { get; private set; }

        public Browser(bool followRedirects = true)
        {
            // With followRedirects false a test sees the 302 response itself instead of the page
            // it points to.
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = followRedirects }) { BaseAddress = new Uri(BaseUrl) };
        }

        public HttpResponseMessage Get(string path)
        {
            return Keep(client.GetAsync(path).Result);
        }

        /// <summary>Posts the last page's form back with its fields, the given changes, and the named button.</summary>
        public HttpResponseMessage Post(IDictionary<string, string> fields, string button = null)
        {
            // Starting from the page's own fields sends the view state and other hidden fields
            // back, as the server expects on a postback.
            Dictionary<string, string> form = Fields();
            foreach (var field in fields)
                form[field.Key] = field.Value;
            // Only the named button is sent, with the value taken from its tag on the page, just
            // as a browser sends only the clicked submit. If the regex finds no such tag, the
            // value is an empty string.
            if (button != null)
                form[button] = Regex.Match(Html, "name=\"" + Regex.Escape(button) + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value;
            // The action of the first form is HTML-decoded, since "&" appears encoded in
            // attributes, then resolved against the current URL. If no form is found, the action
            // is empty and the post goes back to the current URL.
            string action = HttpUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            return Keep(client.PostAsync(new Uri(Url, action), new FormUrlEncodedContent(form)).Result);
        }

        /// <summary>Posts back as a link button or auto-postback control does.</summary>
        public HttpResponseMessage PostBack(string eventTarget, IDictionary<string, string> fields = null)
        {
            // The caller's dictionary is copied, not changed.
            Dictionary<string, string> all = new Dictionary<string, string>(fields ?? new Dictionary<string, string>());
            // WebForms raises the event of the control named in __EVENTTARGET.
            all["__EVENTTARGET"] = eventTarget;
            return Post(all);
        }

        /// <summary>Form fields from name and value pairs, each name after the prefix.</summary>
        public static Dictionary<string, string> Form(string prefix, params string[] pairs)
        {
            // Pairs alternate name and value: Form("p", "a", "1", "b", "2") gives {pa: "1", pb:
            // "2"}. The count must be even; an odd count throws IndexOutOfRangeException at the
            // last name.
            Dictionary<string, string> form = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2)
                form[prefix + pairs[i]] = pairs[i + 1];
            return form;
        }

        /// <summary>Clicks a link button or a command link by its text.</summary>
        public HttpResponseMessage Click(string linkText, IDictionary<string, string> fields = null, int index = 0)
        {
            // Finds __doPostBack('target','argument') calls (quotes encoded as &#39;) whose anchor
            // text is exactly linkText. Group 1 is the target and group 2 the argument. Targets or
            // arguments containing "&" are not matched.
            MatchCollection links = Regex.Matches(Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\\)\"[^>]*>" + Regex.Escape(linkText) + "<");
            // index picks among links with the same text, in page order.
            Assert.True(links.Count > index, "no link " + linkText);
            Match link = links[index];
            // The caller's fields are copied, and the link's argument is added next to them.
            Dictionary<string, string> all = new Dictionary<string, string>(fields ?? new Dictionary<string, string>());
            all["__EVENTARGUMENT"] = link.Groups[2].Value;
            return PostBack(link.Groups[1].Value, all);
        }

        /// <summary>The name of the input that now holds this value.</summary>
        public string NameOfInputWithValue(string value)
        {
            // Compares raw, undecoded value attributes and returns the name of the first match in
            // page order. First throws when no input has the value.
            return Regex.Matches(Html, "<input[^>]*>").Cast<Match>().Where(m => Attr(m.Value, "value") == value).Select(m => Attr(m.Value, "name")).First();
        }

        /// <summary>The page's hidden, text and selected inputs, as the browser would send them.</summary>
        public Dictionary<string, string> Fields()
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input[^>]*>"))
            {
                string type = Attr(input.Value, "type"), name = Attr(input.Value, "name");
                // Submit and image inputs are skipped because a browser sends only the one
                // clicked, and Post adds that one. Unchecked boxes and radios are left out too.
                // Any tag containing "checked" counts as checked.
                if (name == null || type == "submit" || type == "image" || ((type == "checkbox" || type == "radio") && !input.Value.Contains("checked")))
                    continue;
                // A checkbox with no value attribute sends "on", as browsers do. Other inputs with
                // no value send "".
                form[name] = HttpUtility.HtmlDecode(Attr(input.Value, "value") ?? (type == "checkbox" ? "on" : ""));
            }
            // The lazy match with Singleline stops at the first "</select>". The list is matched
            // only when name comes before ">", within the opening tag.
            foreach (Match select in Regex.Matches(Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // Only this exact attribute order counts as selected. Otherwise the first option
                // is sent, the browser default. A select with no options is left out.
                Match selected = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                if (!selected.Success)
                    selected = Regex.Match(select.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
                if (selected.Success)
                    form[select.Groups[1].Value] = HttpUtility.HtmlDecode(selected.Groups[1].Value);
            }
            // Leading line breaks are trimmed, since browsers drop the line break right after the
            // opening textarea tag.
            foreach (Match area in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                form[area.Groups[1].Value] = HttpUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'));
            return form;
        }

        /// <summary>The text of the element with this id (a label's span), or null.</summary>
        public string Text(string idEnd)
        {
            // The id only has to end with idEnd, so a prefixed client id like
            // ctl00_ContentPlaceHolder1_lbNotice matches "lbNotice". idEnd is not regex-escaped.
            // Only the text before the first "<" is returned, so nested markup cuts it short. The
            // first match in the page wins.
            Match m = Regex.Match(Html, "id=\"[^\"]*" + idEnd + "\"[^>]*>([^<]*)<");
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        private static string Attr(string tag, string name)
        {
            // The leading whitespace keeps "name" from matching inside attributes such as
            // "data-name". Only double-quoted values are found, returned undecoded.
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }

        private HttpResponseMessage Keep(HttpResponseMessage response)
        {
            // RequestUri is that of the last request sent, so after followed redirects Url is the
            // final page's address.
            Html = response.Content.ReadAsStringAsync().Result;
            Url = response.RequestMessage.RequestUri;
            // A page with an exceptionMessage element followed by a comment fails the test. The
            // failure text is the message plus eight lines of that comment, so a server exception
            // surfaces at the request that caused it.
            Match error = Regex.Match(Html, "exceptionMessage\">([^<]*)<[^!]*<!--([^\n]*\n){8}");
            Assert.False(error.Success, error.Value);
            return response;
        }
    }
}
