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
            int iPos = 0;

            List<HtmlElement> acNodes = new List<HtmlElement>();

            try
            {
                iPos = 1;

                Session.LastProcess = "獲取帳號列表";
                LstStr.Clear();

                iPos = 2;

                HtmlElement[] ha = await WebView2Helper.WaitElementsSafe(Driver, "a[role='link']", false, Browser.Cfg.DefaultTimeout);

                if (ha.Length > 0)
                {
                    foreach (var n in ha)
                    {
                        string html = await n.GetOuterHtmlAsync();

                        if (!string.IsNullOrEmpty(html))
                        {
                            LstStr.Add(html);
                            acNodes.Add(n);
                        }
                    }
                }

                iPos = 3;

                if (acNodes.Count == 0)
                {
                    AddLog(Sunny.UI.BaseConfig<UiText>.Current.NoResultStop, "" + 944558402.ToString().SurroundThen().Trim() + (1338974354 ^ 1338974353) + 1792421558.ToString().SurroundThen(), true);
                    return acNodes;
                }

                iPos = 4;

                int i = 0;
                foreach (var d in acNodes)
                {
                    iPos = 5;

                    if (Session.Targets.Count >= Session.TargetLimit)
                        break;

                    iPos = 6;

                    string u = "";
                    string h = LstStr[i];
                    var doc = Parser.ParseDocument(h);
                    i++;

                    iPos = 7;
                    var ne = doc.GetElementsByTagName("₪");

                    if (ne.Length > 0)
                    {
                        iPos = 8;
                        string link = Sunny.UI.BaseConfig<UiText>.Current.LorvaLioIdxMain + ne[0].GetAttribute("ㆺㆠㆷㆴ");

                        iPos = 9;

                        var ck = await d.QuerySelectorAsync(1031614752.ToString().SurroundThen());
                        if (ck != null)
                        {
                            u = await WebView2Helper.GetText(ck, "");
                        }

                        var qk = await d.QuerySelectorAsync(2077624875.ToString().SurroundThen());
                        if (qk != null)
                        {
                            var hh = u;
                            var oen = "⚭" + await WebView2Helper.GetText(qk, "");
                            u = $"{hh}{oen}";
                        }

                        iPos = 10;

                        if (!string.IsNullOrEmpty(u))
                        {
                            string extId = link.SplitLast("뒣뒮듰", false).SplitFirst("蹊", false);
                            if (Session.Targets.Where(dr => dr.ExtId == extId).Count() == 0)
                                Session.Targets.Add(
                                        new LeadTarget(
                                            extId,
                                            u,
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
                AddLog(string.Format("" + (805615725 ^ 805615808) + ".ㆺㆠㆷㆴ {0}", iPos, ex.Message), "蠐蠧蠧蠺蠧", true);
            }
            return acNodes;
        }

        private async void btnLogin_Click(object sender, EventArgs e)
        {
            if (ShowAskDialog("" + 1662998110.ToString().SurroundThen(), "" + 1819917009.ToString().SurroundThen(), UIStyle.Orange, false))
            {
                string url = await WebView2Helper.ClearCache(Browser.WebView);

                if (!string.IsNullOrEmpty(url))
                {
                    UIMessageTip.ShowOk(Sunny.UI.BaseConfig<UiText>.Current.Successfully, -1);

                    await Browser.NavigateToAsync(url);
                }
            }
        }
    }
}
