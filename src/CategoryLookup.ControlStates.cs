/*
 * Switches the lookup form's controls between a running state and an idle state around a
 * processing run. RefreshControlStates compares the session's last process with a value from
 * Module1.SERT. On a match it locks the inputs, shows progress, starts the save timers and calls
 * GetDetail. SetIdleControlStates reverses this, stamps the update time and saves the session.
 */
using System;
using Microsoft.Web.WebView2.Core;
using Sunny.UI;

namespace Obsalin
{
    public partial class CategoryLookup : FrmWithCallBack
    {
        private void RefreshControlStates()
        {
            // The continue button is hidden whether or not processing resumes.
            BtnContinue.Visible = false;
            if (Session.LastProcess == Module1.SERT("", 1380644158))
            {
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;
                Progres.Visible = true;
                BtnExportToExcel.Visible = false;
                Session.IsProcessing = true;
                Session.IsStopScroll = true;
                BtnProses.Text = BaseConfig<UiText>.Current.Stop;
                BtnProses.Enabled = true;
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;
                // GetDetail runs only after the flags, the button text and the timers are set, so
                // the run starts with the form already locked.
                GetDetail();
            }
        }

        private void HideWaitingIndicator()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        private void ApplyFilterUrls()
        {
            if (!string.IsNullOrEmpty(Session.Config.FilterUrls))
            {
                // The separator comes from SERT, and StringSplitOptions.None keeps any empty
                // pieces in the filter list.
                var filterUrls = Session.Config.FilterUrls.Split(Module1.SERT("충", 1474678229), StringSplitOptions.None);
                Browser.InitFilterUrl(filterUrls, CoreWebView2WebResourceContext.All);
            }
        }

        private void SetIdleControlStates()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;
            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;
            BtnProses.Text = BaseConfig<UiText>.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            // Export is offered only when Result holds at least one item.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;
            // The time is taken in UTC before SaveSession, so the saved session carries it.
            Session.LastUpdate = DateTime.UtcNow;
            SaveSession(false);
        }

        private void IncrementProgress()
        {
            Progres.Value = Progres.Value + 1;
        }
    }
}
