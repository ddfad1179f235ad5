/*
 * Builds a demo window: a themed window panel holds a tab strip and a page area, and each tab
 * carries its page control in its Tag. The constructor adds the pages hidden, and ShowPage shows
 * only the selected one. The pages are a label whose link runs a registered action plus a tip
 * button, a two-segment progress control driven by a timer, and a tree list that draws each Change
 * through layout fields. mActions and mTimer are created by their field initializers, before the
 * constructor body runs, so the page builders can use them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Codice.I3;
using Codice.I3.CircularProgress;
using Codice.I3.Tree;

namespace I3Example
{
    /// <summary>
    /// One window showing the main features of the I3 controls.
    /// </summary>
    public class ExampleForm : Form
    {
        /// <summary>
        /// The record each tree node carries in its Tag; its values are fixed once it is built.
        /// </summary>
        public class Change
        {
            public Change(string author, string comment) { Author = author; Comment = comment; }
            public string Author { get; private set; }
            public string Comment { get; private set; }
        }

        public ExampleForm()
        {
            Text = "I3 controls example";
            ClientSize = new Size(480, 360);

            I3WindowPanel window = new I3WindowPanel();
            window.Dock = DockStyle.Fill;
            window.CaptionVisible = true;
            window.Caption = "I3 controls";
            window.CloseButtonVisible = true;
            window.AffectParent = true;
            Controls.Add(window);

            I3Panel pages = new I3Panel();
            pages.Dock = DockStyle.Fill;
            mTabs = new I3TabStrip();
            mTabs.Dock = DockStyle.Top;
            mTabs.ForeColor = Color.White;
            mTabs.Height = 30;
            window.Controls.Add(pages);
            // The strip is added after the page panel, so WinForms docks it first at the top and
            // the Fill panel takes only the space left below it.
            window.Controls.Add(mTabs);

            mTabs.Items.AddRange(new TabItem[] {
                new TabItem("Links", CreateLinksPage()),
                new TabItem("Progress", CreateProgressPage()),
                new TabItem("Changes", CreateTreePage()) });
            foreach (TabItem item in mTabs.Items)
            {
                // Each item's Tag is cast back to the Control page that was paired with it in
                // AddRange above.
                Control page = (Control)item.Tag;
                page.Dock = DockStyle.Fill;
                page.Visible = false;
                pages.Controls.Add(page);
            }
            // The handler is attached before SelectedIndex is set, so any change event that
            // assignment raises already reaches ShowPage.
            mTabs.SelectedTabChanged += ShowPage;
            mTabs.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows the selected item's page and hides every other page; with a null selection all
        /// pages stay hidden.
        /// </summary>
        void ShowPage(TabItem selected)
        {
            foreach (TabItem item in mTabs.Items)
                ((Control)item.Tag).Visible = item == selected;
        }

        Control CreateLinksPage()
        {
            I3Panel page = new I3Panel();

            // Registers the "about" key that the [[about|...]] markup in the label text below
            // refers to; the two strings must match.
            mActions.AddAction("about", new LinkLabelAction(
                new Func<string, DialogResult>(I3MessageBox.Show), "Themed WinForms controls by Codice."));
            I3ExtendedLabel label = new I3ExtendedLabel();
            label.BackColor = Color.White;
            label.SetBounds(10, 10, 400, 40);
            label.Text = "Read [[about|about these controls]] or press the button below.";
            // The clicked link is looked up in the same action table and its action is run.
            label.LinkClicked += (sender, link) => mActions.GetAction(link).ExecuteAction();

            I3Button tip = new I3Button();
            tip.Text = "Show a tip";
            tip.TextAlign = ContentAlignment.MiddleCenter;
            tip.SetBounds(10, 60, 120, 28);
            tip.Click += (sender, e) => I3MessageBox.ShowTip("example.tip",
                "Tips can be hidden: check the box and this one is not shown again.",
                "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            page.Controls.Add(label);
            page.Controls.Add(tip);
            return page;
        }

        Control CreateProgressPage()
        {
            I3Panel page = new I3Panel();
            I3SegmentedProgress progress = new I3SegmentedProgress();
            progress.SetBounds(10, 10, 200, 200);
            progress.Segments = new ProgressSegment[] {
                new ProgressSegment("Download", 1), new ProgressSegment("Install", 2) };
            page.Controls.Add(progress);

            // With a 50 ms interval and a step of 10, a segment that starts at 0 reaches 1000
            // after 100 ticks, about five seconds.
            mTimer.Interval = 50;
            mTimer.Tick += delegate
            {
                int next = progress.OuterSegmentProgress + 10;
                // A value of exactly 1000 is still set; for example 990 becomes 1000, and only the
                // next tick, at 1010, moves on.
                if (next <= 1000)
                {
                    progress.OuterSegmentProgress = next;
                    return;
                }
                // After the last segment the control is finished and the timer is stopped, so no
                // more ticks change it.
                if (progress.CurrentSegmentIndex < progress.Segments.Length - 1)
                    progress.CurrentSegmentIndex++;
                else
                {
                    progress.Finish(Color.LightGreen, Color.DarkGreen);
                    mTimer.Stop();
                }
            };
            mTimer.Start();
            return page;
        }

        Control CreateTreePage()
        {
            TreeListView tree = new TreeListView();
            Font bold = new Font(tree.Font, FontStyle.Bold);
            // The "Author" and "Comment" arguments to these fields match the names of Change's
            // properties, which the fields read from each node's Tag.
            tree.NodeLayout.Add(new TextNodeLayoutField(5, 2, 150, "Author:", bold, null, "Author", null));
            tree.NodeLayout.Add(new MultiLineTextLayoutField(5, 20, 0, 16, null, null, null, "Comment", tree.Font));
            // The click receives the node whose row the link was drawn in, so its Tag can be cast
            // to Change.
            tree.NodeLayout.Add(new LinkNodeLayoutField(200, 2, 0, "details", tree.Font, Brushes.DodgerBlue,
                (field, node) => I3MessageBox.Show(((Change)node.Tag).Comment)));
            tree.NodeLayout.Add(new LineNodeLayoutField(0, 40, -1, 40, 1));

            tree.Nodes.Add(new TreeListNode(new Change("maria", "Merged the release branch.")));
            tree.Nodes.Add(new TreeListNode(new Change("pablo", "Fixed the layout of the tab strip when its items overflow.")));
            tree.Nodes.Add(new TreeListNode(new Change("ana", "Added the overlay animation.")));
            return tree;
        }

        I3TabStrip mTabs;
        I3ExtendedLabelActions mActions = new I3ExtendedLabelActions();
        Timer mTimer = new Timer();
    }

    static class Program
    {
        /// <summary>
        /// WinForms needs the UI thread to be single-threaded apartment; Application.Run then pumps
        /// messages until the form closes.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }
}
