/*
 * Gets the category lookup form ready and starts a run. One routine loads the list data, waits for
 * the browser component and then initializes it. The other checks that a target list is chosen,
 * copies the form settings into the shared Session, locks the controls, resets the counters,
 * starts the timers, saves the session and launches the browser driver. Both routines catch any
 * exception and log it with the step number they had reached, so a failure can be traced to its
 * stage.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class CategoryLookup : FrmWithCallBack
    {
        private async void InitializeBrowser()
        {
            int step = 0;
            try
            {
                step = 1;
                // The data list is loaded before the routine starts waiting for the browser.
                await SetDataList(false);

                step = 2;
                int maxCount = 10000;
                // This runs maxCount / 100 = 100 passes of 100 ms each, so it waits about 10
                // seconds at most for Browser to become non-null.
                for (int counter = 0; counter < maxCount / 100; counter++)
                {
                    if (Browser != null)
                    {
                        break;
                    }
                    await Task.Delay(100);
                }

                step = 3;
                await Browser.InitBrowser();
            }
            catch (Exception ex)
            {
                AddLog(string.Format(global::Module1.SERT("", 727633104), step, ex.Message), global::Module1.SERT("츗츰츸츱", 465030750), true);
            }
        }

        public async void StartProcess(string ListId)
        {
            int step = 0;
            try
            {
                step = 1;
                // If no list is selected, the routine warns and returns before any state has
                // changed, so the start button stays enabled.
                if (string.IsNullOrEmpty(SaveToList.Text))
                {
                    ShowWarningDialog(Sunny.UI.BaseConfig<UiText>.Current.SelectListBeforeStart, false);
                    return;
                }

                step = 2;
                // The start button is disabled first, so another click cannot begin a second run
                // during setup.
                BtnProses.Enabled = false;

                step = 3;
                Session.Category = Category.Text;
                Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
                Session.IsDebug = IsDebug.Checked;
                Session.IsLoadImage = IsLoadImages.Checked;

                step = 4;
                Session.LastProcess = "getlist";
                AddLog(Sunny.UI.BaseConfig<UiText>.Current.Starting, global::Module1.SERT("끚끽끵끼", 1962586131), true);

                Log.ClearData();
                Result.ClearData();
                Session.Targets.Clear();

                if (LimitResults.Text == global::Module1.SERT("\uF4C2", 1875113202))
                {
                    LimitResults.Text = global::Module1.SERT("蕗蕖", 795903334);
                }

                Session.SearchKeyword = "";
                Session.Category = Category.Text;
                Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
                // ListIds takes the Name of every checked node at any depth, and ListIdsStr takes
                // the Text of the same nodes with the same filter.
                Session.ListIds = SaveToList.Nodes.Descendants().Where(n => n.Checked).Select(n => n.Name).ToList();
                Session.ListIdsStr = SaveToList.Nodes.Descendants().Where(n => n.Checked).Select(n => n.Text).ToList();
                Session.IsDebug = IsDebug.Checked;

                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnAddList.Enabled = false;
                BtnRefreshList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;
                Progres.Visible = false;
                BtnExportToExcel.Visible = Result.Datas.Count > 0;

                // The page and scroll positions restart at 1, and IsProcessing marks the run as
                // active.
                Session.Page = 1;
                Session.ScrollKe = 1;
                Session.IsProcessing = true;
                Session.IsStopScroll = false;
                BtnProses.Text = Sunny.UI.BaseConfig<UiText>.Current.Stop;

                // The insert, update and ignored counts restart at zero for the new run.
                Session.JmlInsert = 0;
                Session.JmlUpdate = 0;
                Session.JmlIgnored = 0;

                step = 5;
                // The timers are enabled only after Session holds this run's settings.
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;

                Session.LastUpdate = DateTime.UtcNow;

                SaveSession(false);

                step = 6;
                // The driver starts last, after the session has been saved.
                await Browser.InitDriver("");
            }
            catch (Exception ex)
            {
                AddLog(string.Format(global::Module1.SERT("", 1754569975), step, ex.Message), global::Module1.SERT("ಱಆಆಛಆ", 1486032116), true);
            }
        }
    }
}
