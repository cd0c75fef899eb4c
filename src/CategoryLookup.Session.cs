/*
 * Keeps one tool session on disk and drives the embedded browser that reads page records. The
 * constructor loads the session from a JSON file beside the assembly, or starts a new one, then
 * defers browser setup to the first Shown event. The browser calls back into BrowserReady once the
 * start page has loaded and into DriverReady once a page reader exists. SaveSession writes the
 * results and logs back to the same file, and the settings timer calls it without a tip.
 * SetDataList fills the list picker from Lists.json, and ScrollAll collects the records that a
 * selector finds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AngleSharp.Html.Parser;
using Newtonsoft.Json;
using Sunny.UI;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class CategoryLookup : FrmWithCallBack
    {
        /// <summary>
        /// Also names the session file and is passed into a new session.
        /// </summary>
        internal string ToolCode = "LorvaLioCategoryLookup";
        internal string ToolName = "Category Lookup";
        internal AppSession Session;
        internal WebView2Browser Browser;
        internal WebView2DevToolsContext Driver;
        internal List<string> LstStr = new();
        internal HtmlParser Parser = new();
        /// <summary>
        /// Copied once from the loaded session's IsProcessing flag, so it tells whether the stored
        /// session was marked as still running.
        /// </summary>
        internal bool IsLastSessionNotCompleted;
        internal int waitingSeconds;

        public CategoryLookup()
        {
            InitializeComponent();
            Session = File.Exists(SessionFile)
                ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile))
                : new AppSession(ToolCode, ToolName, new AppSettings());
            IsLastSessionNotCompleted = Session.IsProcessing;
            TranslateForm();
            // Shown fires only the first time the form is displayed, so the browser is built once
            // and only after the window is on screen.
            Shown += (s, e) =>
            {
                SetupBrowser();
                InitializeBrowser();
            };
        }

        static string AppFolder => Path.GetDirectoryName(typeof(CategoryLookup).Assembly.Location);

        /// <summary>
        /// For example, LorvaLioCategoryLookup.session.json in the assembly's folder.
        /// </summary>
        internal string SessionFile => Path.Combine(AppFolder, ToolCode + ".session.json");

        public override void BrowserReady()
        {
            HideWaitingIndicator();
            start();
        }

        public override async Task DriverReady(WebView2DevToolsContext driver)
        {
            Driver = driver;
            // Any other LastProcess value only stores the driver and leaves Start as it is.
            if (Session.LastProcess == "getlist")
            {
                BtnProses.Enabled = true;
                await GetAccounts();
                SetIdleControlStates();
            }
        }

        private void BtnProses_Click(object sender, EventArgs e)
        {
            // The same button toggles. While a run is going, it goes back to idle. Otherwise it
            // starts with the Name, which is the list id, of the first checked node in depth-first
            // order, or with null when none is checked.
            if (Session.IsProcessing)
                SetIdleControlStates();
            else
                StartProcess(SaveToList.Nodes.Descendants().FirstOrDefault(n => n.Checked)?.Name);
        }

        internal void SetupBrowser()
        {
            // The start address is the shared UiText value, which Main replaces with its first
            // argument when one is given.
            Browser = new WebView2Browser(this, PnlBrowser, new BrowserConfig { Url = BaseConfig<UiText>.Current.LorvaLioIdxMain });
            ApplyFilterUrls();
        }

        internal void SaveSession(bool showTip)
        {
            // Copies the current result and log rows into the session, so the file written next
            // holds them.
            Session.SetData(Result.Datas, Log.Datas);
            // Replaces the whole file on every call.
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
            if (showTip)
                UIMessageTip.ShowOk(BaseConfig<UiText>.Current.Successfully, 0);
        }

        /// <summary>Fills SaveToList from Lists.json (list id: name), checking the session's lists.</summary>
        internal async Task SetDataList(bool showTip)
        {
            string json;
            using (var reader = File.OpenText(Path.Combine(AppFolder, "Lists.json")))
                json = await reader.ReadToEndAsync();
            SaveToList.Nodes.Clear();
            // Each JSON key becomes the node's Name and its value the shown text, and the node is
            // checked when the session's ListIds holds that key.
            foreach (var list in JsonConvert.DeserializeObject<Dictionary<string, string>>(json))
                SaveToList.Nodes.Add(list.Key, list.Value).Checked = Session.ListIds.Contains(list.Key);
            if (showTip)
                UIMessageTip.ShowOk(BaseConfig<UiText>.Current.Successfully, 0);
        }

        /// <summary>Scrolls to the end until the records stop growing or limitScroll passes are done (0: no limit).</summary>
        private async Task<List<HtmlElement>> ScrollAll(int limitScroll = 0)
        {
            // The count found before any scrolling is the baseline for the first comparison.
            var records = await Driver.QuerySelectorAll(SelectorList.Text);
            // With limitScroll 0 the loop ends only when a scroll adds nothing. With 3 it scrolls
            // at most three times.
            for (int pass = 1; limitScroll == 0 || pass <= limitScroll; pass++)
            {
                await Driver.DevAct(Utils.Scripts.SCROLL_TO_END);
                var loaded = await Driver.QuerySelectorAll(SelectorList.Text);
                // Example: 20 records, then 35 after a scroll, so it keeps 35 and scrolls again.
                // If the next pass still finds 35, it stops and returns those 35.
                if (loaded.Count <= records.Count)
                    break;
                records = loaded;
            }
            return records;
        }
    }
}
