// Stand-in for a browser engine behind Mono's System.Windows.Forms.WebBrowser on Linux, where Mono
// ships none. Mono loads it as the assembly "mono-webkit" when MONO_BROWSER_ENGINE=webkit. It fetches
// pages over HTTP, parses plain HTML (elements, attributes, title), follows links and submits forms
// on click, reloads on <meta http-equiv="refresh"> and shows a small error page when a fetch fails.
// It runs no script and draws nothing. MONO_WEBKIT_HOSTS maps host names to other addresses, for
// example "hangouts.google.com=http://127.0.0.1:8080". Members that Mono's WebBrowser does not call
// throw NotImplementedException (Unused.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public partial class WebBrowser : IWebBrowser, INavigation, IWindow
    {
        private Control control;
        private string pendingUrl;
        private Node document;
        private System.Threading.Timer refresh;
        private int loads;

        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;

        private EventHandler windowLoad, windowUnload;
        event EventHandler IWindow.Load { add => windowLoad += value; remove => windowLoad -= value; }
        event EventHandler IWindow.Unload { add => windowUnload += value; remove => windowUnload -= value; }

        public bool Initialized => control != null;
        public IWindow Window => this;
        public IDocument Document => document;
        public INavigation Navigation => this;
        public bool Offline { get => false; set => throw new NotImplementedException(); }

        public bool Load(IntPtr handle, int width, int height)
        {
            control = Control.FromHandle(handle);
            // Draws no page, only its text, so a person can see where the browser is.
            control.Paint += (sender, e) => e.Graphics.DrawString(document?.Text ?? "", control.Font, System.Drawing.Brushes.Black, 4, 4);
            if (pendingUrl != null) Go(pendingUrl);
            return true;
        }

        public void Shutdown()
        {
            refresh?.Dispose();
            control = null;
        }

        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }

        public void Reload() => Go(document?.Url ?? pendingUrl);

        /// <summary>Fetches the page on a worker thread and shows it on the UI thread in one go.</summary>
        public void Go(string url) => Go(url, null);

        private void Go(string url, string postData)
        {
            pendingUrl = url;
            if (control == null) return;
            refresh?.Dispose();
            int load = Interlocked.Increment(ref loads);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Node page = Fetch(url, postData);
                Control owner = control;
                if (owner != null && !owner.IsDisposed && load == loads) owner.BeginInvoke((MethodInvoker)(() => Show(page, load)));
            });
        }

        private void Show(Node page, int load)
        {
            if (control == null || load != loads) return;
            string oldTitle = document?.Title;
            page.Browser = this;
            windowUnload?.Invoke(this, EventArgs.Empty);
            LoadStarted?.Invoke(this, new LoadStartedEventArgs(page.Url, ""));
            document = page;
            LoadCommited?.Invoke(this, new LoadCommitedEventArgs(page.Url));
            LoadFinished?.Invoke(this, new LoadFinishedEventArgs(page.Url));
            windowLoad?.Invoke(this, EventArgs.Empty);
            control.Invalidate();
            // Mono's WebBrowser never raises DocumentTitleChanged by itself, and its DocumentTitle
            // stays empty until the Document property has been read once after the load.
            if (page.Title != oldTitle && ((System.Windows.Forms.WebBrowser)control).Document != null)
                typeof(System.Windows.Forms.WebBrowser).GetMethod("OnDocumentTitleChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });

            Node meta = page.All().FirstOrDefault(n => n.TagName == "META" && n.GetAttribute("http-equiv").ToLowerInvariant() == "refresh");
            // Only the number before the first semicolon is read and the page's own address is
            // fetched again, so content="5; url=/next" reloads the current page after 5000 ms,
            // where a browser would go to /next.
            if (meta != null && int.TryParse(meta.GetAttribute("content").Split(';')[0], out int seconds))
                refresh = new System.Threading.Timer(_ => Go(page.Url), null, seconds * 1000, Timeout.Infinite);
        }

        private static Node Fetch(string url, string postData)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(MapHost(url));
                // A null proxy makes every request go direct, where a default HttpWebRequest would
                // use the system proxy.
                request.Proxy = null;
                if (postData != null)
                {
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";
                    byte[] body = Encoding.UTF8.GetBytes(postData);
                    using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
                }
                // The body is always decoded as UTF-8 whatever charset the response declares, and
                // a 4xx or 5xx status makes GetResponse throw a WebException, so the catch below
                // shows the exception message where a browser would show the server's own error
                // page.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return Node.Parse(reader.ReadToEnd(), response.ResponseUri.ToString());
            }
            catch (System.Exception e) when (e is WebException || e is IOException || e is UriFormatException)
            {
                return Node.Parse("<html><body><p>" + WebUtility.HtmlEncode(e.Message) + "</p></body></html>", url);
            }
        }

        private static string MapHost(string url)
        {
            Uri uri = new Uri(url);
            foreach (string pair in (Environment.GetEnvironmentVariable("MONO_WEBKIT_HOSTS") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split(new[] { '=' }, 2);
                if (parts.Length == 2 && string.Equals(parts[0].Trim(), uri.Host, StringComparison.OrdinalIgnoreCase))
                    return parts[1].Trim().TrimEnd('/') + uri.PathAndQuery;
            }
            return url;
        }

        /// <summary>A click follows a link's href, or submits the enclosing form from a submit input or button.</summary>
        internal void Click(Node element)
        {
            string baseUrl = document.Url;
            if (element.TagName == "A" && element.HasAttribute("href"))
            {
                Go(new Uri(new Uri(baseUrl), element.GetAttribute("href")).ToString());
                return;
            }
            Func<Node, bool> isSubmit = n => n.TagName == "BUTTON" ? n.GetAttribute("type").ToLowerInvariant() != "button" : n.TagName == "INPUT" && n.GetAttribute("type").ToLowerInvariant() == "submit";
            Node form = element.Ancestors().FirstOrDefault(n => n.TagName == "FORM");
            if (!isSubmit(element) || form == null) return;

            // The form sends its inputs' current values, and the name and value of the button clicked.
            IEnumerable<Node> fields = form.All().Where(n => n.HasAttribute("name") && (n == element || n.TagName == "INPUT" && !isSubmit(n) && n.GetAttribute("type").ToLowerInvariant() != "button"));
            string data = string.Join("&", fields.Select(n => Uri.EscapeDataString(n.GetAttribute("name")) + "=" + Uri.EscapeDataString(n.GetAttribute("value"))));
            string action = new Uri(new Uri(baseUrl), form.HasAttribute("action") ? form.GetAttribute("action") : baseUrl).ToString();
            if (form.GetAttribute("method").ToLowerInvariant() == "post") Go(action, data);
            else Go(action.Split('?')[0] + "?" + data);
        }
    }

    /// <summary>One parsed element; the document itself is the node whose tag is "#document".</summary>
    public partial class Node : IElement, IDocument
    {
        private static readonly string[] VoidTags = { "AREA", "BASE", "BR", "COL", "EMBED", "HR", "IMG", "INPUT", "LINK", "META", "PARAM", "SOURCE", "WBR" };
        private readonly Dictionary<string, string> attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Elements children = new Elements();
        private Node parent;
        private Node owner;
        private string title = "";

        internal string Text { get; private set; }
        public string TagName { get; private set; }
        public string Url { get; private set; }
        public string Title { get => owner.title; set => throw new NotImplementedException(); }
        public IElementCollection Children => children;
        public IElement Body => All().FirstOrDefault(n => n.TagName == "BODY");

        /// <summary>Mono's HtmlElement.InvokeMember reads Owner and then runs a script that names no
        /// element, so the element whose Owner was read last is the one the script acts on.</summary>
        public IDocument Owner
        {
            get
            {
                owner.lastTouched = this;
                return owner;
            }
        }

        private Node lastTouched;
        internal WebBrowser Browser;

        public string InvokeScript(string script)
        {
            // Any script without click() throws, and one with it only clicks lastTouched; a
            // browser engine would run the script itself.
            if (!script.Contains("click()")) throw new NotImplementedException(script);
            Browser.Click(lastTouched);
            return "";
        }

        public string GetAttribute(string name) => attributes.TryGetValue(name, out string value) ? value : "";
        public void SetAttribute(string name, string value) => attributes[name] = value;
        public bool HasAttribute(string name) => attributes.ContainsKey(name);

        public IElement GetElementById(string id) => All().FirstOrDefault(n => n.GetAttribute("id") == id);

        internal IEnumerable<Node> All()
        {
            foreach (Node child in children)
            {
                yield return child;
                foreach (Node descendant in child.All()) yield return descendant;
            }
        }

        internal IEnumerable<Node> Ancestors()
        {
            for (Node node = parent; node != null; node = node.parent) yield return node;
        }

        internal static Node Parse(string html, string url)
        {
            Node document = new Node { TagName = "#document", Url = url };
            document.owner = document;
            Node current = document;
            foreach (Match tag in Regex.Matches(html, @"<(/?)([A-Za-z][A-Za-z0-9]*)((?:[^>""']|""[^""]*""|'[^']*')*)>"))
            {
                string name = tag.Groups[2].Value.ToUpperInvariant();
                if (tag.Groups[1].Value == "/")
                {
                    Node open = new[] { current }.Concat(current.Ancestors()).FirstOrDefault(n => n.TagName == name);
                    if (open != null && open != document) current = open.parent;
                    continue;
                }
                Node element = new Node { TagName = name, parent = current, owner = document };
                foreach (Match attribute in Regex.Matches(tag.Groups[3].Value, @"([^\s=/]+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s""'>]+)))?"))
                    element.attributes[attribute.Groups[1].Value] = WebUtility.HtmlDecode(attribute.Groups[2].Value + attribute.Groups[3].Value + attribute.Groups[4].Value);
                current.children.Add(element);
                if (!VoidTags.Contains(name) && !tag.Value.EndsWith("/>")) current = element;
            }
            Match title = Regex.Match(html, @"<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            document.title = title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value).Trim() : "";
            string body = Regex.Replace(html, @"<head.*?</head>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            document.Text = WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(body, "<[^>]*>", " "), @"\s+", " ")).Trim();
            return document;
        }
    }

    public class Elements : ArrayList, IElementCollection
    {
        IElement IElementCollection.this[int index] { get => (IElement)this[index]; set => this[index] = value; }
        INode INodeList.this[int index] { get => (INode)this[index]; set => this[index] = value; }
    }
}
