/*
 * Drives a browser page through Driver to collect elements matching the selector typed in
 * SelectorList, while keeping the form's text, waiting countdown and log in step. GetList takes
 * all matches and skips the first Result.LastPosition of them unless Cookier reports FirstMode. In
 * FirstMode it may scroll to load more elements first, then returns to the top of the page.
 * ScrollAndNextPage scrolls to the end and waits before running the next-page script.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

using Sunny.UI;

using WebView2.DevTools.Dom;

namespace Obsalin
{
	public partial class CategoryLookup : FrmWithCallBack
	{
		#region Method

		public void ShowWaiting( int inSecond )
		{
			// Invoke runs the update on the form's UI thread, so background tasks can call this.
			Invoke( (Action)( () =>
			{
				waitingSeconds = inSecond;
				BtnProses.Text = waitingSeconds + "s...";
			} ) );
		}

		public void AddLog( string Message, string Category = "Info", bool AddToDebug = true )
		{
			Log?.AddData( ToolName, Message, Category, AddToDebug );
		}

		public void TranslateForm()
		{
			var Lang = BaseConfig<UiText>.Current;
			LblCategory.Text = Lang.Category;
			LblLimitResults.Text = Lang.LimitResults;
			LblData.Text = Lang.Data;
			LblSaveToList.Text = Lang.SaveToList;
			LblOptions.Text = Lang.Options;

			MnClearCache.Text = Lang.ClearCache;
			MnTest.Text = Lang.Test;

			IsDebug.Text = Lang.IsDebug;
			IsLoadImages.Text = Lang.IsLoadImages;
			BtnProses.Text = Lang.Start;
			BtnContinue.Text = Lang.Continue;
			BtnExportToExcel.Text = Lang.ExportToExcel;
			BtnOtherOptions.Text = Lang.OtherOptions;
			BtnActions.Text = Lang.Actions;

			TabProcess.Text = Lang.Process;
			TabResult.Text = Lang.Results;
			TabLogs.Text = Lang.Logs;

			Log?.Translate();
			Result?.Translate();
		}

		public async void ScrollAndNextPage()
		{
			_ = await Driver.DevAct( Utils.Scripts.SCROLL_TO_END );

			// Example: LimitPage 4 gives 2000 ms, 8 gives 1500 ms, 12 or more gives 1000 ms;
			// non-numeric text makes Convert throw.
			int delay = Convert.ToInt32( LimitPage.Text ) < 6 ? 2000 : Convert.ToInt32( LimitPage.Text ) < 12 ? 1500 : 1000;
			// Only whole seconds are shown, so 1500 ms displays as 1s.
			ShowWaiting( delay / 1000 );
			await Task.Delay( delay );
			_ = await Driver.DevAct( Utils.Scripts.NEXT_PAGE_BY_SCROLL );
		}

		public async Task<List<HtmlElement>> GetList()
		{
			// Gives null rather than an empty list when there is no Result.
			if( Result == null ) { return null; }

			//# Get Records
			Result.Data = await Driver.QuerySelectorAll( SelectorList.Text );
			int startPosition = Cookier.Is( "FirstMode" ) ? 0 : Result.LastPosition;
			Result.Data = Result.Data.Skip( startPosition ).ToList();

			if( Result.Data.Any() == false ) { return Result.Data; }

			//# Scroll to load All Records
			if( Cookier.Is( "FirstMode" ) )
			{
				// A scroll count of zero scrolls only while Result.Datas holds fewer than 20
				// items.
				if( CountScrollToLoadAll.Value == 0 )
				{
					if( Result.Datas.Count < 20 )
					{
						Result.Data = await ScrollAll();
						// The scrolled list is trimmed by LastPosition, like the first query.
						Result.Data = Result.Data.Skip( Result.LastPosition ).ToList();
					}
				}
				else
				{
					Result.Data = await ScrollAll( limitScroll: CountScrollToLoadAll.IntValue );
					Result.Data = Result.Data.Skip( Result.LastPosition ).ToList();
				}

				await Driver.DevAct( Utils.Scripts.SCROLL_TO_BEGIN );
			}

			return Result.Data;
            }

		public async void GetDetail()
		{
			_ = await Driver.QuerySelectorAll( SelectorList.Text );
			var elDetail = await Driver.QuerySelectorAll( SelectorDetail.Text );
			_ = await Driver.FetchHtmlElement( Cookier.Data( "okehandle" ), elDetail.FirstOrDefault() );
		}

		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components?.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
