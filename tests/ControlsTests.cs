/*
 * Drives the program's WinForms controls from xUnit tests without ever showing a window: the
 * list-style tab control, the themed menu and tool strips built from a menu layout, their
 * renderers, and the screen picker. Menu tests build a MenusCollection with Item, turn it into
 * strip items through ToolBarConfigHelper.CreateMenuStrip, filter it with CheckContext, and
 * compare the names that Shown reports. Tab tests build their pages with Tabs and wait with Until
 * where the page order changes off the UI thread. Protected handlers such as OnClick and
 * OnMouseEnter are reached by reflection. Several tests pass simply by not throwing.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrariRia.Common.Config.Menus;
using DrariRia.UIElements.Interfaces;
using DrariRia.UIElements.Menus;
using DrariRia.UIElements.ScreenSelecter;
using DrariRia.UIElements.Tabs;
using DrariRia.UIElements.ToolsBar;
using DrariRia.UIElements.ToolStripConfig;
using Xunit;
using MenuItem = DrariRia.Common.Config.Menus.MenuItem;
using MenuStrip = DrariRia.UIElements.Menus.MenuStrip;

namespace DrariRia.Tests
{
    /// <summary>
    /// The tab control, the themed menu and tool strips with their modality filter, and the screen
    /// picker, driven as a program would drive them.
    /// </summary>
    public class ControlsTests
    {
        /// <summary>
        /// Name, OptionName and DisplayText all get the same string, so the names that Shown prints
        /// are the ones given here. Visibled is set so that only the filter decides what is hidden.
        /// </summary>
        private static MenuItem Item(MenuType type, string name, string filter, params MenuItem[] children)
        {
            var item = new MenuItem { Type = type, Name = name, OptionName = name, DisplayText = name, Filter = filter, Visibled = true };
            foreach (MenuItem child in children)
            {
                item.Items.Add(child);
            }
            return item;
        }

        /// <summary>A layout with filtered buttons, and filtered children in each kind of drop-down.</summary>
        private static MenusCollection Layout()
        {
            var collection = new MenusCollection();
            collection.Add(Item(MenuType.Button, "Open", ""));
            collection.Add(Item(MenuType.Button, "CTOnly", "CT"));
            collection.Add(Item(MenuType.Button, "MROnly", "MR"));
            collection.Add(Item(MenuType.DropDownButton, "Tools", "", Item(MenuType.Button, "ToolCT", "CT"), Item(MenuType.Button, "ToolMR", "MR")));
            collection.Add(Item(MenuType.MenuItem, "File", "", Item(MenuType.MenuItem, "FileCT", "CT"), Item(MenuType.MenuItem, "FileMR", "MR")));
            collection.Add(Item(MenuType.SplitButton, "Split", "", Item(MenuType.MenuItem, "SplitCT", "CT"), Item(MenuType.MenuItem, "SplitMR", "MR")));
            return collection;
        }

        /// <summary>Names of the items left available, children after their parent.</summary>
        private static string Shown(ToolStripItemCollection items)
        {
            // Recurses into drop-downs, so Layout filtered for CT prints "Tools(ToolCT)". A
            // drop-down whose children are all filtered out still has children, so it prints
            // "Tools()". A drop-down with no children at all prints as a bare name.
            return string.Join(",", items.Cast<ToolStripItem>().Where(i => i.Available).Select(i =>
            {
                var dropDown = i as ToolStripDropDownItem;
                return dropDown != null && dropDown.DropDownItems.Count > 0 ? i.Name + "(" + Shown(dropDown.DropDownItems) + ")" : i.Name;
            }));
        }

        /// <summary>
        /// Depth-first and pre-order: a child is tested before its own descendants. The first match
        /// wins, and null means nothing matched anywhere below root.
        /// </summary>
        private static T Find<T>(Control root, Func<T, bool> match) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                var found = child as T;
                if (found != null && match(found))
                {
                    return found;
                }
                found = Find(child, match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Pumps messages until the condition holds; the tab control selects pages from the thread pool.</summary>
        private static bool Until(Func<bool> condition)
        {
            // The loop gives up after 5000 ms. Because the condition is checked once more on
            // return, a timeout yields false and fails the assertion instead of hanging the run.
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
            }
            return condition();
        }

        /// <summary>
        /// Each Label is the page shown for its tab. CreateControl creates the handles with no form
        /// around them; the load test expects tab 0 to be selected once this returns.
        /// </summary>
        private static ListTabControl Tabs(int count, out Label[] pages)
        {
            var control = new ListTabControl { Size = new Size(400, 200) };
            pages = new Label[count];
            for (int i = 0; i < count; i++)
            {
                pages[i] = new Label { Text = "Page " + i };
                control.Tabs.Add(new ListTab("Tab " + i) { Control = pages[i] });
            }
            control.CreateControl();
            return control;
        }

        [Fact]
        public void ClickingATabBringsItsPageToTheFront()
        {
            Label[] pages;
            var control = Tabs(3, out pages);
            int changes = 0;
            control.SelectedTabChanged += (s, e) => changes++;

            // One Select call is expected to raise SelectedTabChanged exactly once and to move the
            // Selected flag off every other tab.
            control.Tabs[1].Select();

            Assert.Equal(1, changes);
            Assert.Equal(1, control.SelectedIndex);
            Assert.True(control.Tabs[1].Selected);
            Assert.False(control.Tabs[2].Selected);
            // Child index 0 is the top of the WinForms z-order. Until is needed because the page
            // is brought forward asynchronously.
            Assert.True(Until(() => pages[1].Parent.Controls.GetChildIndex(pages[1]) == 0));
        }

        [Fact]
        public void RemovingTheSelectedTabClearsTheSelection()
        {
            Label[] pages;
            var control = Tabs(3, out pages);
            ColorTab removed = control.Tabs[1];
            removed.Select();
            control.Tabs.Remove(removed);
            // Only checks that the removed tab is no longer selected; which tab, if any, takes its
            // place is not asserted.
            Assert.NotSame(removed, control.SelectedTab);
        }

        [Fact]
        public void TabsThatDoNotFitGetScrollArrows()
        {
            Label[] pages;
            // Twelve tabs do not fit in the 400-pixel width. The arrows are found as ListTab
            // children whose text is "<" and ">".
            var control = Tabs(12, out pages);
            var left = Find<ListTab>(control, t => t.Text == "<");
            var right = Find<ListTab>(control, t => t.Text == ">");
            Assert.NotNull(left);
            Assert.NotNull(right);
            // Selecting the last tab moves the window to end at it, so only the left arrow works.
            control.Tabs[11].Select();
            Assert.True(left.Enabled);
            Assert.False(right.Enabled);
            // Tabs outside the visible window are expected to have no parent, so Parent tells
            // which tabs are currently laid out.
            Assert.Null(control.Tabs[0].Parent);
            Assert.NotNull(control.Tabs[11].Parent);

            // Scrolling left pushes the selected tab out of the window, so its neighbour is selected.
            int changes = 0;
            control.SelectedTabChanged += (s, e) => changes++;
            left.Select();
            Assert.Equal(1, changes);
            // The window moves back by one, so tab 11 falls out of view and tab 10, its neighbour,
            // becomes selected with a single change event.
            Assert.Equal(10, control.SelectedIndex);
            Assert.True(right.Enabled);
        }

        [Fact]
        public void TheFirstTabIsSelectedWhenTheControlLoads()
        {
            // A tab that has never been added to a control starts unselected.
            Assert.False(new ListTab("New").Selected);

            Label[] pages;
            var control = Tabs(3, out pages);
            Assert.Equal(0, control.SelectedIndex);
            Assert.False(control.Tabs[2].Selected);
            // Checked at once, without Until: at load the first page is expected to be in front
            // already.
            Assert.Equal(0, pages[0].Parent.Controls.GetChildIndex(pages[0]));
        }

        private class TabsAddedWhileBuilt : ListTabControl
        {
            /// <summary>
            /// The override adds a tab after the base has built the control. Tabs must therefore
            /// already be usable at that point, or construction would throw.
            /// </summary>
            protected override void InitailizeTabControl()
            {
                base.InitailizeTabControl();
                Tabs.Add(new ListTab("Home"));
            }
        }

        [Fact]
        public void ASubclassCanAddTabsWhileTheControlIsBuilt()
        {
            // Exactly one tab means the base adds none of its own while the control is built.
            Assert.Single(new TabsAddedWhileBuilt().Tabs);
        }

        [Fact]
        public void ListTabItemTextShowsTheSelectionAndLeavesHoverBlue()
        {
            var control = new ListTabControl();
            var labels = new[] { new Label(), new Label() };
            foreach (Label label in labels)
            {
                control.Tabs.Add(new ListTabItem(label));
            }
            control.CreateControl();
            Color unselected = Color.FromArgb(200, 200, 200);
            // The selected item's label is white and every other label is the grey 200,200,200.
            Assert.Equal(Color.White, labels[0].ForeColor);
            Assert.Equal(unselected, labels[1].ForeColor);

            foreach (string handler in new[] { "OnMouseEnter", "OnMouseLeave" })
            {
                // OnMouseEnter and OnMouseLeave are protected on Control, so reflection fires them
                // directly. A full hover in and out must leave the unselected colour unchanged.
                typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(labels[1], new object[] { EventArgs.Empty });
            }
            Assert.Equal(unselected, labels[1].ForeColor);
        }

        [Fact]
        public void ADecoratedControlWithNoWidthPaints()
        {
            var panel = new Panel { Size = new Size(0, 20) };
            // Passes if drawing does not throw. The 10-pixel bitmap is wider than the panel's zero
            // width.
            new Decorator().SetControl(panel);
            using (var bitmap = new Bitmap(10, 20))
            {
                panel.DrawToBitmap(bitmap, new Rectangle(0, 0, 10, 20));
            }
        }

        [Fact]
        public void MenuStripIsThemedAndItsMenuSetsFontAndIconSize()
        {
            var menu = new MenuStrip();
            ToolBarConfigHelper.CreateMenuStrip(menu, Layout());
            Assert.IsType<MenuStripProfessionalRender>(menu.Renderer);

            // The strip's context menu is expected to hold the font menu first and the icon menu
            // second.
            var font = (ToolStripMenuItem)menu.ContextMenuStrip.Items[0];
            var icon = (ToolStripMenuItem)menu.ContextMenuStrip.Items[1];
            Assert.Equal("Font Size", font.Text);
            Assert.Equal("Icon Size", icon.Text);
            float normal = menu.Font.Size;
            Size size = menu.ImageScalingSize;
            // The third entry of each menu is expected to be one step up from normal: the font
            // grows by 2 points and the images by 12 pixels each way. That entry then shows as
            // checked.
            font.DropDownItems[2].PerformClick();
            icon.DropDownItems[2].PerformClick();
            Assert.Equal(normal + 2, menu.Font.Size);
            Assert.Equal(new Size(size.Width + 12, size.Height + 12), menu.ImageScalingSize);
            Assert.True(((ToolStripMenuItem)font.DropDownItems[2]).Checked);

            menu.CheckContext("CT");
            // Unfiltered items and CT items stay; every MR item is hidden, including the MR
            // children inside all three kinds of drop-down.
            Assert.Equal("Open,CTOnly,Tools(ToolCT),File(FileCT),Split(SplitCT)", Shown(menu.Items));
        }

        [Fact]
        public void ToolsStripInItsContainerIsThemedAndFiltered()
        {
            // The container's edge panels take a transparent colour (Mono refused it before the mend).
            var container = new toolStripContainer();
            // The strip comes from the factory rather than new, and the test expects a Style
            // object to be set on it.
            var strip = ToolsStrip.CreateToolsStrip();
            ToolBarConfigHelper.CreateMenuStrip(strip, Layout());
            container.TopToolStripPanel.Controls.Add(strip);
            Assert.Equal(Color.Transparent, container.TopToolStripPanel.BackColor);
            Assert.IsType<ToolStripProfessionalRender>(strip.Renderer);
            Assert.NotNull(strip.Style);

            // Children of drop-down buttons and menu items are filtered too.
            strip.CheckContext("MR");
            Assert.Equal("Open,MROnly,Tools(ToolMR),File(FileMR),Split(SplitMR)", Shown(strip.Items));
        }

        [Fact]
        public void SeparatorsOfAClosedDropDownAreShownAfterFiltering()
        {
            var collection = new MenusCollection();
            // Separators lie between the menu items and nothing carries a filter, so nothing
            // should be hidden.
            collection.Add(Item(MenuType.DropDownButton, "Modality", "", Item(MenuType.MenuItem, "MR", ""), Item(MenuType.Separator, "", ""),
                Item(MenuType.MenuItem, "Spectro", ""), Item(MenuType.Separator, "", ""), Item(MenuType.MenuItem, "Export", "")));
            var strip = ToolsStrip.CreateToolsStrip();
            ToolBarConfigHelper.CreateMenuStrip(strip, collection);
            strip.CheckContext("");
            var dropDown = (ToolStripDropDownItem)strip.Items[0];
            // The drop-down is never opened, yet every child, separators included, must be
            // available after filtering.
            Assert.All(dropDown.DropDownItems.Cast<ToolStripItem>(), i => Assert.True(i.Available));
        }

        [Fact]
        public void RefreshBeforeTheStripIsShownKeepsSeparatorsBetweenItems()
        {
            var strip = new ToolsStrip();
            // Each separator sits between two buttons, so none of them is leading, trailing or
            // doubled.
            strip.Items.AddRange(new ToolStripItem[] { new ToolStripButton("A"), new ToolStripSeparator(), new ToolStripButton("B"), new ToolStripSeparator(), new ToolStripButton("C") });
            // The form is never shown, so Refresh runs before the strip is displayed.
            new Form().Controls.Add(strip);
            strip.Refresh();
            Assert.All(strip.Items.Cast<ToolStripItem>(), i => Assert.True(i.Available));
        }

        [Fact]
        public void ToolStripRendererGivenAPlainColorTablePaintsItemText()
        {
            // A plain ProfessionalColorTable stands in for the program's own colour table. The
            // test passes if DrawItemText does not throw with it.
            var renderer = new ToolStripProfessionalRender(new ProfessionalColorTable());
            var strip = new ToolStrip();
            ToolStripItem item = strip.Items.Add("Open");
            using (var bitmap = new Bitmap(100, 30))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                renderer.DrawItemText(new ToolStripItemTextRenderEventArgs(graphics, item, item.Text, new Rectangle(0, 0, 100, 30), Color.Black, strip.Font, TextFormatFlags.Default));
            }
        }

        [Fact]
        public void SettingTheBorderColorOfAToolsStripLeavesItsBackground()
        {
            var strip = new ToolsStrip { Size = new Size(100, 30) };
            // The panel gives the strip a parent before the strip is drawn.
            new Panel().Controls.Add(strip);
            Color back = strip.BackColor;
            strip.BorderColor = Color.Red;
            using (var bitmap = new Bitmap(100, 30))
            {
                strip.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 30));
                // The centre pixel, well away from the edges, must keep the old background colour:
                // the new border colour may only affect the border.
                Assert.Equal(back.ToArgb(), bitmap.GetPixel(50, 15).ToArgb());
            }
        }

        [Fact]
        public void ScreenPickerHasATilePerScreenAndReportsTheClickedOne()
        {
            var picker = new ScreenSettingControl();
            // Looks up one ScreenItemPanel for each screen by its CurrentScreen. On a
            // single-monitor machine this is one tile.
            var tiles = Screen.AllScreens.Select(s => Find<ScreenItemPanel>(picker, p => p.CurrentScreen == s)).ToArray();
            Assert.All(tiles, Assert.NotNull);
            Screen clicked = null;
            picker.OnScreenClicked += s => clicked = s;

            // OnClick is protected, so the click is simulated by reflection on the first tile. The
            // picker's OnScreenClicked event is expected to pass on that tile's screen and to mark
            // the tile selected.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tiles[0], new object[] { EventArgs.Empty });

            Assert.Same(tiles[0].CurrentScreen, clicked);
            Assert.True(tiles[0].IsSelected);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CheckContextKeepsItemsWhoseFilterHoldsTheModality(bool toolsStrip)
        {
            var collection = new MenusCollection();
            collection.Add(Item(MenuType.Button, "NoFilter", ""));
            // Filters are semicolon-separated lists of modalities. With "MR", this item and "Mr"
            // match, "DX;CR" does not, and an empty filter always shows.
            collection.Add(Item(MenuType.Button, "CtMrPt", "CT;MR;PT"));
            collection.Add(Item(MenuType.Button, "DxCr", "DX;CR"));
            collection.Add(Item(MenuType.Button, "Mr", "MR"));
            // The same layout and checks run against both ToolsStrip and the program's own
            // MenuStrip. The cast to IStripInterface reaches CheckContext on either one.
            ToolStrip strip = toolsStrip ? (ToolStrip)new ToolsStrip() : new MenuStrip();
            ToolBarConfigHelper.CreateMenuStrip(strip, collection);
            ((IStripInterface)strip).CheckContext("MR");
            Assert.Equal("NoFilter,CtMrPt,Mr", Shown(strip.Items));
            // An empty modality shows everything again.
            ((IStripInterface)strip).CheckContext("");
            Assert.Equal("NoFilter,CtMrPt,DxCr,Mr", Shown(strip.Items));
        }
    }
}
