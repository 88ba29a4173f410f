/*
 * Exercises MenuEdit by right-clicking preview items and choosing entries from its edit menu, then
 * compares the layout and the strip in the same "-"-for-unnamed format so that separators appear
 * in the expected strings. Editor builds the control for the image-show application, shows it in a
 * host form and returns the private strip, which the tests read back after each change. Choose
 * simulates the right press through the protected ToolStripItem.OnMouseDown and asserts that the
 * menu is open and the entry enabled before clicking it. Modal MenuEditForm, MenuSelectedForm and
 * message-box windows are answered by handlers registered before the action that opens them, and
 * they can be nested.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrariRia.Common.Config.Applications;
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
    /// MenuEdit on the image viewer's toolbar from the shipped catalogue: right-clicking an item
    /// opens the edit menu, and each option changes the layout and the strip; MenuEditForm and
    /// MenuSelectedForm are answered through their real windows.
    /// </summary>
    public class MenuEditTests
    {
        public MenuEditTests()
        {
            SkinManager.SkinBase = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Skin");
        }

        private static string Names(MenusCollection items)
        {
            // Unnamed entries such as separators print as "-", so "Layout,-,WindowLevel" reads as
            // one separator between two items.
            return string.Join(",", items.Cast<IMenuItem>().Select(i => i.Name == "" ? "-" : i.Name));
        }

        private static string Names(ToolStripItemCollection items)
        {
            return string.Join(",", items.Cast<ToolStripItem>().Select(i => i.Name == "" ? "-" : i.Name));
        }

        /// <summary>The named functions a MenuSelectedForm lists.</summary>
        private static string Listed(ListView list)
        {
            // Rows whose second column is empty are left out, so only named functions are
            // compared.
            return string.Join(",", list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).Where(n => n != ""));
        }

        /// <summary>
        /// Answers the next visible window of type T from inside its modal loop.
        /// </summary>
        private static void AnswerNext<T>(Action<T> answer) where T : Form
        {
            // Matching by type alone is enough here because the host is a plain Form and never a
            // T.
            TestSetup.AnswerNext(f => f is T, f => answer((T)f));
        }

        /// <summary>Answers the next message box with the button of that text.</summary>
        private static void AnswerMessage(string button, Action<Form> seen = null)
        {
            // Message boxes are recognised by their type name. The optional callback lets a test
            // record that the box appeared before it is answered.
            TestSetup.AnswerNext(f => f.GetType().Name.Contains("MessageBox"), f =>
            {
                seen?.Invoke(f);
                TestSetup.AllControls(f).OfType<Button>().First(b => b.Text == button).PerformClick();
            });
        }

        /// <summary>Right-clicks the strip item as the mouse would and clicks the edit-menu entry.</summary>
        private static void Choose(MenuEdit editor, ToolStripItem item, string option)
        {
            // The point (4,4) lies inside the item, so the press lands on it.
            var press = new MouseEventArgs(MouseButtons.Right, 1, 4, 4, 0);
            typeof(ToolStripItem).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { press });
            var menu = TestSetup.Field<MenuEditContextMenu>(editor, "editContextMenu");
            Assert.True(menu.Visible);
            ToolStripItem entry = menu.Items[option];
            // The option name is passed as the failure message, so a disabled entry is reported by
            // name.
            Assert.True(entry.Enabled, option);
            entry.PerformClick();
        }

        private static MenuEdit Editor(MenusCollection layout, out Form host, out ToolStrip strip)
        {
            // The empty filter string and false are the settings every test in this class runs
            // with.
            var editor = new MenuEdit(layout, CydeToApplications.ImageShow, MenuEditType.ToolsBar, "", false);
            host = new Form { Size = new Size(800, 300) };
            host.Controls.Add(editor);
            host.Show();
            Application.DoEvents();
            strip = TestSetup.Field<ToolStrip>(editor, "_toolStrip");
            return editor;
        }

        [Fact]
        public void EditMenuOptionsChangeTheLayoutAndTheStrip()
        {
            MenusCollection layout = TestSetup.Catalogue().ImageViewCollection;
            MenuEdit editor = Editor(layout, out Form host, out ToolStrip strip);
            using (host)
            {
                // The edit menu is the catalogue's toolbar edit collection; entries follow the
                // selected item's type.
                var menu = TestSetup.Field<MenuEditContextMenu>(editor, "editContextMenu");
                // The edit menu holds twelve entries, and its two "-" are separators between the
                // groups.
                Assert.Equal("MoveUp,MoveDown,-,InsertButton,InsertDropDownButton,InsertSplitButton,InsertSeparator,InsertMenuItem,InsertSubMenuItem,-,EditItem,DeleteItem", Names(menu.Items));
                Choose(editor, strip.Items["Zoom"], "MoveDown");
                // After a right-click on a toolbar button, InsertMenuItem is disabled because that
                // entry applies only to drop-down entries.
                Assert.False(menu.Items["InsertMenuItem"].Enabled);
                // MoveDown swaps Zoom with the next item, Pan. The separators stay at indices 1
                // and 5.
                Assert.Equal("Layout,-,WindowLevel,Pan,Zoom,-,CineSpeed", Names(layout));
                // The strip is rebuilt in the same order as the layout, so both print the same
                // string.
                Assert.Equal(Names(layout), Names(strip.Items));

                Choose(editor, strip.Items["Zoom"], "MoveUp");
                Assert.Equal("Layout,-,WindowLevel,Zoom,Pan,-,CineSpeed", Names(strip.Items));

                Choose(editor, strip.Items["Pan"], "InsertSeparator");
                // The separator is inserted after Pan: Layout 0, - 1, WindowLevel 2, Zoom 3, Pan
                // 4, new - 5, old - 6, CineSpeed 7, which is why index 5 is checked next.
                Assert.Equal("Layout,-,WindowLevel,Zoom,Pan,-,-,CineSpeed", Names(layout));
                Assert.True(((IMenuItem)layout[5]).Visibled);

                // Delete, after its question.
                AnswerMessage("OK");
                Choose(editor, strip.Items["Zoom"], "DeleteItem");
                Assert.Equal("Layout,-,WindowLevel,Pan,-,-,CineSpeed", Names(strip.Items));

                // Edit: the form's OK writes the fields into the item.
                AnswerNext<MenuEditForm>(form =>
                {
                    TestSetup.Field<TextBox>(form, "textBox_Menu_DisplayText").Text = "Move";
                    TestSetup.Field<Button>(form, "button_Menu_Ok").PerformClick();
                });
                Choose(editor, strip.Items["Pan"], "EditItem");
                Assert.Equal("Move", layout.GetMenuItem("Pan").DisplayText);
                Assert.Equal("Move", strip.Items["Pan"].Text);

                // A new button takes the function picked from the application's catalogue.
                AnswerNext<MenuEditForm>(form =>
                {
                    // The picker opens from inside the edit form's modal loop, so its answer is
                    // registered within the edit form's handler, before SelectedFunction is
                    // clicked.
                    AnswerNext<MenuSelectedForm>(pick =>
                    {
                        ListView list = TestSetup.Field<ListView>(pick, "listViewFunctionList");
                        // Zoom was deleted above, which makes it the only catalogue function the
                        // layout no longer holds.
                        Assert.Equal("Zoom", Listed(list));
                        list.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == "Zoom").Selected = true;
                        TestSetup.Field<Button>(pick, "buttonOK").PerformClick();
                    });
                    TestSetup.Field<Button>(form, "button_Menu_SelectedFunction").PerformClick();
                    TestSetup.Field<Button>(form, "button_Menu_Ok").PerformClick();
                });
                Choose(editor, strip.Items["Pan"], "InsertButton");
                // The new button takes the picked name, Zoom, and lands after Pan, the item that
                // was right-clicked.
                Assert.Equal("Layout,-,WindowLevel,Pan,Zoom,-,-,CineSpeed", Names(strip.Items));
                Assert.IsType<ToolStripButton>(strip.Items["Zoom"]);

                // Split and drop-down buttons need an image from the skin before OK takes them.
                foreach (string option in new[] { "InsertSplitButton", "InsertDropDownButton" })
                {
                    AnswerNext<MenuEditForm>(form =>
                    {
                        TestSetup.Field<TextBox>(form, "textBox_Menu_ImageFileName").Text = "pan.png";
                        TestSetup.Field<Button>(form, "button_Menu_Ok").PerformClick();
                    });
                    // Each pass registers its own answer before choosing. Both inserts go directly
                    // after Zoom, so the split button inserted first is pushed behind the
                    // drop-down button that follows it.
                    Choose(editor, strip.Items["Zoom"], option);
                }
                Assert.Equal("Layout,-,WindowLevel,Pan,Zoom,NewDropDownButton,NewSplitButton,-,-,CineSpeed", Names(layout));
                Assert.IsType<ToolStripSplitButton>(strip.Items["NewSplitButton"]);
                Assert.IsType<ToolStripDropDownButton>(strip.Items["NewDropDownButton"]);

                // Menu items go beside a drop-down entry and inside a drop-down button.
                var dropDown = (ToolStripDropDownButton)strip.Items["Layout"];
                // InsertMenuItem on Layout1x1 places the new entry right after it, inside the same
                // drop-down.
                Choose(editor, dropDown.DropDownItems["Layout1x1"], "InsertMenuItem");
                // The Layout button is looked up again after each edit, so the next step uses the
                // item the strip holds now.
                dropDown = (ToolStripDropDownButton)strip.Items["Layout"];
                Choose(editor, dropDown, "InsertSubMenuItem");
                // InsertSubMenuItem on the button itself appends to the end of its children.
                Assert.Equal("Layout1x1,NewMenuItem,Layout2x2,NewSubMenuItem", Names(layout.GetMenuItem("Layout").Items));
                dropDown = (ToolStripDropDownButton)strip.Items["Layout"];
                Assert.Equal("Layout1x1,NewMenuItem,Layout2x2,NewSubMenuItem", Names(dropDown.DropDownItems));
                // A new sub item gets a default display text made by spacing out its name.
                Assert.Equal("New Sub Menu Item", dropDown.DropDownItems["NewSubMenuItem"].Text);

                // An inserted item's style is in the toolbar's list, so the form's OK takes it
                // (OK refuses, with a message, a style outside the list).
                AnswerNext<MenuEditForm>(form =>
                {
                    TestSetup.Field<TextBox>(form, "textBox_Menu_DisplayText").Text = "Quad";
                    if (TestSetup.Field<ComboBox>(form, "comboBox_Menu_DisplayStyle").SelectedItem == null)
                    {
                        form.Close();
                        return;
                    }
                    TestSetup.Field<Button>(form, "button_Menu_Ok").PerformClick();
                });
                Choose(editor, dropDown.DropDownItems["NewSubMenuItem"], "EditItem");
                Assert.Equal("Quad", layout.GetMenuItem("NewSubMenuItem").DisplayText);
            }
        }

        [Fact]
        public void MoveUpOnTheFirstItemChangesNothing()
        {
            MenusCollection layout = TestSetup.Catalogue().ImageViewCollection;
            MenuEdit editor = Editor(layout, out Form host, out ToolStrip strip);
            using (host)
            {
                ToolStripItem first = strip.Items[0];
                Choose(editor, first, "MoveUp");
                Assert.Equal("Layout,-,WindowLevel,Zoom,Pan,-,CineSpeed", Names(layout));
                Assert.Same(first, strip.Items[0]);
            }
        }

        [Fact]
        public void AFunctionTheLayoutAlreadyHoldsCannotBePickedAgain()
        {
            FunctionsConfig catalogue = TestSetup.Catalogue();
            // The layout and the function list are separate loads of the same catalogue, so every
            // function is already in use.
            using (var pick = new MenuSelectedForm(catalogue.ImageViewCollection, TestSetup.Catalogue().ImageViewCollection, MenuEditType.ToolsBar))
            {
                ListView list = TestSetup.Field<ListView>(pick, "listViewFunctionList");
                // By default used functions are hidden, which leaves the list empty.
                Assert.Equal("", Listed(list));

                // With used functions listed, a used one is marked and OK stays off.
                TestSetup.Field<CheckBox>(pick, "checkBoxNoUsed").Checked = false;
                ListViewItem zoom = list.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == "Zoom");
                // A used function is marked with "√" in its first column.
                Assert.Equal("√", zoom.Text);
                zoom.Selected = true;
                Assert.False(TestSetup.Field<Button>(pick, "buttonOK").Enabled);
                // Selecting a used function neither enables OK nor sets selectedMenuItem.
                Assert.Null(pick.selectedMenuItem);
            }
        }

        [Fact]
        public void OkTakesASeparatorAgainAndRefusesAnEmptyDisplayText()
        {
            bool asked = false;
            // One answer is registered for the whole test, and asked becomes true only when a
            // message box appears.
            AnswerMessage("OK", box => asked = true);

            // A separator is stored with the style None, which neither style list holds.
            var separator = new MenuItem { Type = MenuType.Space, Visibled = true };
            using (var form = new MenuEditForm(separator, MenuEditType.ToolsBar, "", false))
            {
                form.Show();
                TestSetup.Field<Button>(form, "button_Menu_Ok").PerformClick();
                Assert.False(asked);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // Accepting the separator leaves it visible.
                Assert.True(separator.Visibled);
            }

            IMenuItem tools = TestSetup.Catalogue().CydeTo3ApplicationCollection.GetMenuItem("Tools");
            // This overload takes the menu collection and the application along with the item, and
            // edits the existing Tools item.
            using (var form = new MenuEditForm(TestSetup.Catalogue().CydeTo3ApplicationCollection, CydeToApplications.MainFramework, tools, MenuEditType.Menu, "", false))
            {
                form.Show();
                TestSetup.Field<TextBox>(form, "textBox_Menu_DisplayText").Text = "";
                TestSetup.Field<TextBox>(form, "textBox_Menu_Description").Text = "Changed";
                TestSetup.Field<Button>(form, "button_Menu_Ok").PerformClick();
                Assert.True(asked);
                Assert.True(form.Visible);
                // The empty display text is refused. The form stays open and DialogResult is not
                // OK.
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal("Tools", tools.DisplayText);
                // Neither field is written, not even the changed description, so nothing from a
                // refused OK reaches the item.
                Assert.Equal("Tools", tools.Description);
            }
        }

        [Fact]
        public void AToolbarMenuItemWithTextButNoImageIsSavedAsText()
        {
            // The item asks for the Image style but has display text and no image file.
            var item = new MenuItem { Type = MenuType.Combination, Name = "Quad", DisplayText = "Quad", DisplayStyle = ToolStripItemDisplayStyle.Image, Visibled = true };
            using (var form = new MenuEditForm(item, MenuEditType.ToolsBar, "", false))
            {
                form.Show();
                TestSetup.Field<Button>(form, "button_Menu_Ok").PerformClick();
                // OK changes its stored style to Text.
                Assert.Equal(ToolStripItemDisplayStyle.Text, item.DisplayStyle);
            }
        }
    }
}
