using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrariRia.UIElements.Common;
using DrariRia.UIElements.Forms;
using DrariRia.UIElements.Frame;
using DrariRia.UIElements.Panels;
using Xunit;
using Button = DrariRia.UIElements.Buttons.Button;

namespace DrariRia.Tests
{
    /// <summary>ExtendForm can move its bar only from a subclass.</summary>
    public class SideBarForm : ExtendForm
    {
        public void MoveBar(AlignmentStyle alignment)
        {
            FormBarAlignment = alignment;
        }
    }

    public class FrameTests
    {
        private static ExtendForm ShowHost(ExtendForm host)
        {
            host.IsMdiContainer = true;
            host.Size = new Size(900, 600);
            host.Show();
            return host;
        }

        private static FormPanel Bar(ExtendForm host)
        {
            return (FormPanel)typeof(ExtendForm).GetField("formPanel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(host);
        }

        private static Button[] Buttons(ExtendForm host)
        {
            return Bar(host).Cast<Button>().ToArray();
        }

        private static bool[] Pushed(ExtendForm host)
        {
            return Buttons(host).Select(b => b.Pushed).ToArray();
        }

        [Fact]
        public void ExtendFormKeepsOneBarButtonPerChildPushedForTheActiveChild()
        {
            using (ExtendForm host = ShowHost(new ExtendForm()))
            {
                var query = new ChildForm { Name = "Query" };
                var mpr = new ChildForm { Name = "MPR" };
                host.AddChild(query);
                host.AddChild(mpr);
                Assert.Equal(new[] { "Query", "MPR" }, Buttons(host).Select(b => b.Text).ToArray());
                // The child added last comes to the front, its button pushed.
                Assert.Same(mpr, host.ActiveMdiChild);
                Assert.Equal(new[] { false, true }, Pushed(host));

                Buttons(host)[0].PerformClick();
                Assert.Same(query, host.ActiveMdiChild);
                Assert.Equal(new[] { true, false }, Pushed(host));

                mpr.Activate();
                Assert.Equal(new[] { false, true }, Pushed(host));
                query.Activate();

                host.RemoveChild(query);
                Assert.Equal(1, host.ChildCount);
                Assert.Equal(new[] { "MPR" }, Buttons(host).Select(b => b.Text).ToArray());
                Assert.False(query.Visible);
                Assert.Equal(new[] { true }, Pushed(host));
            }
        }

        [Fact]
        public void TheSystemGlyphOpensTheFormsContextMenuFromItsScreenRectangle()
        {
            using (ExtendForm host = ShowHost(new ExtendForm()))
            using (var menu = new ContextMenuStrip())
            {
                menu.Items.Add("Close");
                host.ContextMenuStrip = menu;
                FormPanel bar = Bar(host);
                Rectangle clicked = Rectangle.Empty;
                bar.OnSystemMenuClick += (sender, rectangle) => clicked = rectangle;

                // The glyph sits at the far end of the bar.
                var at = new Point(bar.Width - 20, bar.Height / 2);
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(bar, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });

                Assert.True(clicked.Contains(bar.PointToScreen(at)));
                Assert.True(menu.Visible);
                menu.Close();
            }
        }

        [Fact]
        public void TheBarButtonsFollowTheBarToASideEdge()
        {
            using (var host = (SideBarForm)ShowHost(new SideBarForm()))
            {
                host.AddChild(new ChildForm { Name = "Query" });
                host.AddChild(new ChildForm { Name = "MPR" });
                host.MoveBar(AlignmentStyle.Left);

                Assert.Equal(AlignmentStyle.Left, Bar(host).Alignment);
                Button[] buttons = Buttons(host);
                Assert.All(buttons, b => Assert.Equal(AlignmentStyle.Left, b.Alignment));
                Assert.Equal(buttons[0].Left, buttons[1].Left);
                Assert.True(buttons[1].Top >= buttons[0].Bottom);
            }
        }

        [Fact]
        public void RemoveChildWithAnIndexOutOfRangeIsIgnored()
        {
            using (ExtendForm host = ShowHost(new ExtendForm()))
            {
                host.AddChild(new ChildForm { Name = "Query" });
                host.RemoveChild(-1);
                host.RemoveChild(1);
                Assert.Equal(1, host.ChildCount);
                Assert.Single(Buttons(host));
            }
        }

        [Fact]
        public void FrameTabControlShowsThePageItSelects()
        {
            using (var window = new Form { Size = new Size(800, 600) })
            {
                var frame = new FrameTabControl { Dock = DockStyle.Fill };
                window.Controls.Add(frame);
                var query = new ChildForm { Name = "Query", DisplayName = "Query window" };
                var mpr = new ChildForm { Name = "MPR", DisplayName = "MPR window" };
                frame.InsertPage(query);
                frame.InsertPage(mpr);
                window.Show();
                Assert.Same(query, frame.SelectedTab.Tag);

                Assert.True(frame.SelectPage(mpr));
                Assert.Same(mpr, frame.SelectedTab.Tag);
                Assert.Equal("MPR window", frame.SelectedTab.Title);
                Assert.True(mpr.Visible);
                Assert.Equal(frame.ClientSize, mpr.Size);
                Assert.False(frame.Tabs[0].Visible);

                Assert.True(frame.SelectPage("Query"));
                Assert.Same(query, frame.SelectedTab.Tag);

                Assert.True(frame.RemovePage(query));
                Assert.Same(mpr, frame.SelectedTab.Tag);

                frame.ClearPage();
                Assert.Null(frame.SelectedTab);
                Assert.Empty(frame.Tabs);
            }
        }

        [Fact]
        public void SelectPageOfAnUnknownNameIsFalseAndTabsMirrorTheInsertedPages()
        {
            using (var frame = new FrameTabControl())
            {
                var query = new ChildForm { Name = "Query" };
                var mpr = new ChildForm { Name = "MPR" };
                frame.InsertPage(query);
                frame.InsertPage(mpr);
                Assert.False(frame.SelectPage("Stitch"));
                Assert.False(frame.SelectPage(""));
                Assert.Same(query, frame.SelectedTab.Tag);
                Assert.Equal(new object[] { query, mpr }, frame.Tabs.Cast<Control>().Select(p => p.Tag).ToArray());

                Assert.False(frame.RemovePage(new ChildForm()));
                Assert.True(frame.RemovePage(query));
                Assert.Equal(new object[] { mpr }, frame.Tabs.Cast<Control>().Select(p => p.Tag).ToArray());
            }
        }
    }
}
