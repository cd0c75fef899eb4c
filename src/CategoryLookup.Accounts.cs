/*
 * Collects account links from the page loaded in the embedded WebView2 browser and turns them into
 * lead targets on the shared session. It can also clear the browser cache and reload the page.
 * GetAccounts first saves each link's outer HTML into LstStr next to the live element list, then
 * walks both lists together. It parses the saved HTML for the link attribute and queries the live
 * element for name text. A step counter records the stage reached, so a caught exception is logged
 * with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AngleSharp.Dom;
using Sunny.UI;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class CategoryLookup : FrmWithCallBack
    {
        private async Task<List<HtmlElement>> GetAccounts()
        {
            int step = 0;

            List<HtmlElement> accountNodes = new List<HtmlElement>();

            try
            {
                step = 1;

                Session.LastProcess = "獲取帳號列表";
                // LstStr is cleared so its indexes line up with accountNodes, because the second
                // loop reads LstStr[i] by position.
                LstStr.Clear();

                step = 2;

                HtmlElement[] links = await WebView2Helper.WaitElementsSafe(Driver, "a[role='link']", false, Browser.Cfg.DefaultTimeout);

                if (links.Length > 0)
                {
                    foreach (var element in links)
                    {
                        string html = await element.GetOuterHtmlAsync();

                        // An element with empty HTML is left out of both lists at once, which
                        // keeps the two lists the same length.
                        if (!string.IsNullOrEmpty(html))
                        {
                            LstStr.Add(html);
                            accountNodes.Add(element);
                        }
                    }
                }

                step = 3;

                // When no links are found, a stop message is logged and the empty list is returned
                // before the session is changed, so LastUpdate is not set.
                if (accountNodes.Count == 0)
                {
                    AddLog(BaseConfig<UiText>.Current.NoResultStop, "" + 944558402.ToString().SurroundThen().Trim() + (1338974354 ^ 1338974353) + 1792421558.ToString().SurroundThen(), true);
                    return accountNodes;
                }

                step = 4;

                int i = 0;
                foreach (var accountNode in accountNodes)
                {
                    step = 5;

                    // The limit is checked before each node, so if the session already holds
                    // TargetLimit targets, no target is added.
                    if (Session.Targets.Count >= Session.TargetLimit)
                        break;

                    step = 6;

                    string name = "";
                    string html = LstStr[i];
                    var doc = Parser.ParseDocument(html);
                    // i advances before any skip, so it stays in step with the position in the
                    // foreach loop.
                    i++;

                    step = 7;
                    var linkElements = doc.GetElementsByTagName("₪");

                    if (linkElements.Length > 0)
                    {
                        step = 8;
                        string link = BaseConfig<UiText>.Current.LorvaLioIdxMain + linkElements[0].GetAttribute("ㆺㆠㆷㆴ");

                        step = 9;

                        var nameElement = await accountNode.QuerySelectorAsync(1031614752.ToString().SurroundThen());
                        if (nameElement != null)
                        {
                            name = await WebView2Helper.GetText(nameElement, "");
                        }

                        var secondLineElement = await accountNode.QuerySelectorAsync(2077624875.ToString().SurroundThen());
                        if (secondLineElement != null)
                        {
                            // The second line is appended after the separator even when the first
                            // text was empty, so name can begin with the separator.
                            name += "⚭" + await WebView2Helper.GetText(secondLineElement, "");
                        }

                        step = 10;

                        if (!string.IsNullOrEmpty(name))
                        {
                            // The id is the text after the last match of one separator, cut at the
                            // first match of another. Targets are matched by ExtId, so a repeated
                            // link adds only one target.
                            string extId = link.SplitLast("뒣뒮듰", false).SplitFirst("蹊", false);
                            if (Session.Targets.Where(target => target.ExtId == extId).Count() == 0)
                                Session.Targets.Add(
                                        new LeadTarget(
                                            extId,
                                            name,
                                            link,
                                            ToolCode,
                                            Session.SearchKeyword)
                                            );
                        }
                    }
                }
                Session.LastUpdate = DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                // Any failure ends the scan and logs the last step reached, and the nodes gathered
                // so far are still returned.
                AddLog(string.Format("" + (805615725 ^ 805615808) + ".ㆺㆠㆷㆴ {0}", step, ex.Message), "蠐蠧蠧蠺蠧", true);
            }
            return accountNodes;
        }

        private async void ClearCache_Click(object sender, EventArgs e)
        {
            if (ShowAskDialog("" + 1662998110.ToString().SurroundThen(), "" + 1819917009.ToString().SurroundThen(), UIStyle.Orange, false))
            {
                string url = await WebView2Helper.ClearCache(Browser.WebView);

                // If the cache clear returns an empty url, no message is shown and no navigation
                // happens.
                if (!string.IsNullOrEmpty(url))
                {
                    UIMessageTip.ShowOk(BaseConfig<UiText>.Current.Successfully, -1);

                    await Browser.NavigateToAsync(url);
                }
            }
        }
    }
}
