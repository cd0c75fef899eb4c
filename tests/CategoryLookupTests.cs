/*
 * Drives the category lookup window end to end through the Ui helpers. Each test opens the tool on
 * a local HTML page and waits for its ready log entry. It then clicks buttons, edits settings or
 * reads back the session file the tool writes. The constructor deletes that session file before
 * every test, so File.Exists checks see only what the tool wrote during that test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin;
using Xunit;
using static Ui;

public class CategoryLookupTests
{
    public CategoryLookupTests() => File.Delete(SessionFile);

    /// <summary>
    /// Page content is read from the web view's first child control and compared with text from the
    /// local HTML files.
    /// </summary>
    static string PageText(CategoryLookup tool) => tool.Browser.WebView.Controls[0].Text;

    /// <summary>
    /// Reads the session file as the tool last wrote it; this throws if the tool has not saved yet.
    /// </summary>
    static AppSession Saved() => JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile));

    [Fact]
    public void Opening_translates_the_window_and_loads_the_lists_and_the_page() => WithTool("category.html", async tool =>
    {
        Assert.Equal(Text.Category, tool.LblCategory.Text);
        Assert.Equal(Text.Start, tool.BtnProses.Text);
        Assert.Equal(Text.Logs, tool.TabLogs.Text);
        Assert.Equal("Leads", tool.SaveToList.Nodes["1"].Text);
        Assert.Contains("Andi Motor", PageText(tool));
        Assert.False(tool.Waiting.Visible);
        Assert.True(tool.BtnProses.Enabled);
        // WithTool already saw the ready message, so the single entry waited for here is that
        // message.
        await Until(() => tool.Log.Datas.Count == 1);
    });

    [Fact]
    public void Start_reads_the_account_links_then_returns_to_idle_and_saves() => WithTool("category.html", async tool =>
    {
        // A checked list is required before Start; without one the tool warns instead, as the next
        // test shows.
        tool.SaveToList.Nodes["1"].Checked = true;
        tool.BtnProses.PerformClick();
        // The run is finished only when three link strings are collected and IsProcessing has
        // cleared, so both are awaited together.
        await Until(() => tool.LstStr.Count == 3 && !tool.Session.IsProcessing);
        Assert.StartsWith("<a role=\"link\" href=\"/profile/1001\"><span>Andi Motor</span>", tool.LstStr[0]);
        Assert.Equal(Text.Start, tool.BtnProses.Text);
        Assert.True(tool.Category.Enabled && tool.SaveToList.Enabled && tool.BtnOtherOptions.Enabled);
        // After the run, the session file holds the fixed process name and the checked list ids,
        // here just "1".
        Assert.Equal("獲取帳號列表", Saved().LastProcess);
        Assert.Equal(new[] { "1" }, Saved().ListIds);
    });

    [Fact]
    public void Start_without_a_checked_list_warns_and_starts_nothing() => WithTool("category.html", async tool =>
    {
        string warning = null;
        // Registered before the click so the timer is already polling when the modal warning
        // appears; the labels are captured before it closes.
        OnForm(f => f.Text == "Warning", f => { warning = Shown(f); f.Close(); });
        tool.BtnProses.PerformClick();
        await Until(() => warning != null);
        Assert.Equal(Text.SelectListBeforeStart, warning);
        Assert.False(tool.Session.IsProcessing);
        // No session file means the refused start saved nothing.
        Assert.False(File.Exists(SessionFile));
    });

    [Fact]
    public void A_page_without_account_links_logs_NoResultStop() => WithTool("empty.html", async tool =>
    {
        // A 300 ms timeout makes the search on a page with no account links give up quickly.
        tool.Browser.Cfg.DefaultTimeout = 300;
        tool.SaveToList.Nodes["1"].Checked = true;
        tool.BtnProses.PerformClick();
        await Until(() => tool.Log.Datas.Any(l => l.Message == Text.NoResultStop) && !tool.Session.IsProcessing);
        Assert.Empty(tool.LstStr);
    });

    [Fact]
    public void Start_pressed_again_stops_the_run() => WithTool("empty.html", async tool =>
    {
        // The longer timeout keeps the run busy long enough to press Start a second time while it
        // is still processing.
        tool.Browser.Cfg.DefaultTimeout = 1500;
        tool.SaveToList.Nodes["1"].Checked = true;
        tool.BtnProses.PerformClick();
        Assert.True(tool.Session.IsProcessing);
        Assert.Equal(Text.Stop, tool.BtnProses.Text);
        // The second click stops the run before PerformClick returns: IsProcessing, the button
        // text and the enabled controls are already restored.
        tool.BtnProses.PerformClick();
        Assert.False(tool.Session.IsProcessing);
        Assert.Equal(Text.Start, tool.BtnProses.Text);
        Assert.True(tool.Category.Enabled);
        // The search already in flight still ends and logs its no-result message after the stop.
        await Until(() => tool.Log.Datas.Any(l => l.Message == Text.NoResultStop));
    });

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void An_unfinished_session_is_offered_again(bool resume)
    {
        // Writes a session left mid-run, with two leads and one log entry, before the tool opens,
        // so opening offers to resume it.
        var saved = new AppSession("LorvaLioCategoryLookup", "Category Lookup", new AppSettings()) { IsProcessing = true };
        saved.SetData(new List<Lead> { new(), new() }, new List<Log> { new() { Message = "earlier" } });
        File.WriteAllText(SessionFile, JsonConvert.SerializeObject(saved));
        var menu = new Menu();
        WithTool("category.html", async tool =>
        {
            // OK restores the leads, the log and the host result; Cancel discards them.
            Press(resume ? "OK" : "Cancel");
            await Until(() => resume ? tool.Driver != null : tool.Session.Results.Count == 0);
            Assert.Equal(resume, tool.Log.Datas.Any(l => l.Message == "earlier"));
            Assert.Equal(resume ? 2 : 0, tool.Result.Datas.Count);
            // The host gets the account name and the restored lead count, so two leads give "shop:
            // 2".
            Assert.Equal(resume ? new[] { "shop: 2" } : new string[0], menu.Results);
            Assert.Equal(resume, tool.BtnContinue.Visible);
            Assert.Equal(resume, tool.Session.IsProcessing);
            Assert.True(tool.timerSaveSetting.Enabled);
            // A short interval makes the save timer rewrite the file deleted below well within the
            // Until timeout.
            tool.timerSaveSetting.Interval = 100;
            File.Delete(SessionFile);
            await Until(() => File.Exists(SessionFile));
            if (!resume)
                return;
            // Continue resumes the run and puts the window in its running state.
            tool.BtnContinue.PerformClick();
            Assert.False(tool.BtnContinue.Visible);
            Assert.Equal(Text.Stop, tool.BtnProses.Text);
            Assert.False(tool.Category.Enabled);
        }, menu);
    }

    [Fact]
    public void Settings_Cancel_changes_nothing_OK_saves_and_new_FilterUrls_rebuild_the_browser() => WithTool("category.html", async tool =>
    {
        // With Cancel, the changed Username must reach neither the config nor the disk.
        OnForm(f => f is FrmLorvaLioSetting, f => { f.Controls.Find("Username", true)[0].Text = "changed"; f.CancelButton.PerformClick(); });
        tool.BtnOtherOptions.PerformClick();
        Assert.Null(tool.Session.Config.Username);
        Assert.False(File.Exists(SessionFile));

        var browser = tool.Browser;
        OnForm(f => f is FrmLorvaLioSetting, f =>
        {
            f.Controls.Find("FilterUrls", true)[0].Text = "*empty.html";
            f.Controls.Find("IntervalListMax", true)[0].Text = "9";
            f.AcceptButton.PerformClick();
        });
        tool.BtnOtherOptions.PerformClick();
        Assert.Equal(9, Saved().Config.IntervalListMax);
        // OK with new FilterUrls replaces the browser object, so the test waits for a different
        // instance that has loaded a page.
        await Until(() => tool.Browser != browser && tool.Browser.WebView?.Source != null);
        Assert.Contains("Andi Motor", PageText(tool));
        int status = 0;
        tool.Browser.WebView.NavigationCompleted += (s, e) => status = e.HttpStatusCode;
        await tool.Browser.NavigateToAsync(new Uri(Path.Combine(Site, "empty.html")).AbsoluteUri);
        // A URL matching the "*empty.html" filter still completes navigation, but with status 403.
        Assert.Equal(403, status);
    });

    [Fact]
    public void Refresh_reloads_the_changed_lists()
    {
        // The test overwrites the shared Lists.json next to the test assembly, so finally restores
        // it even when the test fails.
        var lists = Path.Combine(Folder, "Lists.json");
        var original = File.ReadAllText(lists);
        try
        {
            WithTool("category.html", async tool =>
            {
                File.WriteAllText(lists, "{\"1\": \"Leads\", \"2\": \"Prospects\"}");
                tool.BtnRefreshList.PerformClick();
                await Until(() => tool.SaveToList.Nodes.Count == 2);
                Assert.Equal("Prospects", tool.SaveToList.Nodes["2"].Text);
            });
        }
        finally
        {
            File.WriteAllText(lists, original);
        }
    }

    [Fact]
    public void Clear_cache_asks_clears_and_reloads_the_page()
    {
        // A temp file is used because the test rewrites it between the two loads.
        var page = Path.Combine(Path.GetTempPath(), "lorvalio-cache.html");
        File.WriteAllText(page, "<p>before</p>");
        WithTool(page, async tool =>
        {
            File.WriteAllText(page, "<p>after</p>");
            // Press is armed before the click because clearing the cache first asks for
            // confirmation.
            Press("OK");
            tool.MnClearCache.PerformClick();
            await Until(() => PageText(tool) == "after");
            // The success dialog is left open and is only checked for among the open forms.
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f.Text == Text.Successfully);
        });
    }

    [Fact]
    public void Page_reads_for_the_host() => WithTool("category.html", async tool =>
    {
        // GetList needs the driver, which this test starts itself rather than through Start.
        await tool.Browser.InitDriver();
        // With LastPosition 1, two of the page's three links come back, and the first record is
        // Budi Auto.
        tool.Result.LastPosition = 1;
        var records = await tool.GetList();
        Assert.Equal(2, records.Count);
        Assert.Contains("Budi Auto", await records[0].GetOuterHtmlAsync());
        // Neither FirstMode nor a scroll count of 2 changes the count; finally clears the cookie
        // so later tests do not inherit it.
        Cookier.Set("FirstMode", "true");
        try
        {
            Assert.Equal(2, (await tool.GetList()).Count);
            tool.CountScrollToLoadAll.Value = 2;
            Assert.Equal(2, (await tool.GetList()).Count);
        }
        finally
        {
            Cookier.Set("FirstMode", "");
        }
        // With a page limit set, ScrollAndNextPage shows a countdown on the Start button, here
        // "1s...".
        tool.LimitPage.Text = "12";
        tool.ScrollAndNextPage();
        Assert.Equal("1s...", tool.BtnProses.Text);
    });

    [Fact]
    public void The_session_is_read_back_when_the_tool_opens_again()
    {
        WithTool("category.html", async tool =>
        {
            // Saved with no run in progress, so the second opening restores the checked list and
            // the target without offering Continue.
            tool.Session.ListIds.Add("1");
            tool.Session.Targets.Add(new LeadTarget("1001", "Andi Motor", "/profile/1001", tool.ToolCode, ""));
            tool.SaveSession(false);
            await Task.Yield();
        });
        WithTool("category.html", async tool =>
        {
            Assert.True(tool.SaveToList.Nodes["1"].Checked);
            Assert.Equal("Andi Motor", tool.Session.Targets.Single().Name);
            Assert.False(tool.BtnContinue.Visible);
            await Task.Yield();
        });
    }

    [Fact]
    public void A_user_reply_is_read_into_OlxUserData()
    {
        // The image id 9000000000 exceeds int range but still parses, and the lowercase "pincode"
        // key fills Pincode.
        var user = JsonConvert.DeserializeObject<OlxUserData>(
            "{\"id\": 42, \"has_phone\": true, \"images\": [{\"id\": 9000000000, \"url\": \"/1.jpg\"}], \"showroom_address\": {\"city\": \"Jakarta\", \"pincode\": \"10110\"}}");
        Assert.True(user.has_phone);
        Assert.Equal(9000000000, user.images[0].id);
        Assert.Equal("Jakarta", user.showroom_address.city);
        Assert.Equal("10110", user.showroom_address.Pincode);
        // A missing images key leaves the list null, not empty.
        Assert.Null(JsonConvert.DeserializeObject<OlxUserData>("{}").images);
        // The same large number as the top-level id makes Json.NET throw JsonReaderException.
        Assert.Throws<JsonReaderException>(() => JsonConvert.DeserializeObject<OlxUserData>("{\"id\": 9000000000}"));
    }
}
