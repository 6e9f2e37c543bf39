/*
 * Options dialog that copies the session's settings into its controls on load, writes some edits
 * straight back to Session.Cfg as they happen, and commits the rest only when btnOK_Click passes
 * its checks. Load runs SetCfg first and only then sets SdhInit, so the phone-prefix preview stays
 * off while the controls are being filled. SetFilterPhoneInitial builds that preview from
 * PhoneFormat and FilterPhoneInitial and is called again whenever either one changes.
 * TranslateForm relabels the controls from CT.Current, and the constructor registers the form in
 * App.TranslateForms.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;

namespace Obsalin
{
    public partial class FrmRwLoozapComSetting : UIEditForm
    {
        AppSession Session;

        /// <summary>
        /// Stays false until Load has filled the controls, so change events raised by SetCfg do not
        /// rebuild the phone preview too early.
        /// </summary>
        bool SdhInit = false;

        private System.ComponentModel.IContainer components = null;
        private UITabControl Tab1;
        private System.Windows.Forms.TabPage TabOptions;
        private System.Windows.Forms.TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel uiLabel11;
        private UITextBox IntervalListMax;
        private UILabel uiLabel7;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel uiLabel1;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        public FrmRwLoozapComSetting(AppSession session)
        {
            InitializeComponent();

            // The login section is always shown disabled, and nothing here reads Username or
            // Password.
            LblLogin.Enabled = false;
            LblPassword.Enabled = false;
            LblUsername.Enabled = false;
            Password.Enabled = false;
            Username.Enabled = false;

            Session = session;

            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;

            // Registering the form in App.TranslateForms lets a language switch elsewhere call
            // TranslateForm on it again.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike most fields, the phone format is written to Session.Cfg at once, even during
            // SetCfg and even if the dialog is later left without OK.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;

            if (SdhInit) SetFilterPhoneInitial();
        }

        private void FrmRwLoozapComSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            SdhInit = true;
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // SetCfg only refills the controls from a fresh AppSettings. Because SdhInit is
            // already true, the change handlers fire and push the default phone format, prefix and
            // save-only flag into Session.Cfg right away, while the interval and URL fields wait
            // for OK.
            SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Holds the step number reached, so the debug log shows which stage threw.
            int no = 0;

            try
            {
                no = 1;
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                no = 2;
                // Empty interval boxes are filled with fallback numbers before parsing, so a blank
                // field never fails the conversion.
                if (IntervalListMin.Text == "") IntervalListMin.Text = "2";
                if (IntervalListMax.Text == "") IntervalListMax.Text = "5";
                if (IntervalNextPageMin.Text == "") IntervalNextPageMin.Text = "30";
                if (IntervalNextPageMax.Text == "") IntervalNextPageMax.Text = "50";

                if (IntervalDetailMin.Text == "") IntervalDetailMin.Text = "3";
                if (IntervalDetailMax.Text == "") IntervalDetailMax.Text = "8";

                // Strips trailing line breaks one character at a time. For example, "a\r\n" loses
                // "\n" and then "\r" and leaves "a".
                while (FilterUrls.Text.Right(1) == "\n" || FilterUrls.Text.Right(1) == "\r")
                {
                    FilterUrls.Text = FilterUrls.Text.Left(FilterUrls.Text.Length - 1);
                }
                no = 3;
                // Parses all six boxes before assigning any of them, so one bad number leaves
                // every interval in Session.Cfg unchanged. The phone format and prefix were
                // already saved at step 1.
                foreach (var box in new[] { IntervalListMin, IntervalListMax, IntervalNextPageMin, IntervalNextPageMax, IntervalDetailMin, IntervalDetailMax })
                    Convert.ToInt32(box.Text);
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = FilterUrls.Text;
                // Marks the session as changed, in UTC, only after every value has been stored.
                Session.LastUpdate = DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                App.Debug(message: $"Step{no} " + ex.Message);
                System.Windows.Forms.MessageBox.Show(this, CT.Current.Interval + ": " + ex.Message, Text);
                // Clearing DialogResult keeps the failed OK from giving the dialog a result, so
                // the user can correct the input.
                DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // FindStringExact gives -1 when the saved format is not in the list, which leaves the
            // combo box with nothing selected.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            this.Text = CT.Current.Options;
            TabOptions.Text = CT.Current.Options;
            TabFilters.Text = CT.Current.Filters;

            LblLogin.Text = CT.Current.Login;
            LblUsername.Text = CT.Current.Username;
            LblPassword.Text = CT.Current.Password;
            LblOptions.Text = CT.Current.Options;
            IsSaveOnlyHasPhone.Text = CT.Current.IsSaveOnlyHasPhone;
            LblInterval.Text = CT.Current.Interval;
            LblIntervalList.Text = CT.Current.GetList;
            LblIntervalNextPage.Text = CT.Current.NextPage;
            LblIntervalDetail.Text = CT.Current.GetDetail;

            LblSecond1.Text = CT.Current.Seconds;
            LblSecond2.Text = CT.Current.Seconds;
            LblSecond3.Text = CT.Current.Seconds;
            LblFilterUrls.Text = CT.Current.FilterBlockedUrls;

            BtnReset.Text = CT.Current.ResetDefault;
        }

        public void SetFilterPhoneInitial()
        {
            string info = "";
            try
            {
                // Removes every space and saves the cleaned prefix to Session.Cfg at once, before
                // the preview is built.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(" ", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    // Takes the part of the format text between "(" and ")" as the country prefix
                    // for the preview.
                    string phone = PhoneFormat.Text.GetBetween("(", ")");

                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        var initials = FilterPhoneInitial.Text.Split(new[] { " " }, StringSplitOptions.None);

                        var list = new List<string>();
                        foreach (var initial in initials)
                        {
                            // Each entry is the prefix, then the initial, then "@". A format
                            // containing "(+62)" with initial "8" gives "+628@".
                            list.Add(phone + initial + "@");
                        }
                        info = string.Join(" / ", list);
                    }

                }
            }
            catch (Exception ex)
            {
                // A failure is only logged. The label below is still set, showing just its suffix
                // when no preview was built.
                App.Debug(message: ex.Message);
            }

            FilterPhoneInitialInfo.Text = info + " @" + CT.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
