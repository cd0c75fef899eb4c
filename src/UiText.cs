/*
 * Default English texts for the tool's labels, messages, tips and log headers, plus the start
 * address of the site. A single shared instance is read through BaseConfig<UiText>.Current by the
 * form, by LogView.Translate and by the save and list tips. Program.Main can replace the address
 * at startup.
 */
using Sunny.UI;

namespace Obsalin
{
    /// <summary>The texts that the tool shows, and the LorvaLio site's main address.</summary>
    public class UiText : BaseConfig<UiText>
    {
        /// <summary>
        /// The browser's first page. Main overwrites it with its first argument when one is given.
        /// </summary>
        public string LorvaLioIdxMain { get; set; } = "https://www.lorvalio.com";
        public string ReadyToStart { get; set; } = "Ready to start";
        public string PleaseWait { get; set; } = "Please wait";
        public string SessionNotCompleted { get; set; } = "The last session was not completed. Continue it?";
        public string SelectListBeforeStart { get; set; } = "Select a list before you start.";
        public string Starting { get; set; } = "Starting";
        public string Stop { get; set; } = "Stop";
        public string Start { get; set; } = "Start";
        /// <summary>
        /// Also the header of the Log grid's Category column.
        /// </summary>
        public string Category { get; set; } = "Category";
        public string LimitResults { get; set; } = "Limit results";
        public string Data { get; set; } = "Data";
        public string SaveToList { get; set; } = "Save to list";
        public string Options { get; set; } = "Options";
        public string ClearCache { get; set; } = "Clear cache";
        public string Test { get; set; } = "Test";
        public string IsDebug { get; set; } = "Debug";
        public string IsLoadImages { get; set; } = "Load images";
        public string Continue { get; set; } = "Continue";
        public string ExportToExcel { get; set; } = "Export to Excel";
        public string OtherOptions { get; set; } = "Other options";
        public string Actions { get; set; } = "Actions";
        public string Process { get; set; } = "Process";
        public string Results { get; set; } = "Results";
        public string Logs { get; set; } = "Logs";
        public string NoResultStop { get; set; } = "No result, stopped";
        /// <summary>
        /// Shown in the tip that SaveSession and SetDataList raise when asked to.
        /// </summary>
        public string Successfully { get; set; } = "Successfully";
        /// <summary>
        /// LogView.Translate gives the Log grid's Time, Tool and Message columns these three texts
        /// as headers.
        /// </summary>
        public string Time { get; set; } = "Time";
        public string Tool { get; set; } = "Tool";
        public string Message { get; set; } = "Message";
    }
}
