// Stand-in for Microsoft.Web.WebView2 (Core, WinForms) and WebView2.DevTools.Dom: the real control
// needs the Edge WebView2 runtime, which these machines lack, and WebView2.DevTools.Dom is not
// served. Only the members this project calls. Pages load for real over http(s) and file:// with
// WebClient and are parsed with AngleSharp; the control shows the page's text. No JavaScript runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using AngleSharp.Dom;
using AngleSharp.Html.Parser;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext { All, Document }

    public class CoreWebView2WebResourceRequest
    {
        public string Uri { get; internal set; }
    }

    public class CoreWebView2WebResourceResponse
    {
        public Stream Content { get; internal set; }
        public int StatusCode { get; internal set; }
        public string ReasonPhrase { get; internal set; }
    }

    public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
    {
        public CoreWebView2WebResourceRequest Request { get; } = new();
        public CoreWebView2WebResourceResponse Response { get; set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; internal set; }
        public int HttpStatusCode { get; internal set; }
    }

    public class CoreWebView2Environment
    {
        /// <summary>
        /// The headers argument is ignored here, whereas WebView2 sets the response's headers from
        /// it.
        /// </summary>
        public CoreWebView2WebResourceResponse CreateWebResourceResponse(Stream content, int statusCode, string reasonPhrase, string headers) =>
            new() { Content = content, StatusCode = statusCode, ReasonPhrase = reasonPhrase };
    }

    /// <summary>Browsing data: the pages fetched so far, served again until cleared.</summary>
    public class CoreWebView2Profile
    {
        internal readonly Dictionary<string, string> Cache = new();

        /// <summary>
        /// Only the stored page texts are dropped here, whereas WebView2 clears the profile's
        /// browsing data such as cookies, cache and storage.
        /// </summary>
        public Task ClearBrowsingDataAsync()
        {
            Cache.Clear();
            return Task.CompletedTask;
        }
    }

    public class CoreWebView2
    {
        readonly Action<CoreWebView2NavigationCompletedEventArgs> completed;
        readonly List<Regex> filters = new();

        internal CoreWebView2(Action<CoreWebView2NavigationCompletedEventArgs> completed) => this.completed = completed;

        public CoreWebView2Environment Environment { get; } = new();
        public CoreWebView2Profile Profile { get; } = new();
        public string Source { get; private set; }
        public IDocument Document { get; private set; }
        public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;

        /// <summary>Requests whose address matches uri ('*' for any text) go to WebResourceRequested.</summary>
        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext context) =>
            filters.Add(new Regex("^" + Regex.Escape(uri).Replace("\\*", ".*") + "$"));

        /// <summary>
        /// A request that is filtered or already cached completes inside this call, before Navigate
        /// returns, whereas WebView2 raises NavigationCompleted later.
        /// </summary>
        public async void Navigate(string uri)
        {
            var request = new CoreWebView2WebResourceRequestedEventArgs();
            request.Request.Uri = uri;
            if (filters.Any(f => f.IsMatch(uri)))
                WebResourceRequested?.Invoke(this, request);
            string html = "";
            int status = 200;
            if (request.Response != null)
            {
                status = request.Response.StatusCode;
                if (request.Response.Content != null)
                    html = new StreamReader(request.Response.Content).ReadToEnd();
            }
            else if (!Profile.Cache.TryGetValue(uri, out html))
            {
                try
                {
                    using var client = new WebClient { Encoding = System.Text.Encoding.UTF8 };
                    html = Profile.Cache[uri] = await client.DownloadStringTaskAsync(uri);
                }
                catch (Exception ex)
                {
                    html = "";
                    status = (int?)((ex as WebException)?.Response as HttpWebResponse)?.StatusCode ?? 0;
                }
            }
            Source = uri;
            Document = new HtmlParser().ParseDocument(html);
            completed(new CoreWebView2NavigationCompletedEventArgs { HttpStatusCode = status, IsSuccess = status >= 200 && status < 300 });
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        readonly TextBox page = new() { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };

        public WebView2() => Controls.Add(page);

        public CoreWebView2 CoreWebView2 { get; private set; }
        public Uri Source => CoreWebView2?.Source == null ? null : new Uri(CoreWebView2.Source);
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        /// <summary>
        /// The environment argument is ignored here, whereas WebView2 builds its core with the
        /// given environment.
        /// </summary>
        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            CoreWebView2 ??= new CoreWebView2(e =>
            {
                page.Text = CoreWebView2.Document.Body?.TextContent.Trim() ?? "";
                NavigationCompleted?.Invoke(this, e);
            });
            return Task.CompletedTask;
        }
    }
}

namespace WebView2.DevTools.Dom
{
    public static class CoreWebView2Extensions
    {
        public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 core) =>
            Task.FromResult(new WebView2DevToolsContext(core));
    }

    /// <summary>Reads the page that the browser shows now.</summary>
    public class WebView2DevToolsContext
    {
        readonly CoreWebView2 core;

        internal WebView2DevToolsContext(CoreWebView2 core) => this.core = core;

        public Task<T[]> QuerySelectorAllAsync<T>(string selector) where T : HtmlElement =>
            Task.FromResult(core.Document.QuerySelectorAll(selector).Select(e => new HtmlElement(e) as T).ToArray());

        /// <summary>No JavaScript engine here: the script is not run and the result is null.</summary>
        public Task<object> EvaluateExpressionAsync(string script) => Task.FromResult<object>(null);

        /// <summary>
        /// Does nothing here, whereas WebView2.DevTools.Dom closes its DevTools connection.
        /// </summary>
        public Task DisposeAsync() => Task.CompletedTask;
    }

    public class HtmlElement
    {
        readonly IElement element;

        internal HtmlElement(IElement element) => this.element = element;

        public Task<string> GetOuterHtmlAsync() => Task.FromResult(element.OuterHtml);

        /// <summary>
        /// Returns textContent, which includes hidden text, whereas WebView2.DevTools.Dom returns
        /// the rendered innerText.
        /// </summary>
        public Task<string> GetInnerTextAsync() => Task.FromResult(element.TextContent);

        public Task<HtmlElement> QuerySelectorAsync(string selector)
        {
            var found = element.QuerySelector(selector);
            return Task.FromResult(found == null ? null : new HtmlElement(found));
        }
    }
}
