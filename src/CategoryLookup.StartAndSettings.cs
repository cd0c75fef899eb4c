/*
 * Starts or resumes a scraping session, edits its settings and refreshes its data list, all
 * working on the shared Session object. On start, a session left unfinished is either restored,
 * with its stored logs and results bound to the Log and Result lists, or reset to an empty first
 * page. In both cases the save-setting timer is enabled and the driver is initialized. Changing
 * the filter URLs in settings tears down and rebuilds the browser.
 */
#region Import

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sunny.UI;

#endregion

namespace Obsalin
{
    public partial class CategoryLookup : FrmWithCallBack
    {
        #region Start Stop

        /// <summary>
        /// When IsLastSessionNotCompleted is false, this only enables the buttons and logs the
        /// ready message; the driver is not initialized here.
        /// </summary>
        async void start()
        {
            BtnProses.Enabled = true;
            BtnActions.Enabled = true;

            AddLog(BaseConfig<UiText>.Current.ReadyToStart, BaseConfig<UiText>.Current.PleaseWait, true);

            if (IsLastSessionNotCompleted)
            {
                // The flag is cleared before asking, so a later call never asks again.
                IsLastSessionNotCompleted = false;
                if (ShowAskDialog("", BaseConfig<UiText>.Current.SessionNotCompleted, UIStyle.Orange, true))
                {
                    // The early return below skips the reset, so the stored logs and results are
                    // kept.
                    BtnContinue.Visible = true;
                    Log.Datas = Session.Logs;
                    Log.AdaPerubahan = true;
                    Result.Datas = Session.Results;
                    Result.AdaPerubahan = true;
                    FrmMenu.setResult(Account, Result.Datas.Count.ToString());
                    timerSaveSetting.Enabled = true;
                    await Browser.InitDriver();
                    return;
                }

                BtnContinue.Visible = false;

                // Paging restarts at page 1 and scroll 1, and Log and Result are rebound to the
                // new empty lists.
                Session.Page = 1;
                Session.ScrollKe = 1;
                Session.IsProcessing = false;
                Session.IsStopScroll = false;
                Session.Targets = new();
                Session.Logs = new();
                Session.Results = new();
                Log.Datas = Session.Logs;
                Log.AdaPerubahan = true;
                Result.Datas = Session.Results;
                Result.AdaPerubahan = true;
                Session.LastUpdate = DateTime.UtcNow;
                timerSaveSetting.Enabled = true;

                await Browser.InitDriver();
            }
        }

        #endregion

        #region setting

        private async void Setting_Click(object sender, EventArgs e)
        {
            // The old value is kept so that a change can be detected after the dialog closes.
            string oldFilterUrls = Session.Config.FilterUrls;
            FrmLorvaLioSetting frm = new(Session);

            frm.Render();
            frm.ShowDialog();

            if (frm.IsOK)
            {
                SaveSession(true);
                if (oldFilterUrls != Session.Config.FilterUrls)
                {
                    // The driver is disposed before the browser is torn down and set up again.
                    if (Driver != null) await Driver.DisposeAsync();
                    Browser?.DisposeBrowser();
                    SetupBrowser();
                    await Browser.InitBrowser();
                }
            }

            // The dialog is disposed whether or not it returned OK.
            frm.Dispose();
        }

        #endregion

        #region Data List

        private async void RefreshList_Click(object sender, EventArgs e)
        {
            await SetDataList(true);
        }

        #endregion
    }
}
