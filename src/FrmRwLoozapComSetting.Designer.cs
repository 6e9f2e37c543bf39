using Sunny.UI;
using System.Drawing;
using System.Windows.Forms;

namespace Obsalin
{
    partial class FrmRwLoozapComSetting
    {
        private void InitializeComponent()
        {
            ClientSize = new Size(580, 460);
            Tab1 = Put(this, new UITabControl(), 10, 10, 560, 400);
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });

            LblLogin = Put(TabOptions, new UILabel(), 10, 10, 200);
            LblUsername = Put(TabOptions, new UILabel(), 20, 40, 90);
            Username = Put(TabOptions, new UITextBox(), 110, 37, 150);
            LblPassword = Put(TabOptions, new UILabel(), 280, 40, 90);
            Password = Put(TabOptions, new UITextBox(), 370, 37, 150);

            LblOptions = Put(TabOptions, new UILabel(), 10, 75, 200);
            IsSaveOnlyHasPhone = Put(TabOptions, new UICheckBox(), 20, 100, 400);
            LblPhoneFormat = Put(TabOptions, new UILabel { Text = "Phone format" }, 20, 133, 140);
            PhoneFormat = Put(TabOptions, new UIComboBox(), 160, 130, 200);
            PhoneFormat.Items.Add(new AppSettings().PhoneFormat);
            LblFilterPhoneInitial = Put(TabOptions, new UILabel { Text = "Phone initial filter" }, 20, 163, 140);
            FilterPhoneInitial = Put(TabOptions, new UITextBox(), 160, 160, 200);
            FilterPhoneInitialInfo = Put(TabOptions, new UILabel(), 160, 188, 380);

            LblInterval = Put(TabOptions, new UILabel(), 10, 220, 200);
            LblIntervalList = Put(TabOptions, new UILabel(), 20, 250, 140);
            IntervalListMin = Put(TabOptions, new UITextBox(), 160, 247, 60);
            uiLabel11 = Put(TabOptions, new UILabel { Text = "-" }, 225, 250, 20);
            IntervalListMax = Put(TabOptions, new UITextBox(), 250, 247, 60);
            LblSecond1 = Put(TabOptions, new UILabel(), 320, 250, 100);
            LblIntervalNextPage = Put(TabOptions, new UILabel(), 20, 280, 140);
            IntervalNextPageMin = Put(TabOptions, new UITextBox(), 160, 277, 60);
            uiLabel7 = Put(TabOptions, new UILabel { Text = "-" }, 225, 280, 20);
            IntervalNextPageMax = Put(TabOptions, new UITextBox(), 250, 277, 60);
            LblSecond2 = Put(TabOptions, new UILabel(), 320, 280, 100);
            LblIntervalDetail = Put(TabOptions, new UILabel(), 20, 310, 140);
            IntervalDetailMin = Put(TabOptions, new UITextBox(), 160, 307, 60);
            uiLabel1 = Put(TabOptions, new UILabel { Text = "-" }, 225, 310, 20);
            IntervalDetailMax = Put(TabOptions, new UITextBox(), 250, 307, 60);
            LblSecond3 = Put(TabOptions, new UILabel(), 320, 310, 100);
            BtnReset = Put(TabOptions, new UISymbolButton(), 400, 335, 140, 30);

            LblFilterUrls = Put(TabFilters, new UILabel(), 10, 10, 400);
            FilterUrls = Put(TabFilters, new UITextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, 10, 35, 530, 330);

            Load += FrmRwLoozapComSetting_Load;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            BtnReset.Click += BtnReset_Click;
            btnOK.Click += btnOK_Click;
        }

        private static T Put<T>(Control parent, T control, int x, int y, int width, int height = 0) where T : Control
        {
            control.SetBounds(x, y, width, height > 0 ? height : control.Height);
            parent.Controls.Add(control);
            return control;
        }
    }
}
