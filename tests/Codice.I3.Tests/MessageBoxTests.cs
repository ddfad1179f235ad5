using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Codice.I3;
using Codice.Utils;
using Xunit;

namespace Codice.I3.Tests
{
    public class MessageBoxTests : IDisposable
    {
        string mConfigHome;
        string mOldConfigHome;

        public MessageBoxTests()
        {
            // keep the tips file out of the user's real configuration folder
            mOldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            mConfigHome = Path.Combine(Path.GetTempPath(), "i3tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", mConfigHome);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", mOldConfigHome);
            if (Directory.Exists(mConfigHome))
                Directory.Delete(mConfigHome, true);
        }

        /// <summary>
        /// Runs show, answering the dialog it opens from a timer.
        /// </summary>
        static DialogResult ShowAndAnswer(Func<DialogResult> show, Action<Form> answer)
        {
            return ShowAndAnswer(show, answer, typeof(I3MessageBox));
        }

        static DialogResult ShowAndAnswer(Func<DialogResult> show, Action<Form> answer, Type dialogType)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (!dialogType.IsInstanceOfType(form) || !form.Visible)
                        continue;
                    timer.Stop();
                    form.Refresh();
                    Application.DoEvents();
                    answer(form);
                    return;
                }
            };
            timer.Start();
            try
            {
                return show();
            }
            finally
            {
                timer.Dispose();
            }
        }

        static ArrayList Find(Control parent, Type type)
        {
            ArrayList found = new ArrayList();
            foreach (Control c in parent.Controls)
            {
                if (type.IsInstanceOfType(c) && c.Visible)
                    found.Add(c);
                found.AddRange(Find(c, type));
            }
            return found;
        }

        static I3Button Button(Form form, string text)
        {
            foreach (I3Button button in Find(form, typeof(I3Button)))
                if (button.Text == text)
                    return button;
            return null;
        }

        [Fact]
        public void ShowTipShowsTheDialogAndKeepsDontShowAgain()
        {
            System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
            string title = null;
            Form shown = null;
            DialogResult result = ShowAndAnswer(
                () => I3MessageBox.ShowTip("Merge.Tip", "Merges are kept", "Merging",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2),
                form =>
                {
                    foreach (Label label in Find(form, typeof(Label)))
                        seen.Add(label.Text);
                    foreach (I3Button button in Find(form, typeof(I3Button)))
                        seen.Add(button.Text);
                    seen.Add(((CheckBox)Find(form, typeof(CheckBox))[0]).Text);
                    title = form.Text;
                    shown = form;
                    Assert.Same(Button(form, "No"), form.AcceptButton);
                    Assert.Same(Button(form, "No"), form.CancelButton);
                    ((CheckBox)Find(form, typeof(CheckBox))[0]).Checked = true;
                    Button(form, "Yes").PerformClick();
                });

            Assert.Equal(DialogResult.Yes, result);
            Assert.Contains("Merges are kept", seen);
            Assert.Contains("Merging", seen);
            Assert.Contains("Yes", seen);
            Assert.Contains("No", seen);
            Assert.Contains("Don't show this message again", seen);
            // the product name goes to the window title
            Assert.NotEmpty(title);
            Assert.True(shown.IsDisposed);

            string tips = UserConfigFolder.GetConfigFile("tips");
            Assert.StartsWith(mConfigHome, tips);
            Assert.Equal(new string[] { "merge.tip" }, File.ReadAllLines(tips));

            Assert.Equal(DialogResult.None, I3MessageBox.ShowTip("MERGE.TIP", "Merges are kept"));
        }

        [Fact]
        public void ShowOpensTheSystemMessageBoxWithTheProductNameForAnEmptyCaption()
        {
            string title = null;
            ShowAndAnswer(() => I3MessageBox.Show("Plain text"), form =>
            {
                title = form.Text;
                form.Close();
            }, typeof(Form));

            Assert.False(string.IsNullOrEmpty(title));

            ShowAndAnswer(() => I3MessageBox.Show("Plain text", "Given", MessageBoxButtons.OK, MessageBoxIcon.None),
                form =>
                {
                    title = form.Text;
                    form.Close();
                }, typeof(Form));
            Assert.Equal("Given", title);
        }

        [Fact]
        public void TipIsKeptOnlyWhenTheBoxIsChecked()
        {
            System.Collections.Generic.List<string> captions = new System.Collections.Generic.List<string>();
            string title = null;
            Form shown = null;
            DialogResult result = ShowAndAnswer(
                () => I3MessageBox.ShowTip("other.tip", "Text", "", MessageBoxButtons.OKCancel, MessageBoxIcon.None),
                form =>
                {
                    foreach (Label label in Find(form, typeof(Label)))
                        captions.Add(label.Text);
                    title = form.Text;
                    shown = form;
                    Button(form, "Cancel").PerformClick();
                });

            Assert.Equal(DialogResult.Cancel, result);
            // an empty caption shows the product name in the caption label
            Assert.Equal("", title);
            Assert.Equal(2, captions.Count);
            Assert.NotEmpty(captions[1]);
            Assert.Empty(File.ReadAllLines(UserConfigFolder.GetConfigFile("tips")));

            // an empty key always shows, and has no box to check
            bool showAgainVisible = true;
            result = ShowAndAnswer(
                () => I3MessageBox.ShowTip("", "Text"),
                form =>
                {
                    showAgainVisible = Find(form, typeof(CheckBox)).Count > 0;
                    Button(form, "Ok").PerformClick();
                });
            Assert.Equal(DialogResult.OK, result);
            Assert.False(showAgainVisible);
        }

        [Fact]
        public void EachButtonSetHasItsResults()
        {
            MessageBoxButtons[] sets = {
                MessageBoxButtons.AbortRetryIgnore, MessageBoxButtons.RetryCancel, MessageBoxButtons.YesNoCancel };
            string[][] texts = {
                new string[] { "Abort", "Retry", "Ignore" }, new string[] { "Retry", "Cancel" },
                new string[] { "Yes", "No", "Cancel" } };
            DialogResult[] results = { DialogResult.Ignore, DialogResult.Cancel, DialogResult.Cancel };

            for (int i = 0; i < sets.Length; i++)
            {
                ArrayList shown = new ArrayList();
                string last = texts[i][texts[i].Length - 1];
                DialogResult result = ShowAndAnswer(
                    () => I3MessageBox.ShowTip(null, "Text", "Caption", sets[i], MessageBoxIcon.Hand),
                    form =>
                    {
                        foreach (I3Button button in Find(form, typeof(I3Button)))
                            shown.Add(button.Text);
                        Assert.Same(Button(form, last), form.CancelButton);
                        Button(form, last).PerformClick();
                    });
                Assert.Equal(results[i], result);
                Assert.Equal(texts[i], (string[])shown.ToArray(typeof(string)));
            }
        }

        [Fact]
        public void ShowWithAgainQuestionGivesBackTheBoxState()
        {
            bool showAgain = false;
            Assert.Equal(DialogResult.None, I3MessageBox.ShowWithAgainQuestion(
                "Text", MessageBoxButtons.OK, MessageBoxIcon.None, ref showAgain));

            showAgain = true;
            DialogResult result = ShowAndAnswer(
                () => I3MessageBox.ShowWithAgainQuestion("Text", "Caption", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation, ref showAgain),
                form =>
                {
                    ((CheckBox)Find(form, typeof(CheckBox))[0]).Checked = true;
                    Button(form, "Ok").PerformClick();
                });
            Assert.Equal(DialogResult.OK, result);
            Assert.False(showAgain);

            showAgain = true;
            Form shown = null;
            ShowAndAnswer(
                () => I3MessageBox.ShowWithAgainQuestion("Text", "Caption", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk, ref showAgain),
                form => { shown = form; Button(form, "Ok").PerformClick(); });
            Assert.True(showAgain);
            Assert.True(shown.IsDisposed);
        }

        [Fact]
        public void LongTextGrowsTheDialog()
        {
            Size shortSize = Size.Empty;
            Size longSize = Size.Empty;
            ShowAndAnswer(() => I3MessageBox.ShowTip(null, "Short"), form =>
            {
                shortSize = form.Size;
                Button(form, "Ok").PerformClick();
            });
            string text = string.Join(" ", new string[60]).Replace(" ", "many words ");
            ShowAndAnswer(() => I3MessageBox.ShowTip(null, text), form =>
            {
                longSize = form.Size;
                Button(form, "Ok").PerformClick();
            });

            Assert.True(longSize.Height > shortSize.Height);
        }

        [Fact]
        public void ButtonTextsFollowTheCultureAndTheSizeMode()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
                MessageBoxButtonsText spanish = new MessageBoxButtonsText();
                Assert.Equal("Aceptar", spanish.GetButtonText(EnumMessageBoxButtons.Ok));
                Assert.Equal("Sí", spanish.GetButtonText(EnumMessageBoxButtons.Yes));

                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                MessageBoxButtonsText english = new MessageBoxButtonsText();
                Assert.Equal("Abort", english.GetButtonText(EnumMessageBoxButtons.Abort));
                Assert.Equal(EnumMessageBoxButtonsSizeMode.Default, english.ButtonSizeMode);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            MessageBoxButtonsText texts = new MessageBoxButtonsText();
            texts.SetButtonText(EnumMessageBoxButtons.Cancel, "Cancel and view pending changes");
            Assert.Equal("Cancel and view pending changes", texts.GetButtonText(EnumMessageBoxButtons.Cancel));

            Hashtable widths = new Hashtable();
            foreach (EnumMessageBoxButtonsSizeMode mode in Enum.GetValues(typeof(EnumMessageBoxButtonsSizeMode)))
            {
                texts.ButtonSizeMode = mode;
                bool showAgain = true;
                ShowAndAnswer(
                    () => I3MessageBox.ShowWithAgainQuestion("Text", "Caption", MessageBoxButtons.OKCancel,
                        MessageBoxIcon.None, ref showAgain, texts),
                    form =>
                    {
                        widths[mode] = new int[] { Button(form, "Ok").Parent.Width, Button(form, texts.GetButtonText(EnumMessageBoxButtons.Cancel)).Parent.Width };
                        Button(form, "Ok").PerformClick();
                    });
            }

            int[] byDefault = (int[])widths[EnumMessageBoxButtonsSizeMode.Default];
            int[] common = (int[])widths[EnumMessageBoxButtonsSizeMode.MaxCommon];
            int[] each = (int[])widths[EnumMessageBoxButtonsSizeMode.AdjustEachOne];
            Assert.Equal(byDefault[0], byDefault[1]);
            Assert.Equal(common[0], common[1]);
            Assert.True(common[0] > byDefault[0]);
            Assert.True(each[0] < common[0]);
            Assert.True(each[1] > each[0]);
        }
    }
}
