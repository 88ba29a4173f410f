/*
 * Drives both layout editors through their real controls and checks each edit twice: once in the
 * MenusCollection it changes and once in the editor's preview strip. Show hosts the editor in a
 * visible form and pumps messages, so that tree-node bounds and control handles exist before the
 * tests click anything. The tests reach private controls and methods by reflection through
 * TestSetup.Field and GetMethod, and mouse input is simulated by invoking the protected
 * OnMouseClick and OnMouseDown handlers. Modal dialogs are answered by registering a handler with
 * TestSetup.AnswerNext before the click that opens them, because that click does not return until
 * the dialog closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrariRia.Common.Config.Menus;
using DrariRia.UIElements.MenuEdits;
using DrariRia.UIElements.Skin;
using DrariRia.UIElements.ToolStripConfig;
using XMLConfigLibrary;
using Xunit;
using FunctionsConfig = DrariRia.Functions.Config.AppConfig;
using MenuItem = DrariRia.Common.Config.Menus.MenuItem;

namespace DrariRia.Tests
{
    /// <summary>
    /// The two layout editors, MenuEdit2 (used and available trees) and UCMenuEdit (a strip and a
    /// form), driven in a shown window on the image viewer's toolbar from the shipped catalogue.
    /// </summary>
    public class MenuEdit2Tests
    {
        public MenuEdit2Tests()
        {
            // Every test gets a fresh instance, so the skin folder is reset before any editor
            // loads images.
            SkinManager.SkinBase = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Skin");
        }

        private static Form Show(Control editor)
        {
            // The host is sized large enough for both trees and the preview. Callers dispose it
            // through using.
            var host = new Form { Size = new Size(1000, 650) };
            host.Controls.Add(editor);
            host.Show();
            // Processes pending messages so the editor is laid out before node bounds are read.
            Application.DoEvents();
            return host;
        }

        private static string Names(TreeView tree)
        {
            // Only top-level nodes are listed, which is where these editors put the functions.
            return string.Join(",", tree.Nodes.Cast<TreeNode>().Select(n => n.Name));
        }

        /// <summary>Clicks a top-level node as the mouse would: the press selects it, then the click.</summary>
        private static void ClickNode(TreeView tree, string name)
        {
            // Selecting first stands in for the mouse press. The click point then falls inside the
            // node, two pixels in from its left edge and halfway down, so any hit test in the
            // handler lands on the same node.
            tree.SelectedNode = tree.Nodes[name];
            Rectangle bounds = tree.Nodes[name].Bounds;
            var click = new MouseEventArgs(MouseButtons.Left, 1, bounds.X + 2, bounds.Y + bounds.Height / 2, 0);
            // OnMouseClick is protected on Control, so it is invoked by reflection, which still
            // dispatches to the tree's own override.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { click });
        }

        /// <summary>
        /// Answers the next modal dialog from inside its own loop: waits for a form other than
        /// host and hands it to answer.
        /// </summary>
        private static void AnswerNextDialog(Form host, Action<Form> answer)
        {
            // The host is excluded and only modal forms match, so the editor's own window is never
            // answered by mistake.
            TestSetup.AnswerNext(f => f != host && f.Modal, answer);
        }

        private static void PressOk(Form dialog)
        {
            // Takes the first button labelled OK, which serves both message boxes and the editor's
            // own confirmation forms.
            TestSetup.AllControls(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
        }

        /// <summary>Picks the function of that name in MenuSelectedForm and presses its OK.</summary>
        private static Action<Form> Pick(string name)
        {
            return dialog =>
            {
                // Single also asserts that the dialog holds exactly one list.
                ListView list = TestSetup.AllControls(dialog).OfType<ListView>().Single();
                // The second column holds the function name. The first row with that name is
                // selected before OK so that OK has a pick to take.
                list.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == name).Selected = true;
                TestSetup.AllControls(dialog).OfType<Button>().First(b => b.Name == "buttonOK").PerformClick();
            };
        }

        [Fact]
        public void MenuEdit2MovesItemsBetweenTheTreesAndThePreviewFollows()
        {
            MenusCollection layout = TestSetup.Catalogue().ImageViewCollection;
            // The tab filter and the item filter are both "CT;MR;DX", which gives the editor an
            // All tab followed by one tab per modality.
            var editor = new MenuEdit2(layout, MenuEditType.ToolsBar, "CT;MR;DX", "CT;MR;DX");
            using (Form host = Show(editor))
            {
                var used = TestSetup.Field<TreeView>(editor, "treeViewUsedFunctions");
                var available = TestSetup.Field<TreeView>(editor, "treeViewAllFunctions");
                var strip = TestSetup.Field<ToolStrip>(editor, "_toolStrip");
                // The catalogue's two separators do not appear as nodes here, and the available
                // tree starts empty because every function is already in use.
                Assert.Equal("Layout,WindowLevel,Zoom,Pan,CineSpeed", Names(used));
                Assert.Equal("", Names(available));

                // All tab: << hides the item everywhere.
                ClickNode(used, "Zoom");
                TestSetup.Field<Button>(editor, "buttonDeleted").PerformClick();
                // On the All tab, removing an item only clears Visibled. The item stays in the
                // layout, which lets it move back later from the available tree.
                Assert.False(layout.GetMenuItem("Zoom").Visibled);
                Assert.Equal("Layout,WindowLevel,Pan,CineSpeed", Names(used));
                Assert.Equal("Zoom", Names(available));
                // The strip item survives but is made unavailable, so the preview keeps its place.
                Assert.False(strip.Items["Zoom"].Available);

                // CT tab: << takes CT out of the filter, >> puts it in and shows the item again.
                TestSetup.Field<TabControl>(editor, "tabControlFilters").SelectedIndex = 1;
                ClickNode(used, "Pan");
                TestSetup.Field<Button>(editor, "buttonDeleted").PerformClick();
                // Removing on the CT tab edits the filter instead of Visibled: "CT;MR;DX" minus CT
                // gives "MR;DX".
                Assert.Equal("MR;DX", layout.GetMenuItem("Pan").Filter);
                Assert.True(layout.GetMenuItem("Pan").Visibled);
                Assert.Equal("Layout,WindowLevel,CineSpeed", Names(used));
                // The preview follows the selected tab, so Pan disappears on CT even though it is
                // still visible for MR and DX.
                Assert.False(strip.Items["Pan"].Available);

                ClickNode(available, "Zoom");
                TestSetup.Field<Button>(editor, "buttonSelected").PerformClick();
                // Zoom was hidden on the All tab. Adding it on the CT tab leaves its filter as
                // just "CT" and makes it visible again.
                Assert.Equal("CT", layout.GetMenuItem("Zoom").Filter);
                Assert.True(layout.GetMenuItem("Zoom").Visibled);
                Assert.Equal("Layout,WindowLevel,Zoom,CineSpeed", Names(used));
                // Pan is now available on this tab because its filter no longer holds CT.
                Assert.Equal("Pan", Names(available));
                Assert.True(strip.Items["Zoom"].Available);
            }
        }

        [Fact]
        public void MenuEdit2InsertsADropDownButtonFromItsEditMenu()
        {
            // EnabledEditMenu is shared static state. It is saved here and restored at the end so
            // later tests see the original value.
            bool enabled = UIElements.UISetting.DefaultSetting.EnabledEditMenu;
            UIElements.UISetting.DefaultSetting.EnabledEditMenu = true;
            MenusCollection layout = TestSetup.Catalogue().ImageViewCollection;
            var editor = new MenuEdit2(layout, MenuEditType.ToolsBar, "CT;MR;DX", "CT;MR;DX");
            using (Form host = Show(editor))
            {
                var used = TestSetup.Field<TreeView>(editor, "treeViewUsedFunctions");
                Rectangle bounds = used.Nodes["Zoom"].Bounds;
                var press = new MouseEventArgs(MouseButtons.Right, 1, bounds.X + 2, bounds.Y + bounds.Height / 2, 0);
                // A right press on the Zoom node is how the edit menu gets its target item.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(used, new object[] { press });
                AnswerNextDialog(host, form =>
                {
                    // A drop-down button needs an image file from the skin before OK accepts it.
                    TestSetup.Field<TextBox>(form, "textBox_Menu_ImageFileName").Text = "pan.png";
                    TestSetup.Field<Button>(form, "button_Menu_Ok").PerformClick();
                });
                TestSetup.Field<MenuEditContextMenu>(editor, "editContextMenu").Items["InsertDropDownButton"].PerformClick();
                // The inserted item gets the default name NewDropDownButton, and its stored type
                // is DropDownButton.
                Assert.Equal(MenuType.DropDownButton, layout.GetMenuItem("NewDropDownButton").Type);
            }
            UIElements.UISetting.DefaultSetting.EnabledEditMenu = enabled;
        }

        [Fact]
        public void RemovingATabModalityThatTheFilterLacksKeepsTheFilter()
        {
            var editor = new MenuEdit2(TestSetup.Catalogue().ImageViewCollection, MenuEditType.ToolsBar, "CT;MR;DX");
            var item = new MenuItem { Name = "Probe", Filter = "CT;DX", Visibled = true };
            // RemoveFilter is private, so it is invoked by reflection on an item that is not in
            // any layout.
            typeof(MenuEdit2).GetMethod("RemoveFilter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { item, "MR" });
            // MR is absent from "CT;DX", so there is nothing to remove and the filter is left
            // exactly as it was.
            Assert.Equal("CT;DX", item.Filter);
        }

        [Fact]
        public void UCMenuEditFillsTheFieldsAndWritesEditsAddsAndDeletesIntoTheLayout()
        {
            FunctionsConfig catalogue = TestSetup.Catalogue();
            MenusCollection layout = catalogue.ImageViewCollection;
            // The functions collection is a second catalogue load, separate from the layout, so
            // that Rotate can be added to it without touching the layout.
            MenusCollection functions = TestSetup.Catalogue().ImageViewCollection;
            // Rotate exists only in the function list, which makes it an unused function that the
            // picker can offer.
            functions.Add(new MenuItem { Name = "Rotate", OptionName = "Rotate", DisplayText = "Rotate", ImageFileName = "zoom.png", Visibled = true });
            var editor = new UCMenuEdit(layout, functions, MenuEditType.ToolsBar, "CT;MR;DX", true);
            using (Form host = Show(editor))
            {
                var strip = TestSetup.Field<ToolStrip>(editor, "_toolStrip");
                var name = TestSetup.Field<TextBox>(editor, "textBox_Menu_Name");
                var type = TestSetup.Field<ComboBox>(editor, "comboBox_Menu_Type");
                var ok = TestSetup.Field<Button>(editor, "button_Menu_Ok");

                // Clicking an item fills the fields; OK writes the edit into the layout.
                strip.Items["Zoom"].PerformClick();
                Assert.Equal("Zoom", name.Text);
                Assert.Equal("zoom.png", TestSetup.Field<TextBox>(editor, "textBox_Menu_ImageFileName").Text);
                TestSetup.Field<TextBox>(editor, "textBox_Menu_DisplayText").Text = "Zoom In";
                ok.PerformClick();
                // OK writes into the layout item and the strip text follows, so both show the new
                // display text.
                Assert.Equal("Zoom In", layout.GetMenuItem("Zoom").DisplayText);
                Assert.Equal("Zoom In", strip.Items["Zoom"].Text);

                // Delete, after its question.
                strip.Items["Pan"].PerformClick();
                // The delete confirmation is modal, so its answer has to be waiting before the
                // button is clicked.
                AnswerNextDialog(host, PressOk);
                TestSetup.Field<Button>(editor, "button_Menu_Delete").PerformClick();
                // Unlike MenuEdit2, UCMenuEdit removes the item from the layout outright instead
                // of hiding it.
                Assert.Null(layout.GetMenuItem("Pan"));
                Assert.False(strip.Items.ContainsKey("Pan"));

                // Add picks an unused function and puts it beside the selection.
                strip.Items["Zoom"].PerformClick();
                // Pan became unused when it was deleted above, so the picker offers it again.
                AnswerNextDialog(host, Pick("Pan"));
                TestSetup.Field<Button>(editor, "button_Menu_AddItem").PerformClick();
                Assert.Equal("Pan", name.Text);
                // A type is chosen before OK so the new entry has a kind to be built as.
                type.SelectedItem = MenuType.ButtonItem;
                ok.PerformClick();
                // The assertion looks for the added entry at the end of the layout.
                Assert.Equal("Pan", ((IMenuItem)layout[layout.Count - 1]).Name);
                Assert.True(strip.Items.ContainsKey("Pan"));

                // Add Sub Item puts the pick inside the selection.
                strip.Items["Layout"].PerformClick();
                AnswerNextDialog(host, Pick("Rotate"));
                TestSetup.Field<Button>(editor, "button_Menu_AddSubItem").PerformClick();
                type.SelectedItem = MenuType.MenuItem;
                ok.PerformClick();
                // Layout held Layout1x1 and Layout2x2, so index 2 is the sub item that was just
                // added.
                Assert.Equal("Rotate", ((IMenuItem)layout.GetMenuItem("Layout").Items[2]).Name);
                Assert.Equal("Rotate", ((ToolStripDropDownButton)strip.Items["Layout"]).DropDownItems[2].Name);
            }
        }

        [Fact]
        public void UCMenuEditKeepsAnItemTurnedIntoASeparatorVisible()
        {
            MenusCollection layout = TestSetup.Catalogue().ImageViewCollection;
            var editor = new UCMenuEdit(layout, TestSetup.Catalogue().ImageViewCollection, MenuEditType.ToolsBar, "CT;MR;DX", true);
            using (Show(editor))
            {
                // The reference is taken before the edit, so the asserts below check that the same
                // object was changed in place.
                IMenuItem pan = layout.GetMenuItem("Pan");
                TestSetup.Field<ToolStrip>(editor, "_toolStrip").Items["Pan"].PerformClick();
                // Seperator is the enum member as it is spelled in the code.
                TestSetup.Field<ComboBox>(editor, "comboBox_Menu_Type").SelectedItem = MenuType.Seperator;
                TestSetup.Field<Button>(editor, "button_Menu_Ok").PerformClick();
                Assert.Equal(MenuType.Seperator, pan.Type);
                // Turning an item into a separator leaves Visibled true instead of hiding it.
                Assert.True(pan.Visibled);
            }
        }

        [Fact]
        public void UCMenuEditRefusesANameTheLayoutAlreadyHolds()
        {
            MenusCollection layout = TestSetup.Catalogue().ImageViewCollection;
            MenusCollection functions = TestSetup.Catalogue().ImageViewCollection;
            functions.Add(new MenuItem { Name = "Rotate", OptionName = "Rotate", DisplayText = "Rotate", ImageFileName = "zoom.png", Visibled = true });
            var editor = new UCMenuEdit(layout, functions, MenuEditType.ToolsBar, "CT;MR;DX", true);
            using (Form host = Show(editor))
            {
                // The count is recorded so the asserts can show that the refused add left the
                // layout unchanged.
                int count = layout.Count;
                TestSetup.Field<ToolStrip>(editor, "_toolStrip").Items["Zoom"].PerformClick();
                AnswerNextDialog(host, Pick("Rotate"));
                TestSetup.Field<Button>(editor, "button_Menu_AddItem").PerformClick();
                // Pan is already in the layout, so this name clashes with an existing item.
                TestSetup.Field<TextBox>(editor, "textBox_Menu_Name").Text = "Pan";
                TestSetup.Field<ComboBox>(editor, "comboBox_Menu_Type").SelectedItem = MenuType.ButtonItem;

                bool refused = false;
                // A second answer is registered for the refusal message, and the flag records that
                // the message actually appeared.
                AnswerNextDialog(host, dialog => { refused = true; PressOk(dialog); });
                TestSetup.Field<Button>(editor, "button_Menu_Ok").PerformClick();
                Assert.True(refused);
                Assert.Equal(count, layout.Count);
                // The typed name stays in the field after the refusal, so it can be corrected.
                Assert.Equal("Pan", TestSetup.Field<TextBox>(editor, "textBox_Menu_Name").Text);
            }
        }
    }
}
