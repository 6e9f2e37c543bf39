/*
 * Drives the settings dialog through its private controls against a session. The tests check that
 * loading fills the fields, that the phone format, phone initial and save-only checkbox write to
 * the session as soon as they change, and that reset, OK, Cancel and retranslation behave as
 * expected. Modal tests act from Shown handlers or a timer, since ShowDialog blocks the test
 * thread.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sunny.UI;
using Xunit;

namespace Obsalin.Tests
{
    public class SettingsFormTests
    {
        /// <summary>
        /// Reads a private instance field by its exact name; if a control is renamed, GetField
        /// returns null and the test fails at run time rather than at compile time.
        /// </summary>
        static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static FrmRwLoozapComSetting Open(AppSession session)
        {
            var form = new FrmRwLoozapComSetting(session);
            // Shown modelessly so Load runs and fills the controls while the test keeps control;
            // callers dispose the form.
            form.Show();
            return form;
        }

        static AppSession NewSession()
        {
            var session = new AppSession("c", "n", new AppSettings());
            session.Cfg.FilterPhoneInitial = "81";
            return session;
        }

        [Fact]
        public void OpeningShowsTheSessionSettingsAndTexts()
        {
            var session = NewSession();
            session.Cfg.IntervalDetailMax = 9;
            using (var form = Open(session))
            {
                Assert.Equal("9", Field<UITextBox>(form, "IntervalDetailMax").Text);
                Assert.Equal(session.Cfg.PhoneFormat, Field<UIComboBox>(form, "PhoneFormat").Text);
                Assert.False(Field<UITextBox>(form, "Username").Enabled);
                Assert.Equal(CT.Current.Filters, Field<TabPage>(form, "TabFilters").Text);
                // With the default format, the hint starts with just the initial "81", then "@ @"
                // and the translated PhoneInitial text.
                Assert.Equal("81@ @" + CT.Current.PhoneInitial, Field<UILabel>(form, "FilterPhoneInitialInfo").Text);
            }
        }

        [Fact]
        public void ChoosingAPhoneFormatSavesItAndRebuildsTheHint()
        {
            var session = NewSession();
            using (var form = Open(session))
            {
                var format = Field<UIComboBox>(form, "PhoneFormat");
                // Items.Add returns the new index, and selecting that index fires
                // SelectedIndexChanged, which writes the format to the session without pressing
                // OK; "62" from the brackets plus "81" gives "6281".
                format.SelectedIndex = format.Items.Add("(62)8{~n9}");
                Assert.Equal("(62)8{~n9}", session.Cfg.PhoneFormat);
                Assert.Equal("6281@ @" + CT.Current.PhoneInitial, Field<UILabel>(form, "FilterPhoneInitialInfo").Text);
            }
        }

        [Fact]
        public void TypingAPhoneInitialDropsSpacesAndTakesThePrefixInBrackets()
        {
            var session = NewSession();
            using (var form = Open(session))
            {
                Field<UIComboBox>(form, "PhoneFormat").Text = "(62)8{~n9}";
                var initial = Field<UITextBox>(form, "FilterPhoneInitial");
                // The TextChanged handler rewrites the box without spaces, so "8 5" reads back as
                // "85", and that value is the one that reaches the session.
                initial.Text = "8 5";
                Assert.Equal("85", initial.Text);
                Assert.Equal("85", session.Cfg.FilterPhoneInitial);
                Assert.Equal("6285@ @" + CT.Current.PhoneInitial, Field<UILabel>(form, "FilterPhoneInitialInfo").Text);
            }
        }

        [Fact]
        public void TickingSaveOnlyWithPhoneSavesAtOnce()
        {
            var session = NewSession();
            using (var form = Open(session))
            {
                Field<UICheckBox>(form, "IsSaveOnlyHasPhone").Checked = true;
                Assert.True(session.Cfg.IsSaveOnlyHasPhone);
            }
        }

        [Fact]
        public void ResetShowsTheDefaults()
        {
            var session = NewSession();
            session.Cfg.IntervalListMin = 9;
            session.Cfg.FilterUrls = "a.com";
            using (var form = Open(session))
            {
                // Reset fills the controls from a fresh AppSettings: IntervalListMin goes from 9
                // back to 1, and FilterUrls goes from "a.com" to empty.
                Field<UISymbolButton>(form, "BtnReset").PerformClick();
                Assert.Equal("1", Field<UITextBox>(form, "IntervalListMin").Text);
                Assert.Equal("", Field<UITextBox>(form, "FilterUrls").Text);
                Assert.Equal(new AppSettings().FilterPhoneInitial, Field<UITextBox>(form, "FilterPhoneInitial").Text);
            }
        }

        [Fact]
        public void OkSavesEveryFieldFillsEmptyIntervalsAndCloses()
        {
            var session = NewSession();
            session.LastUpdate = default(DateTime);
            using (var form = new FrmRwLoozapComSetting(session))
            {
                // ShowDialog blocks, so the edits and the OK click run from the Shown handler
                // inside the modal loop.
                form.Shown += (s, e) =>
                {
                    Field<UITextBox>(form, "IntervalListMin").Text = "7";
                    Field<UITextBox>(form, "IntervalNextPageMin").Text = "";
                    Field<UITextBox>(form, "FilterUrls").Text = "a.com";
                    Field<Button>(form, "btnOK").PerformClick();
                };
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
            Assert.Equal(7, session.Cfg.IntervalListMin);
            // The emptied next-page minimum is saved as 30 rather than failing the parse.
            Assert.Equal(30, session.Cfg.IntervalNextPageMin);
            Assert.Equal("a.com", session.Cfg.FilterUrls);
            Assert.Equal(DateTimeKind.Utc, session.LastUpdate.Kind);
        }

        [Fact]
        public void OkWithANonNumberIntervalSavesNoIntervalSaysSoAndStaysOpen()
        {
            var session = NewSession();
            bool shown = false, stayedOpen = false;
            using (var form = new FrmRwLoozapComSetting(session))
            {
                // Each tick closes one window: first the message raised by the bad interval, then
                // the still-visible settings form.
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                    shown |= message != null;
                    // Counts as staying open only on a tick with no message left and the settings
                    // form still visible.
                    stayedOpen |= message == null && form.Visible;
                    (message ?? form).Close();
                };
                form.Shown += (s, e) =>
                {
                    Field<UITextBox>(form, "IntervalListMin").Text = "7";
                    Field<UITextBox>(form, "IntervalNextPageMin").Text = "abc";
                    Field<UITextBox>(form, "FilterUrls").Text = "a.com";
                    // Started before the click, because a dialog opened by the click runs its own
                    // modal loop that only ticks can end.
                    timer.Start();
                    Field<Button>(form, "btnOK").PerformClick();
                };
                // Closing through Close, not a button, leaves DialogResult as Cancel, so OK never
                // closed the form.
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
                timer.Dispose();
            }
            Assert.True(shown && stayedOpen);
            // Neither the valid 7 nor the URLs were written: one bad interval blocks the whole
            // save, leaving the default 1 and empty URLs.
            Assert.Equal(1, session.Cfg.IntervalListMin);
            Assert.Equal("", session.Cfg.FilterUrls);
        }

        [Fact]
        public void CancelClosesTheDialog()
        {
            using (var form = new FrmRwLoozapComSetting(NewSession()))
            {
                form.Shown += (s, e) => ((Button)form.CancelButton).PerformClick();
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            }
        }

        [Fact]
        public void TranslateFormShowsTheCurrentTexts()
        {
            // CT.Current is global, so the English instance is kept here and restored in finally
            // for the other tests.
            var english = CT.Current;
            try
            {
                using (var form = Open(NewSession()))
                {
                    CT.Current = new CT { Options = "Opsi", ResetDefault = "Atur ulang" };
                    // TranslateForm rereads CT.Current: the title comes from Options and the reset
                    // button text from ResetDefault.
                    form.TranslateForm();
                    Assert.Equal("Opsi", form.Text);
                    Assert.Equal("Atur ulang", Field<UISymbolButton>(form, "BtnReset").Text);
                    Assert.Contains(form, App.TranslateForms);
                }
            }
            finally
            {
                CT.Current = english;
            }
        }
    }
}
