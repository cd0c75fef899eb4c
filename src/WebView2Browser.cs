/*
 * Hosts a web view inside a panel of a tool window. InitFilterUrl only records addresses to block,
 * so it must run before InitBrowser, which registers them. InitBrowser creates the control,
 * installs the filters and a 403 handler, loads Cfg.Url and then calls form.BrowserReady.
 * InitDriver optionally navigates, then hands a page reader to form.DriverReady. NavigateToAsync
 * turns the one-off NavigationCompleted event into a task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public class BrowserConfig
    {
        public string Url { get; set; }
        /// <summary>How long a page read waits for its elements, in ms.</summary>
        public int DefaultTimeout { get; set; } = 10000;
    }

    /// <summary>The embedded browser of a tool window.</summary>
    public class WebView2Browser
    {
        readonly FrmWithCallBack form;
        readonly Control panel;
        readonly List<string> filterUrls = new();
        /// <summary>
        /// One context serves all addresses, and a later InitFilterUrl call replaces it.
        /// </summary>
        CoreWebView2WebResourceContext filterContext;

        public WebView2Browser(FrmWithCallBack form, Control panel, BrowserConfig cfg)
        {
            this.form = form;
            this.panel = panel;
            Cfg = cfg;
        }

        public BrowserConfig Cfg { get; }
        public Microsoft.Web.WebView2.WinForms.WebView2 WebView { get; private set; }

        /// <summary>Requests to these addresses are answered 403 once the browser starts.</summary>
        public void InitFilterUrl(string[] urls, CoreWebView2WebResourceContext ctx)
        {
            filterUrls.AddRange(urls);
            filterContext = ctx;
        }

        public async Task InitBrowser()
        {
            WebView = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };
            panel.Controls.Add(WebView);
            await WebView.EnsureCoreWebView2Async();
            var core = WebView.CoreWebView2;
            foreach (var url in filterUrls)
                core.AddWebResourceRequestedFilter(url, filterContext);
            // Answers every filtered request with status 403 and no body.
            core.WebResourceRequested += (s, e) => e.Response = core.Environment.CreateWebResourceResponse(null, 403, "Forbidden", "");
            await NavigateToAsync(Cfg.Url);
            form.BrowserReady();
        }

        /// <summary>
        /// Needs InitBrowser first, because it uses WebView.CoreWebView2. An empty url keeps the
        /// current page.
        /// </summary>
        public async Task InitDriver(string url = "")
        {
            if (!string.IsNullOrEmpty(url))
                await NavigateToAsync(url);
            await form.DriverReady(await WebView.CoreWebView2.CreateDevToolsContextAsync());
        }

        public Task NavigateToAsync(string url)
        {
            // Completes with true when the navigation succeeded and false otherwise, so a failed
            // load does not throw here.
            var done = new TaskCompletionSource<bool>();
            EventHandler<CoreWebView2NavigationCompletedEventArgs> completed = null;
            completed = (s, e) =>
            {
                // The handler removes itself, so it completes its task only once.
                WebView.NavigationCompleted -= completed;
                done.TrySetResult(e.IsSuccess);
            };
            // Subscribing before Navigate means a completion raised during that call is not
            // missed.
            WebView.NavigationCompleted += completed;
            WebView.CoreWebView2.Navigate(url);
            return done.Task;
        }

        public void DisposeBrowser()
        {
            panel.Controls.Remove(WebView);
            WebView?.Dispose();
        }
    }
}
