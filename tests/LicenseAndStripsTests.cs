/*
 * Builds ToolStrip, menu strip and context menu items from menu collections through
 * ToolBarConfigHelper.CreateMenuStrip, then checks each item's kind, order, children, images,
 * visibility and license filtering, along with lookup, ticking and split-button refilling. It also
 * checks the license state when no key is loaded. Item and Collection build small in-memory
 * MenuItem trees, and Names flattens a strip's items into one comma-joined string so a whole
 * layout can be compared in one assert. xUnit builds a new instance for each test, so the
 * constructor sets SkinManager.SkinBase again before every test that loads pictures.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DrariRia.Common.Config.Menus;
using DrariRia.UIElements.License;
using DrariRia.UIElements.Skin;
using DrariRia.UIElements.ToolsBar;
using DrariRia.UIElements.ToolStripConfig;
using XMLConfigLibrary;
using Xunit;
using FunctionsConfig = DrariRia.Functions.Config.AppConfig;
using MenuItem = DrariRia.Common.Config.Menus.MenuItem;
using UIMenuStrip = DrariRia.UIElements.Menus.MenuStrip;

namespace DrariRia.Tests
{
    public class LicenseAndStripsTests
    {
        public LicenseAndStripsTests()
        {
            // Under the test host the start folder is the SDK's; the skin ships beside the tests.
            SkinManager.SkinBase = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Skin");
        }

        /// <summary>
        /// Builds a visible item whose DisplayText equals its name, with the children appended in
        /// the order given. The option name defaults to "", which CheckMenuOptionName accepts, so
        /// an item built without an option is never filtered out.
        /// </summary>
        private static MenuItem Item(MenuType type, string name, string option = "", params MenuItem[] children)
        {
            var item = new MenuItem { Type = type, Name = name, OptionName = option, DisplayText = name, Visibled = true };
            foreach (MenuItem child in children)
            {
                item.Items.Add(child);
            }
            return item;
        }

        private static MenusCollection Collection(params MenuItem[] items)
        {
            var collection = new MenusCollection();
            foreach (MenuItem item in items)
            {
                collection.Add(item);
            }
            return collection;
        }

        /// <summary>
        /// Unnamed items such as separators join as empty strings, so ",," in an expected string
        /// marks a separator between two named items.
        /// </summary>
        private static string Names(ToolStripItemCollection items)
        {
            return string.Join(",", items.Cast<ToolStripItem>().Select(i => i.Name));
        }

        [Fact]
        public void WithNoKeyTheWorkstationIsUnknownAndStandard()
        {
            // The license is not initialised, and the workstation queries are expected to fall
            // back to Unknown and Standard.
            Assert.False(CheckLicense.Instance.isInit);
            Assert.Equal(WorkStationType.Unknown, CheckLicense.GetWorkStationType());
            Assert.Equal(WorkStationVersion.Standard, CheckLicense.GetWorkStationVersion());
        }

        [Fact]
        public void StripsAreBuiltFromTheCatalogue()
        {
            // A toolbar: each kind as its ToolStrip item, children kept, pictures from the skin.
            var toolsStrip = new ToolsStrip();
            ToolBarConfigHelper.CreateMenuStrip(toolsStrip, TestSetup.Catalogue().ImageViewCollection);
            Assert.Equal("Layout,,WindowLevel,Zoom,Pan,,CineSpeed", Names(toolsStrip.Items));
            var layout = Assert.IsType<ToolStripDropDownButton>(toolsStrip.Items[0]);
            Assert.Equal("Layout1x1,Layout2x2", Names(layout.DropDownItems));
            Assert.NotNull(layout.Image);
            Assert.IsType<ToolStripSeparator>(toolsStrip.Items[1]);
            var window = Assert.IsType<ToolStripSplitButton>(toolsStrip.Items[2]);
            Assert.Equal("WindowDefault,WindowLung,WindowBone", Names(window.DropDownItems));
            Assert.IsType<ToolStripButton>(toolsStrip.Items[3]);
            // CineSpeed has no ToolStrip item class of its own, so it arrives as a host wrapped
            // around a TrackBar.
            Assert.IsType<TrackBar>(Assert.IsType<ToolStripControlHost>(toolsStrip.Items[6]).Control);

            // The main window's menu, a context menu and a plain tool strip.
            var menuStrip = new UIMenuStrip();
            ToolBarConfigHelper.CreateMenuStrip(menuStrip, TestSetup.Catalogue().CydeTo3ApplicationCollection);
            Assert.Equal("File,Tools", Names(menuStrip.Items));
            Assert.Equal("Exit", Names(((ToolStripMenuItem)menuStrip.Items[0]).DropDownItems));
            var contextMenu = new ContextMenuStrip();
            ToolBarConfigHelper.CreateMenuStrip(contextMenu, TestSetup.Catalogue().QueryCollection);
            // These items are found by name through the collection indexer because their positions
            // are not fixed here.
            Assert.IsType<ToolStripComboBoxEx>(contextMenu.Items["DateRange"]);
            Assert.IsType<ToolStripLabel>(contextMenu.Items["ResultCount"]);
            var toolStrip = new ToolStrip();
            ToolBarConfigHelper.CreateMenuStrip(toolStrip, TestSetup.Catalogue().StitchCollection);
            Assert.Equal("StitchAuto,StitchManual,,Export", Names(toolStrip.Items));

            // Finding an item, ticking it and refilling a split button.
            var bone = (ToolStripMenuItem)ToolBarConfigHelper.GetToolStripItem(toolsStrip, "WindowBone");
            // Assert.Same shows that the lookup searches inside drop-down items and returns the
            // very object held by the split button.
            Assert.Same(window.DropDownItems[2], bone);
            ToolBarConfigHelper.SetToolStripItemCheckStatus(bone, true);
            Assert.Equal(CheckState.Checked, bone.CheckState);
            // Refilling copies the given item's name, text and picture onto the existing split
            // button, so afterwards it answers to "Zoom" and not "WindowLevel".
            ToolBarConfigHelper.SetToolStripSplitButton(window, TestSetup.Catalogue().ImageViewCollection.GetMenuItem("Zoom"));
            Assert.Equal("Zoom", window.Name);
            Assert.Equal("Zoom", window.Text);
            Assert.NotNull(window.Image);
        }

        [Fact]
        public void EachKindIsBuiltAsItsItemAndOtherKindsAsButtons()
        {
            var strip = new ToolStrip();
            // MenuEnd and BingSearchBox have no special branch in this test's expectations, so
            // they fall back to plain buttons at indices 3 and 4.
            ToolBarConfigHelper.CreateMenuStrip(strip, Collection(
                Item(MenuType.KeyMenuItem, "menu"), Item(MenuType.KeyBoxCombox, "combo"),
                Item(MenuType.KeySeparateLabel, "label"), Item(MenuType.MenuEnd, "end"), Item(MenuType.BingSearchBox, "box")));
            Assert.IsType<ToolStripMenuItem>(strip.Items[0]);
            Assert.IsType<ToolStripComboBoxEx>(strip.Items[1]);
            Assert.IsType<ToolStripLabel>(strip.Items[2]);
            Assert.IsType<ToolStripButton>(strip.Items[3]);
            Assert.IsType<ToolStripButton>(strip.Items[4]);
        }

        [Fact]
        public void ALicensedOptionIsDroppedWithItsChildrenWhileAPlainOneStays()
        {
            Assert.False(LicenseManager.CheckMenuOptionName("FilmCompose"));
            // The padded, lower-case " mpr " is refused as well, while "ShowMPR" passes even
            // though it contains MPR, so the check is not a substring match.
            Assert.False(LicenseManager.CheckMenuOptionName(" mpr "));
            Assert.True(LicenseManager.CheckMenuOptionName("ShowMPR"));
            Assert.True(LicenseManager.CheckMenuOptionName(""));

            var strip = new ContextMenuStrip();
            ToolBarConfigHelper.CreateMenuStrip(strip, Collection(
                Item(MenuType.KeyDropDownButton, "film", "FilmCompose", Item(MenuType.KeyMenuItem, "print", "Print")),
                Item(MenuType.KeyButton, "zoom", "Zoom"),
                Item(MenuType.KeyMenuItem, "tools", "", Item(MenuType.KeyMenuItem, "mpr", "MPR"), Item(MenuType.KeyMenuItem, "pan", "Pan"))));
            // "film" is refused by its option, so it goes together with its child "print". "tools"
            // has an empty option and stays, but its "mpr" child is dropped, which leaves "pan" as
            // its only entry.
            Assert.Equal("zoom,tools", Names(strip.Items));
            Assert.Equal("pan", Names(((ToolStripMenuItem)strip.Items[1]).DropDownItems));
            Assert.Null(ToolBarConfigHelper.GetToolStripItem(strip, "print"));
        }

        [Fact]
        public void AHiddenItemIsBuiltHidden()
        {
            MenuItem hidden = Item(MenuType.KeyButton, "hidden", "Hidden");
            hidden.Visibled = false;
            var strip = new ToolStrip();
            ToolBarConfigHelper.CreateMenuStrip(strip, Collection(hidden, Item(MenuType.KeyButton, "shown")));
            // A hidden item is still built and keeps index 0. It is only made unavailable, not
            // left out of the strip.
            Assert.False(strip.Items[0].Available);
            Assert.True(strip.Items[1].Available);
        }

        [Fact]
        public void GetToolStripItemFindsANestedItemAndNothingForAnEmptyName()
        {
            var menuStrip = new UIMenuStrip();
            ToolBarConfigHelper.CreateMenuStrip(menuStrip, TestSetup.Catalogue().CydeTo3ApplicationCollection);
            // EditToolbar is not among the top-level names "File,Tools", so finding it shows that
            // the lookup descends into drop-downs. Its text comes from the catalogue's display
            // text.
            ToolStripItem editToolbar = ToolBarConfigHelper.GetToolStripItem(menuStrip, "EditToolbar");
            Assert.Equal("Edit Toolbars...", editToolbar.Text);
            // An empty name yields null instead of matching an item.
            Assert.Null(ToolBarConfigHelper.GetToolStripItem(menuStrip, ""));
        }
    }
}
