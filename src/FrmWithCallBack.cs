using System.Threading.Tasks;
using Sunny.UI;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>A tool window that the host menu opens for an account, with the browser's callbacks.</summary>
    public abstract class FrmWithCallBack : UIForm
    {
        public dynamic FrmMenu { get; set; }
        public Account Account { get; set; }

        public abstract void BrowserReady();

        public abstract Task DriverReady(WebView2DevToolsContext driver);
    }
}
