/*
 * Stand-in for the SunnyUI control library, which no package registry here serves. It holds only
 * the members this program calls, each on the plain WinForms control that does the real work.
 */
using System;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIEditForm : Form
    {
        protected Button btnOK = new OkButton { Text = "OK" };
        bool kept;

        // WinForms keeps a dialog open when a Click handler of its OK button sets DialogResult back
        // to None; Mono closes it as soon as DialogResult is set, so OK sets it after its handlers.
        public new DialogResult DialogResult
        {
            get { return base.DialogResult; }
            set { base.DialogResult = value; kept = value == DialogResult.None; }
        }

        class OkButton : Button
        {
            protected override void OnClick(EventArgs e)
            {
                var form = (UIEditForm)FindForm();
                form.kept = false;
                base.OnClick(e);
                if (!form.kept) form.DialogResult = DialogResult.OK;
            }
        }

        public UIEditForm()
        {
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            bar.Controls.Add(btnCancel);
            bar.Controls.Add(btnOK);
            Controls.Add(bar);
            CancelButton = btnCancel;
        }
    }

    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }

    public static class UIStringExtensions
    {
        public static string Left(this string s, int length)
        {
            return s.Length <= length ? s : s.Substring(0, length);
        }

        public static string Right(this string s, int length)
        {
            return s.Length <= length ? s : s.Substring(s.Length - length);
        }
    }
}
