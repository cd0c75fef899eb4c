/*
 * Builds a settings form by reflection over AppSettings' public properties, keyed by PropertyInfo.
 * Bool properties get a check box and every other type gets a text box. Render copies
 * session.Config into the fields, and the fields stay empty until it runs. OK converts each text
 * to its property's type and writes back only when every conversion succeeds, then sets IsOK and
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    /// <summary>The session's settings: one field for each AppSettings property, named after it.</summary>
    public class FrmLorvaLioSetting : UIForm
    {
        readonly AppSession session;
        readonly Dictionary<PropertyInfo, Control> fields = new();

        public FrmLorvaLioSetting(AppSession session)
        {
            this.session = session;
            Text = "Settings";
            Size = new System.Drawing.Size(460, 480);
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            foreach (var property in typeof(AppSettings).GetProperties())
            {
                // Numbers, strings and every other non-bool type are edited as text.
                Control field = property.PropertyType == typeof(bool) ? new CheckBox() : new TextBox { Width = 240 };
                field.Name = property.Name;
                table.Controls.Add(new Label { Text = property.Name, AutoSize = true });
                table.Controls.Add(field);
                fields[property] = field;
            }
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            // Cancel closes through DialogResult, so IsOK stays false and Config is unchanged.
            var cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => Save();
            Controls.Add(table);
            Controls.Add(cancel);
            Controls.Add(ok);
            // Enter runs Save, and Escape cancels.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public bool IsOK { get; private set; }

        public void Render()
        {
            foreach (var field in fields)
            {
                var value = field.Key.GetValue(session.Config);
                if (field.Value is CheckBox box)
                    box.Checked = (bool)value;
                else
                    field.Value.Text = Convert.ToString(value);
            }
        }

        void Save()
        {
            Dictionary<PropertyInfo, object> values;
            try
            {
                // For an int property, "12" becomes 12, while "abc" throws FormatException and is
                // caught below. An overflowing text such as 99999999999 throws OverflowException
                // instead, which this catch does not take.
                values = fields.ToDictionary(f => f.Key, f => f.Value is CheckBox box ? box.Checked : Convert.ChangeType(f.Value.Text, f.Key.PropertyType));
            }
            catch (FormatException ex)
            {
                ShowWarningDialog(ex.Message, false);
                return;
            }
            // This is reached only when every field converted, so a bad field leaves Config wholly
            // unchanged.
            foreach (var value in values)
                value.Key.SetValue(session.Config, value.Value);
            IsOK = true;
            Close();
        }
    }
}
