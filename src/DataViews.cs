/*
 * Grids that show a list held in Datas. Writers change Datas and set AdaPerubahan, and a 300 ms UI
 * timer rebinds the grid and relabels the headers only when that flag is set. Many adds between
 * two ticks therefore cost one rebind. LogView adds timestamped rows with translated headers, and
 * ResultView holds lead rows plus page records and a position.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    /// <summary>A grid of Datas, bound again by a UI timer when AdaPerubahan is set.</summary>
    public class DataView<T> : UserControl
    {
        protected readonly DataGridView Grid = new() { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so the grid is only touched from that
        /// thread.
        /// </summary>
        readonly Timer refresh = new() { Interval = 300 };

        public DataView()
        {
            Controls.Add(Grid);
            refresh.Tick += (s, e) =>
            {
                if (!AdaPerubahan)
                    return;
                AdaPerubahan = false;
                // A new list is bound on each refresh, so the grid takes the rows present at this
                // tick.
                Grid.DataSource = Datas.ToList();
                // The columns are generated again on each rebind, so their headers must be set
                // again each time.
                Translate();
            };
            refresh.Start();
            // Stops the ticking together with the control.
            Disposed += (s, e) => refresh.Dispose();
        }

        public List<T> Datas { get; set; } = new();
        public bool AdaPerubahan { get; set; }

        public void ClearData()
        {
            Datas.Clear();
            AdaPerubahan = true;
        }

        public virtual void Translate()
        {
        }
    }

    public class LogView : DataView<Log>
    {
        public void AddData(string tool, string message, string category, bool addToDebug)
        {
            var log = new Log { Time = System.DateTime.Now, Tool = tool, Message = message, Category = category };
            Datas.Add(log);
            AdaPerubahan = true;
            // Written as, for example, "14:05:09 tool [category] message".
            if (addToDebug)
                Debug.WriteLine($"{log.Time:HH:mm:ss} {tool} [{category}] {message}");
        }

        public override void Translate()
        {
            var lang = BaseConfig<UiText>.Current;
            var headers = new Dictionary<string, string> { ["Time"] = lang.Time, ["Tool"] = lang.Tool, ["Message"] = lang.Message, ["Category"] = lang.Category };
            // A column whose DataPropertyName has no entry in the map keeps its default header.
            foreach (DataGridViewColumn column in Grid.Columns)
                if (headers.TryGetValue(column.DataPropertyName, out var header))
                    column.HeaderText = header;
        }
    }

    public class ResultView : DataView<Lead>
    {
        /// <summary>The page records that the last read holds.</summary>
        public List<global::WebView2.DevTools.Dom.HtmlElement> Data { get; set; } = new();
        public int LastPosition { get; set; }
    }
}
