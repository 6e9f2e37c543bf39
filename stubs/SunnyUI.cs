/*
 * Stand-in for the SunnyUI control library, which no package registry here serves. It holds only
 * the members this program calls, each on the plain WinForms control that does the real work.
 */
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIEditForm : Form
    {
        protected Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };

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

namespace Sunny.UI.Win32 { }
