// Stand-in for the Sunny.UI library, which NuGet does not serve here: only the members that this
// project calls, built from plain Windows Forms controls.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Sunny.UI
{
    public enum UIStyle { Blue, Orange }

    /// <summary>One shared instance of a settings class.</summary>
    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }

    public static class StringExtensions
    {
        public static string SplitFirst(this string s, string separator, bool ignoreEmpty = false) =>
            Parts(s, separator, ignoreEmpty).FirstOrDefault() ?? "";

        public static string SplitLast(this string s, string separator, bool ignoreEmpty = false) =>
            Parts(s, separator, ignoreEmpty).LastOrDefault() ?? "";

        static string[] Parts(string s, string separator, bool ignoreEmpty) =>
            s.Split(new[] { separator }, ignoreEmpty ? System.StringSplitOptions.RemoveEmptyEntries : System.StringSplitOptions.None);
    }

    public class UIForm : Form
    {
        /// <summary>A modal dialog with OK and Cancel; true for OK.</summary>
        public bool ShowAskDialog(string title, string msg, UIStyle style = UIStyle.Blue, bool showMask = false) =>
            ShowDialog(title, msg, true);

        public void ShowWarningDialog(string msg, bool showMask = false) => ShowDialog("Warning", msg, false);

        static bool ShowDialog(string title, string msg, bool ask)
        {
            using var dialog = new Form { Text = title, Width = 380, Height = 170, StartPosition = FormStartPosition.CenterParent };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            dialog.Controls.Add(new Label { Text = msg, Dock = DockStyle.Fill });
            if (ask)
                dialog.Controls.Add(new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom });
            dialog.Controls.Add(ok);
            dialog.AcceptButton = ok;
            dialog.ActiveControl = ok;
            return dialog.ShowDialog() == DialogResult.OK;
        }
    }

    public static class UIMessageTip
    {
        /// <summary>Shows a tip that closes itself after delay ms (one second when delay is not positive).</summary>
        public static void ShowOk(string text, int delay = 1000)
        {
            var tip = new Form { Text = text, Width = 260, Height = 80, ShowInTaskbar = false };
            tip.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill });
            var timer = new Timer { Interval = delay > 0 ? delay : 1000 };
            timer.Tick += (s, e) => { timer.Dispose(); tip.Close(); };
            tip.Show();
            timer.Start();
        }
    }

    /// <summary>A tree of check boxes; Text is the checked nodes' texts.</summary>
    public class UIComboTreeView : TreeView
    {
        public UIComboTreeView() => CheckBoxes = true;

        public override string Text
        {
            get => string.Join("; ", Checked(Nodes));
            set { }
        }

        static IEnumerable<string> Checked(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => (n.Checked ? new[] { n.Text } : new string[0]).Concat(Checked(n.Nodes)));
    }

    public class UIIntegerUpDown : NumericUpDown
    {
        public new int Value
        {
            get => (int)base.Value;
            set => base.Value = value;
        }

        public int IntValue => Value;
    }
}
