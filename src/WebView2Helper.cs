/*
 * Helpers over the DevTools page reader. WaitElementsSafe polls for elements until a timeout and
 * swallows errors. GetText trims an element's text and supplies a fallback. ClearCache clears
 * browsing data and reports the address shown. The extensions return a query as a list, evaluate a
 * script and read the outer HTML of a nested match. Utils.Scripts holds the scroll snippets passed
 * to DevAct, and ScrollAll uses SCROLL_TO_END.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public static class WebView2Helper
    {
        /// <summary>The elements that match selector, polled until found; empty after timeoutMs or on error.</summary>
        public static async Task<HtmlElement[]> WaitElementsSafe(WebView2DevToolsContext driver, string selector, bool isXPath, int timeoutMs)
        {
            var watch = Stopwatch.StartNew();
            try
            {
                while (true)
                {
                    var found = await driver.QuerySelectorAllAsync<HtmlElement>(selector);
                    // The time check comes after the query, so even a timeout of 0 queries once.
                    // With 1000 ms and nothing found, about six queries run 200 ms apart, and the
                    // last, empty, result is returned.
                    if (found.Length > 0 || watch.ElapsedMilliseconds >= timeoutMs)
                        return found;
                    await Task.Delay(200);
                }
            }
            catch (Exception)
            {
                // Any exception, including one from the query, gives an empty array instead of
                // propagating.
                return new HtmlElement[0];
            }
        }

        /// <summary>The element's text, trimmed, or fallback when it has none.</summary>
        public static async Task<string> GetText(HtmlElement element, string fallback)
        {
            // A null text counts as empty, and whitespace-only text trims to empty, so "  "
            // returns fallback.
            var text = (await element.GetInnerTextAsync())?.Trim();
            return string.IsNullOrEmpty(text) ? fallback : text;
        }

        /// <summary>Clears the browsing data and returns the address shown.</summary>
        public static async Task<string> ClearCache(Microsoft.Web.WebView2.WinForms.WebView2 webView)
        {
            await webView.CoreWebView2.Profile.ClearBrowsingDataAsync();
            // Null when the view has no loaded address.
            return webView.Source?.ToString();
        }

        public static async Task<List<HtmlElement>> QuerySelectorAll(this WebView2DevToolsContext driver, string selector) =>
            (await driver.QuerySelectorAllAsync<HtmlElement>(selector)).ToList();

        public static Task<object> DevAct(this WebView2DevToolsContext driver, string script) =>
            driver.EvaluateExpressionAsync(script);

        /// <summary>Outer HTML of the first match of selector inside element, or of element itself when selector is empty.</summary>
        public static async Task<string> FetchHtmlElement(this WebView2DevToolsContext driver, string selector, HtmlElement element)
        {
            if (element == null)
                return "";
            // A null or empty selector returns the element's own HTML, and a selector that matches
            // nothing gives an empty string.
            var found = string.IsNullOrEmpty(selector) ? element : await element.QuerySelectorAsync(selector);
            return found == null ? "" : await found.GetOuterHtmlAsync();
        }
    }

    public static class Utils
    {
        public static class Scripts
        {
            public const string SCROLL_TO_END = "window.scrollTo(0, document.body.scrollHeight);";
            public const string SCROLL_TO_BEGIN = "window.scrollTo(0, 0);";
            /// <summary>
            /// Scrolls down one viewport height, unlike SCROLL_TO_END, which jumps to the bottom.
            /// </summary>
            public const string NEXT_PAGE_BY_SCROLL = "window.scrollBy(0, window.innerHeight);";
        }
    }
}
