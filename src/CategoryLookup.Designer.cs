using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class CategoryLookup
    {
        private IContainer components;
        internal ComboBox Category, LimitResults;
        internal UIComboTreeView SaveToList;
        internal Button BtnAddList, BtnRefreshList, BtnProses, BtnContinue, BtnExportToExcel, BtnOtherOptions, BtnActions;
        internal ContextMenuStrip MnActions;
        internal ToolStripMenuItem MnClearCache, MnTest;
        internal CheckBox IsDebug, IsLoadImages;
        internal Label LblCategory, LblLimitResults, LblData, LblSaveToList, LblOptions, Waiting;
        internal TextBox LimitPage, SelectorList, SelectorDetail;
        internal UIIntegerUpDown CountScrollToLoadAll;
        internal ProgressBar Progres;
        internal TabControl Tabs;
        internal TabPage TabProcess, TabResult, TabLogs;
        internal ResultView Result;
        internal LogView Log;
        internal Panel PnlBrowser;
        internal Timer timerSaveSetting, timerSaveToDb, TimerWaiting;

        private void InitializeComponent()
        {
            components = new Container();
            Tabs = new TabControl { Dock = DockStyle.Left, Width = 370 };
            TabProcess = new TabPage();
            TabResult = new TabPage();
            TabLogs = new TabPage();
            Tabs.TabPages.AddRange(new[] { TabProcess, TabResult, TabLogs });
            T Add<T>(T control, int x, int y, int width) where T : Control
            {
                control.SetBounds(x, y, width, control.Height);
                TabProcess.Controls.Add(control);
                return control;
            }

            LblCategory = Add(new Label(), 12, 15, 115);
            Category = Add(new ComboBox(), 130, 12, 210);
            LblLimitResults = Add(new Label(), 12, 47, 115);
            LimitResults = Add(new ComboBox { Text = "10" }, 130, 44, 210);
            LimitResults.Items.AddRange(new object[] { "10", "20", "50", "100" });
            LblSaveToList = Add(new Label(), 12, 79, 115);
            SaveToList = Add(new UIComboTreeView { Height = 64 }, 130, 76, 140);
            BtnAddList = Add(new Button { Text = "Add" }, 275, 76, 65);
            BtnRefreshList = Add(new Button { Text = "Refresh" }, 275, 108, 65);
            LblData = Add(new Label(), 12, 151, 115);
            SelectorList = Add(new TextBox { Text = "a[role='link']" }, 130, 148, 210);
            SelectorDetail = Add(new TextBox { Text = "a[role='link']" }, 130, 176, 210);
            LimitPage = Add(new TextBox { Text = "1" }, 130, 204, 60);
            CountScrollToLoadAll = Add(new UIIntegerUpDown(), 200, 204, 60);
            LblOptions = Add(new Label(), 12, 239, 115);
            IsDebug = Add(new CheckBox(), 130, 236, 100);
            IsLoadImages = Add(new CheckBox(), 232, 236, 110);
            BtnProses = Add(new Button { Enabled = false }, 12, 272, 100);
            BtnContinue = Add(new Button { Visible = false }, 118, 272, 100);
            BtnExportToExcel = Add(new Button { Visible = false }, 224, 272, 116);
            BtnOtherOptions = Add(new Button(), 12, 304, 160);
            BtnActions = Add(new Button { Enabled = false }, 180, 304, 160);
            Progres = Add(new ProgressBar { Visible = false }, 12, 338, 328);

            MnClearCache = new ToolStripMenuItem();
            MnTest = new ToolStripMenuItem();
            MnActions = new ContextMenuStrip(components);
            MnActions.Items.AddRange(new ToolStripItem[] { MnClearCache, MnTest });

            Result = new ResultView { Dock = DockStyle.Fill };
            TabResult.Controls.Add(Result);
            Log = new LogView { Dock = DockStyle.Fill };
            TabLogs.Controls.Add(Log);

            PnlBrowser = new Panel { Dock = DockStyle.Fill };
            Waiting = new Label { Text = "Please wait...", Dock = DockStyle.Top, TextAlign = ContentAlignment.MiddleCenter };
            PnlBrowser.Controls.Add(Waiting);

            timerSaveSetting = new Timer(components) { Interval = 5000 };
            timerSaveToDb = new Timer(components) { Interval = 5000 };
            TimerWaiting = new Timer(components) { Interval = 500 };

            BtnProses.Click += BtnProses_Click;
            BtnContinue.Click += (s, e) => RefreshControlStates();
            BtnOtherOptions.Click += Setting_Click;
            BtnRefreshList.Click += RefreshList_Click;
            BtnActions.Click += (s, e) => MnActions.Show(BtnActions, 0, BtnActions.Height);
            MnClearCache.Click += ClearCache_Click;
            timerSaveSetting.Tick += (s, e) => SaveSession(false);

            ClientSize = new Size(1000, 600);
            Controls.Add(PnlBrowser);
            Controls.Add(Tabs);
            Text = "Category Lookup";
        }
    }
}
