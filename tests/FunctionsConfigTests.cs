using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DrariRia.Common.Config.Applications;
using DrariRia.Common.Config.Menus;
using Xunit;
using FunctionsConfig = DrariRia.Functions.Config.AppConfig;
using FunctionsConfigMgt = DrariRia.Functions.Config.AppConfigMgt;
using MenuItem = DrariRia.Common.Config.Menus.MenuItem;

namespace DrariRia.Tests
{
    public class FunctionsConfigTests
    {
        private static MenuItem Item(string name, params MenuItem[] children)
        {
            var item = new MenuItem { Name = name, OptionName = "opt" + name };
            foreach (MenuItem child in children)
            {
                item.Items.Add(child);
            }
            return item;
        }

        private static string Names(MenusCollection items)
        {
            return string.Join(",", items.Cast<IMenuItem>().Select(i => i.Name));
        }

        /// <summary>Every field of every item, children indented, one line per item.</summary>
        private static string Dump(MenusCollection items, string indent = "")
        {
            var text = new StringBuilder();
            foreach (IMenuItem i in items)
            {
                text.AppendLine(string.Join("|", indent, i.Name, i.OptionName, i.Description, i.DisplayText, i.TipText,
                    i.ImageFileName, i.Filter, i.Checked, i.RadioChecked, i.Visibled, i.Overflow, i.DisplayStyle, (int)i.Type));
                text.Append(Dump(i.Items, indent + "  "));
            }
            return text.ToString();
        }

        private static string Dump(FunctionsConfig config)
        {
            return Dump(config.MenuEditCollection) + Dump(config.ToolbarEditCollection) + Dump(config.CydeTo3ApplicationCollection)
                + Dump(config.QueryCollection) + Dump(config.ImageViewCollection) + Dump(config.MPRCollection) + Dump(config.StitchCollection);
        }

        [Fact]
        public void CatalogueLoadsEveryFieldAndSavesTheSameTree()
        {
            // The shipped file sits where the default relative name points; the job runs on a copy.
            string shipped = FunctionsConfigMgt.FileName.Replace('\\', Path.DirectorySeparatorChar);
            Assert.True(File.Exists(shipped));
            string copy = Path.Combine(Path.GetTempPath(), "DrariRiaFunctions" + Guid.NewGuid().ToString("N"), "CydeTo4.Functions.Config.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(shipped, copy);
            FunctionsConfigMgt.FileName = copy;

            Assert.True(FunctionsConfigMgt.Load());
            FunctionsConfig config = FunctionsConfigMgt.Config;
            Assert.Equal(new[] { 9, 12, 2, 6, 7, 4, 4 }, new[] { config.MenuEditCollection.Count, config.ToolbarEditCollection.Count,
                config.CydeTo3ApplicationCollection.Count, config.QueryCollection.Count, config.ImageViewCollection.Count,
                config.MPRCollection.Count, config.StitchCollection.Count });

            IMenuItem exit = config.CydeTo3ApplicationCollection.GetMenuItem("Exit");
            Assert.Equal("File", config.CydeTo3ApplicationCollection.GetParent(exit).Name);
            Assert.Equal(new object[] { "Exit", "Exit", "Close the program", "Close the program", false, false, true, false, ToolStripItemDisplayStyle.Text, MenuType.MenuItem },
                new object[] { exit.OptionName, exit.DisplayText, exit.TipText, exit.Description, exit.Checked, exit.RadioChecked, exit.Visibled, exit.Overflow, exit.DisplayStyle, exit.Type });
            IMenuItem search = config.QueryCollection.GetMenuItem("Search");
            Assert.Equal(new object[] { "search.png", true, ToolStripItemDisplayStyle.ImageAndText, MenuType.Button },
                new object[] { search.ImageFileName, search.Overflow, search.DisplayStyle, search.Type });
            Assert.Equal("CT;MR;PT", config.MPRCollection.GetMenuItem("MPRCrosshair").Filter);
            Assert.Equal("WindowDefault,WindowLung,WindowBone", Names(config.ImageViewCollection.GetMenuItem("WindowLevel").Items));

            // The edit menus hold the options MenuEdit handles, and a Filter naming a kind names
            // every alias of it, since Type.ToString() may give any of them.
            Assert.Equal("MoveUp,MoveDown,,InsertMenuItem,InsertSubMenuItem,InsertSeparator,,EditItem,DeleteItem", Names(config.MenuEditCollection));
            Assert.Equal("MoveUp,MoveDown,,InsertButton,InsertDropDownButton,InsertSplitButton,InsertSeparator,InsertMenuItem,InsertSubMenuItem,,EditItem,DeleteItem",
                Names(config.ToolbarEditCollection));
            foreach (IMenuItem edit in config.MenuEditCollection.Cast<IMenuItem>().Concat(config.ToolbarEditCollection.Cast<IMenuItem>()))
            {
                string[] filter = edit.Filter.Split(';').Where(s => s != "").ToArray();
                foreach (string kind in filter)
                {
                    MenuType value = (MenuType)Enum.Parse(typeof(MenuType), kind);
                    Assert.All(Enum.GetNames(typeof(MenuType)).Where(n => (MenuType)Enum.Parse(typeof(MenuType), n) == value), alias => Assert.Contains(alias, filter));
                }
            }

            Assert.Same(config.CydeTo3ApplicationCollection, config.GetMenuCollection(CydeToApplications.MainFramework));
            Assert.Same(config.QueryCollection, config.GetMenuCollection(CydeToApplications.Query));
            Assert.Same(config.ImageViewCollection, config.GetMenuCollection(CydeToApplications.ImageShow));
            Assert.Same(config.MPRCollection, config.GetMenuCollection(CydeToApplications.MPR));
            Assert.Same(config.StitchCollection, config.GetMenuCollection(CydeToApplications.Stitch));
            Assert.Null(config.GetMenuCollection(null));

            string before = Dump(config);
            Assert.True(FunctionsConfigMgt.Save());
            Assert.True(FunctionsConfigMgt.Load());
            Assert.NotSame(config, FunctionsConfigMgt.Config);
            Assert.Equal(before, Dump(FunctionsConfigMgt.Config));
        }

        [Fact]
        public void GetMenuItemAndGetParentSearchTheWholeTree()
        {
            MenuItem leaf = Item("A2a");
            MenuItem a2 = Item("A2", leaf);
            MenuItem a = Item("A", Item("A1"), a2);
            var menus = new MenusCollection();
            menus.Add(a);
            menus.Add(new MenuItem { Type = MenuType.Separator });

            Assert.Same(leaf, menus.GetMenuItem("A2a"));
            Assert.Same(leaf, menus.GetMenuItem("A2a", "optA2a"));
            Assert.Null(menus.GetMenuItem("A2a", "other"));
            Assert.Null(menus.GetMenuItem(""));
            Assert.Null(menus.GetMenuItem("", ""));

            Assert.Same(a2, menus.GetParent(leaf));
            Assert.Same(a, menus.GetParent(a2));
            Assert.Null(menus.GetParent(a));
            Assert.Null(menus.GetParent(Item("A2a")));
        }

        [Fact]
        public void MovesStayInTheirOwnListAndStopAtTheEnds()
        {
            MenuItem a1 = Item("A1");
            MenuItem a2 = Item("A2");
            MenuItem a = Item("A", a1, a2);
            MenuItem b = Item("B");
            var menus = new MenusCollection();
            menus.Add(a);
            menus.Add(b);

            Assert.False(menus.MoveUp(a));
            Assert.False(menus.MoveDown(b));
            Assert.False(menus.MoveUp(a2));
            Assert.Equal("A,B", Names(menus));
            Assert.True(menus.MoveDown(a));
            Assert.Equal("B,A", Names(menus));

            Assert.False(a.MoveUp(a1));
            Assert.False(a.MoveDown(b));
            Assert.True(a.MoveDown(a1));
            Assert.Equal("A2,A1", Names(a.Items));
            Assert.True(a.MoveUp(a1));
            Assert.Equal("A1,A2", Names(a.Items));
        }
    }
}
