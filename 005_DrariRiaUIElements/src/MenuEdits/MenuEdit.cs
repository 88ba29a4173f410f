/*
 * A WinForms user control that shows a menu or toolbar configuration as a live strip and lets the
 * user rearrange and edit it through a right-click menu. The constructors store the configuration.
 * When the control is laid out, Initialize builds the strip, renders the collection into it and
 * wires each item's mouse handlers. A right mouse press records the item under the pointer and
 * opens MenuEditContextMenu. The chosen option then moves, deletes or inserts entries in the
 * collection, or opens MenuEditForm, and any change rebuilds the whole strip from the collection.
 * currentSelectMenuItem is the state shared between the press and the chosen option.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrariRia.Common.Config.Applications;
using static DrariRia.Common.Config.Applications.CydeToApplications;
using DrariRia.Common.Config.Menus;
using DrariRia.UIElements.Menus;
using DrariRia.UIElements.Resources;
using DrariRia.UIElements.ToolsBar;
using DrariRia.UIElements.ToolStripConfig;
using XMLConfigLibrary;
using MenuItem = DrariRia.Common.Config.Menus.MenuItem;
using MenuStrip = DrariRia.UIElements.Menus.MenuStrip;

namespace DrariRia.UIElements.MenuEdits
{
    public class MenuEdit : UserControl
    {
        #region
        /// <summary>
        /// Second collection that EditMenuItem uses in place of menuCollection when the application
        /// is Stitch. Only the six-argument constructor sets it, so otherwise it stays null and
        /// EditMenuItem then opens no dialog for Stitch.
        /// </summary>
        private readonly MenusCollection usedMenusCollection;
        /// <summary>
        /// Null unless one of the two longest constructors ran. Whether it is null also decides
        /// EnableAddAndRemove there, and EditMenuItem passes it on to MenuEditForm.
        /// </summary>
        private readonly ApplicationItem applicationItem;
        private string _filter = "";
        private string _splitString = ";";
        #endregion
        /// <summary>
        /// Starts true, and Initialize can only switch it off, based on UISetting. While it is
        /// false no context menu is made and no item gets mouse handlers, so the strip can only be
        /// viewed.
        /// </summary>
        private bool enableEdited = true;

        private IContainer components;

        /// <summary>
        /// The configuration the strip shows, which every edit changes in place. It is read at
        /// layout and after each edit, so it should be set before the control gets a parent.
        /// </summary>
        public MenusCollection menuCollection { get; set; }
        public MenusCollection functionCollection { get; set; }

        public MenuEditType menuEditType
        {
            get
            {
                return _menuEditType;
            }
            set
            {
                _menuEditType = value;
            }
        }

        public string Filter
        {
            get { return _filter; }
            set { _filter = value; }
        }

        public string splitString
        {
            get { return _splitString; }
            set { _splitString = value; }
        }

        public bool MutliSelected { get; set; }

        public bool EnableAddAndRemove { get; set; }

        /// <summary>
        /// Constructors chain from most to fewest arguments, so the parameterless one runs first.
        /// Each outer body then sets one more value, in this order: menuCollection, menuEditType,
        /// EnableAddAndRemove, Filter, MutliSelected, applicationItem and finally
        /// usedMenusCollection.
        /// </summary>
        public MenuEdit(MenusCollection menucoll, MenusCollection usedmenuscollection, ApplicationItem appItem, MenuEditType meType, string filter, bool multiselected)
            : this(menucoll, appItem, meType, filter, multiselected)
        {
            usedMenusCollection = usedmenuscollection;
        }

        /// <summary>
        /// EnableAddAndRemove becomes true exactly when an application item is given.
        /// </summary>
        public MenuEdit(MenusCollection menucoll, ApplicationItem appItem, MenuEditType meType, string filter, bool multiselected) : this(menucoll, meType, appItem != null, filter, multiselected)
        {
            applicationItem = appItem;
        }

        public MenuEdit(MenusCollection menucoll, MenuEditType meType, bool enableEdit, string filter, bool multiselected)
            : this(menucoll, meType, enableEdit, filter)
        {
            MutliSelected = multiselected;
        }

        public MenuEdit(MenusCollection menucoll, MenuEditType meType, bool enableEdit, string filter) : this(menucoll, meType, enableEdit)
        {
            Filter = filter;
        }

        public MenuEdit(MenusCollection menucoll, MenuEditType meType, bool enableEdit) : this(menucoll, meType)
        {
            EnableAddAndRemove = enableEdit;
        }

        public MenuEdit(MenusCollection menucoll, MenuEditType meType) : this(menucoll)
        {
            menuEditType = meType;
        }

        public MenuEdit(MenusCollection menucoll)
            : this()
        {
            menuCollection = menucoll;
        }

        private MenuEditContextMenu editContextMenu;

        private ToolStrip _toolStrip;

        private MenuEditType _menuEditType;
        /// <summary>
        /// Builds nothing, because all UI setup waits for InitLayout, so the type and collection
        /// can still be assigned through properties after construction.
        /// </summary>
        public MenuEdit()
        {

        }

        /// <summary>
        /// Initialize runs before the base layout, so the strip and its items exist by the time
        /// WinForms lays out the control.
        /// </summary>
        protected override void InitLayout()
        {
            Initialize();
            base.InitLayout();
        }

        /// <summary>
        /// Applies the UISetting switches, builds the strip, fills it from menuCollection, then
        /// makes the context menu. Rendering must follow InitializeMenuUI, since InitializeMenu
        /// writes into _toolStrip.
        /// </summary>
        private void Initialize()
        {
            // A menu strip is governed by EnabledEditMenu and a toolbar by EnabledEditToolBar. Any
            // other type leaves editing on.
            switch (menuEditType)
            {
                case MenuEditType.MenuStrip:
                    if (!UISetting.DefaultSetting.EnabledEditMenu)
                    {
                        enableEdited = false;
                    }
                    break;
                case MenuEditType.ToolsBar:
                    if (!UISetting.DefaultSetting.EnabledEditToolBar)
                    {
                        enableEdited = false;
                    }
                    break;
            }
            
            InitializeComponent();
            InitializeUIResource();
            InitializeMenuUI();
            InitializeMenu();

            // Fills the parent, which overrides the size InitializeComponent sets.
            Dock = DockStyle.Fill;

            // The context menu exists only when editing is enabled. Handlers are wired under the
            // same flag, so MouseDown never runs with a null editContextMenu. It is made once, as
            // this runs again each time the control is added to a parent.
            if (enableEdited && editContextMenu == null)
            {
                editContextMenu = new MenuEditContextMenu(menuEditType);

                editContextMenu.OnMenuEditEvent += editContextMenu_OnMenuEditEvent; 
            }
            
        }

        /// <summary>
        /// Applies the option chosen in the context menu to currentSelectMenuItem. It works in the
        /// parent's Items when the item has a parent, and in menuCollection when the item is top
        /// level.
        /// </summary>
        private void editContextMenu_OnMenuEditEvent(IMenuItem menuItem)
        {
            if (menuItem == null)
            {
                return;
            }

            // Nothing is selected until a mouse press on an item, so an option chosen before that
            // is ignored.
            if (currentSelectMenuItem == null)
            {
                return;
            }

            bool isChanged = false;

            IMenuItem parentMenuItem = menuCollection.GetParent(currentSelectMenuItem);

            // Names are compared upper-cased, so case does not matter. An unknown name matches no
            // case and leaves isChanged false, so the strip is not rebuilt.
            switch (menuItem.OptionName.ToUpper())
            {
                case "MOVEDOWN":
                    // The result of the move call decides whether the strip is rebuilt afterwards.
                    isChanged = parentMenuItem == null ? menuCollection.MoveDown(currentSelectMenuItem) : parentMenuItem.MoveDown(currentSelectMenuItem);
                    break;
                case "MOVEUP":
                    isChanged = parentMenuItem == null ? menuCollection.MoveUp(currentSelectMenuItem) : parentMenuItem.MoveUp(currentSelectMenuItem);
                    break;
                case "DELETEITEM":                   
                    // Deletion needs confirmation. Cancel breaks out with isChanged still false,
                    // so nothing is removed or rebuilt.
                    if (MessageBox.Show(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_DELETEMENU"), Text, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    {
                        break;
                    }
                    if (parentMenuItem == null)
                    {
                        menuCollection.Remove(currentSelectMenuItem as XMLObject);
                    }
                    else
                    {
                        parentMenuItem.Items.Remove(currentSelectMenuItem as XMLObject);
                    }
                    isChanged = true;
                    break;
                case "EDITITEM":
                    isChanged = EditMenuItem(currentSelectMenuItem);
                    break;
                case "INSERTSEPARATOR":
                    // The separator goes right after the selected item among the same siblings.
                    // With the selection at index 2 it is inserted at index 3.
                    var separatorItem = new MenuItem
                    {
                        Type = MenuType.Separator,
                        Visibled = true,
                    };
                    if (parentMenuItem == null)
                    {
                        menuCollection.Insert(menuCollection.IndexOf(currentSelectMenuItem as XMLObject) + 1, separatorItem);
                    }
                    else
                    {
                        parentMenuItem.Items.Insert(parentMenuItem.Items.IndexOf(currentSelectMenuItem as XMLObject) + 1, separatorItem);
                    }
                    isChanged = true;
                    break;
                case "INSERTMENUITEM":
                    // Unlike the toolbar buttons below, a new menu item is inserted at once with
                    // default text, without opening the edit dialog.
                    var newMenuItem = new MenuItem
                    {
                        Type = MenuType.MenuItem,
                        Name = "NewMenuItem",
                        DisplayText = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_NEWMENUITEM_DISPLAYTEXT"),
                        // A new item's style is otherwise None: it would show blank, and
                        // MenuEditForm refuses a style that is not in its list. ImageAndText is in
                        // the lists of both a menu and a toolbar.
                        DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                        Visibled = true,
                    };

                    if (parentMenuItem == null)
                    {
                        menuCollection.Insert(menuCollection.IndexOf(currentSelectMenuItem as XMLObject) + 1, newMenuItem);
                    }
                    else
                    {
                        parentMenuItem.Items.Insert(parentMenuItem.Items.IndexOf(currentSelectMenuItem as XMLObject) + 1, newMenuItem);
                    }

                    isChanged = true;

                    break;
                case "INSERTSUBMENUITEM":
                    var newSubMenuItem = new MenuItem
                    {
                        Type = MenuType.MenuItem,
                        Name = "NewSubMenuItem",
                        DisplayText = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_NEWSUBMENUITEM_DISPLAYTEXT"),
                        DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                        Visibled = true,
                    };
                    // A submenu entry is appended as the last child of the selected item, not
                    // placed beside it.
                    currentSelectMenuItem.Items.Add(newSubMenuItem);
                    isChanged = true;
                    break;
                case "INSERTBUTTON":
                    var newButton = new MenuItem
                    {
                        Type = MenuType.Button,
                        DisplayStyle = ToolStripItemDisplayStyle.Image,
                        Name = "NewButton",
                        DisplayText = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_NEWBUTTON_DISPLAYTEXT"),
                        Visibled = true,
                    };

                    // The button is shown in MenuEditForm before it is placed. If the dialog is
                    // not confirmed, or no collection is available, the button is dropped and
                    // nothing changes.
                    isChanged = EditMenuItem(newButton);

                    if (!isChanged)
                    {
                        break;
                    }

                    if (parentMenuItem == null)
                    {
                        menuCollection.Insert(menuCollection.IndexOf(currentSelectMenuItem as XMLObject) + 1, newButton);
                    }
                    else
                    {
                        parentMenuItem.Items.Insert(parentMenuItem.Items.IndexOf(currentSelectMenuItem as XMLObject) + 1, newButton);
                    }
                    break;

                case "INSERTSPLITBUTTON":
                    var newSplitButton = new MenuItem
                    {
                        Type = MenuType.SplitButton,
                        DisplayStyle = ToolStripItemDisplayStyle.Image,
                        Name = "NewSplitButton",
                        DisplayText = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_NEWSPLITBUTTON_DISPLAYTEXT"),
                        Visibled = true,
                    };

                    isChanged = EditMenuItem(newSplitButton);

                    if (!isChanged)
                    {
                        break;
                    }

                    if (parentMenuItem == null)
                    {
                        menuCollection.Insert(menuCollection.IndexOf(currentSelectMenuItem as XMLObject) + 1, newSplitButton);
                    }
                    else
                    {
                        parentMenuItem.Items.Insert(parentMenuItem.Items.IndexOf(currentSelectMenuItem as XMLObject) + 1, newSplitButton);
                    }
                    break;

                case "INSERTDROPDOWNBUTTON":
                    var newDropDownButton = new MenuItem
                    {
                        Type = MenuType.DropDownButton,
                        DisplayStyle = ToolStripItemDisplayStyle.Image,
                        Name = "NewDropDownButton",
                        DisplayText = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_NEWDROPDOWNBUTTON_DISPLAYTEXT"),
                        Visibled = true,
                    };

                    isChanged = EditMenuItem(newDropDownButton);

                    // Same flow as the two button cases above, written as a nested if.
                    if (isChanged)
                    {
                        if (parentMenuItem == null)
                        {
                            menuCollection.Insert(menuCollection.IndexOf(currentSelectMenuItem as XMLObject) + 1, newDropDownButton);
                        }
                        else
                        {
                            parentMenuItem.Items.Insert(parentMenuItem.Items.IndexOf(currentSelectMenuItem as XMLObject) + 1, newDropDownButton);
                        }
                    }
                    
                    break;
            }

            if (isChanged)
            {
                // Every change rebuilds the whole strip from menuCollection instead of patching
                // the items already shown.
                InitializeMenu();
            }
        }

        /// <summary>
        /// The item last pressed with any mouse button. It is set in menuitem_MouseDown, and every
        /// context-menu option acts on it.
        /// </summary>
        IMenuItem currentSelectMenuItem;

        /// <summary>
        /// Shows MenuEditForm for the item and returns true only when the form closes with OK.
        /// </summary>
        private bool EditMenuItem(IMenuItem item)
        {
            bool isChanged = false;

            var currentMenusCollection = menuCollection;

            // For the Stitch application the dialog gets usedMenusCollection instead of
            // menuCollection.
            if (applicationItem == CydeToApplications.Stitch)
            {
                currentMenusCollection = usedMenusCollection;
            }

            // Returns false without showing a dialog, so the caller neither inserts nor rebuilds.
            if (currentMenusCollection == null)
            {
                return isChanged;
            }

            MenuEditForm currentMenuEditForm = new MenuEditForm(currentMenusCollection, applicationItem, item, _menuEditType, _filter, MutliSelected);

            if (currentMenuEditForm.ShowDialog(this) == DialogResult.OK)
            {
                isChanged = true;
            }

            // A form shown with ShowDialog is not disposed when it closes, so it is released here.
            currentMenuEditForm.Dispose();

            return isChanged;
        }

        private static void InitializeUIResource()
        {            
            LocalizationMgt.LoadResource("");
        }

        /// <summary>
        /// Creates the strip only once and docks it at the top. Any type other than ToolsBar gets a
        /// menu strip.
        /// </summary>
        private void InitializeMenuUI()
        {
            if (menuEditType != MenuEditType.ToolsBar)
            {
                if (_toolStrip == null)
                {
                    // The strip's own font and icon menu would open together with the edit menu.
                    _toolStrip = MenuStrip.CreateMenuStrip();
                    ((MenuStrip)_toolStrip).ShowedContextMenu = false;
                }

            }
            else
            {
                if (_toolStrip == null)
                {
                    _toolStrip = ToolsStrip.CreateToolsStrip();
                    // Under Mono a docked strip keeps its text height and cuts the icons, so the
                    // icons' height is given.
                    _toolStrip.AutoSize = false;
                    // With 24-pixel icons, for example, the strip becomes 40 pixels high, leaving
                    // 16 for padding.
                    _toolStrip.Height = _toolStrip.ImageScalingSize.Height + 16;
                }
                
            }
            _toolStrip.Dock = DockStyle.Top;
            Controls.Add(_toolStrip);
        }

        /// <summary>
        /// Rebuild order is: hide and drop the old items, render menuCollection into the strip,
        /// then wire up the new items according to their tags.
        /// </summary>
        private void InitializeMenu()
        {
            Clear();
            ToolBarConfigHelper.CreateMenuStrip(_toolStrip, menuCollection);
            InitializeToolStripItemCollection(_toolStrip.Items);
        }

        private void Clear()
        {
            // Open drop-downs are closed before the items that own them are removed, so none stays
            // on screen.
            HideDropDownMenu(_toolStrip.Items);
            _toolStrip.Items.Clear();
        }

        /// <summary>
        /// Walks the items depth first, closing each open drop-down after its children's. Items
        /// without an IMenuItem tag, and items of a type that has no children, are skipped.
        /// </summary>
        private static void HideDropDownMenu(ToolStripItemCollection itemCollection)
        {
            foreach (ToolStripItem item in itemCollection)
            {
                if (!(item.Tag is IMenuItem configItem))
                {
                    continue;
                }
                switch (configItem.Type)
                {
                    case MenuType.MenuEnd:                        
                    case MenuType.Separator:
                        break;
                    case MenuType.MenuItem:                        
                        if (!(item is ToolStripMenuItem parentMenu) || parentMenu.DropDownItems.Count <= 0)
                        {
                            break;
                        }
                        HideDropDownMenu(parentMenu.DropDownItems);
                        HideDropDownMenu(parentMenu.DropDown);
                        
                        break;
                    case MenuType.Button:
                        break;
                    case MenuType.DropDownButton:
                        if (!(item is ToolStripDropDownButton parentDropDownMenu) || parentDropDownMenu.DropDownItems.Count <= 0)
                        {
                            break;
                        }

                        HideDropDownMenu(parentDropDownMenu.DropDownItems);
                        HideDropDownMenu(parentDropDownMenu.DropDown);                        
                        break;
                    case MenuType.SplitButton:
                        if (!(item is ToolStripSplitButton parentSplitButton) || parentSplitButton.DropDownItems.Count <= 0)
                        {
                            break;
                        }
                        HideDropDownMenu(parentSplitButton.DropDownItems);
                        HideDropDownMenu(parentSplitButton.DropDown);                        
                        break;                       
                }
            }
        }

        /// <summary>
        /// Hides the drop-down only when it is showing.
        /// </summary>
        private static void HideDropDownMenu(ToolStripDropDown toolStripDropDown)
        {
            if (toolStripDropDown.Visible)
            {
                toolStripDropDown.Hide();
            }
        }
        
        /// <summary>
        /// Recursively wires handlers on every tagged item, descending into the children of each
        /// menu item, drop-down button and split button.
        /// </summary>
        private void InitializeToolStripItemCollection(ToolStripItemCollection tsItemCollection)
        {
            if (tsItemCollection.Count == 0)
            {
                return;
            }

            foreach (ToolStripItem item in tsItemCollection)
            {
                if (!(item.Tag is IMenuItem configItem))
                {
                    continue;
                }

                if (!configItem.Visibled)
                {
                    // An item the configuration marks hidden is still shown here, so it stays
                    // visible in the editor.
                    item.Visible = true;
                }

                switch (configItem.Type)
                {
                    case MenuType.MenuItem:
                        var menuItem = item as ToolStripMenuItem;
                        if (menuItem != null)
                        {
                            InitializeControl(menuItem);
                            InitializeToolStripItemCollection(menuItem.DropDownItems);
                        }

                        // The checked state from the configuration is shown on the item.
                        if (configItem.Checked)
                        {
                            ToolBarConfigHelper.SetToolStripItemCheckStatus(menuItem, true);
                        }
                        break;
                    case MenuType.DropDownButton:
                        if (!(item is ToolStripDropDownButton dropDownButton))
                        {
                            break;
                        }
                        InitializeControl(dropDownButton);
                        InitializeToolStripItemCollection(dropDownButton.DropDownItems);
                        break;
                    case MenuType.SplitButton:
                        if (!(item is ToolStripSplitButton splitButton))
                        {
                            break;
                        }
                        InitializeControl(splitButton);
                        InitializeToolStripItemCollection(splitButton.DropDownItems);
                        break;
                    case MenuType.Button:
                        if (item is ToolStripButton button)
                        {
                            InitializeControl(button);
                        }

                        break;
                    // Separators, menu ends and any other types get handlers directly, without a
                    // type check.
                    default:
                        InitializeControl(item);
                        break;
                }
            }
        }

        /// <summary>
        /// Untagged items are left without handlers, since they have no configuration entry to act
        /// on.
        /// </summary>
        private void InitializeControl(ToolStripItem menuitem)
        {
            if (menuitem == null || menuitem.Tag == null)
            {
                return;
            }

            if (enableEdited)
            {
                // Removing before adding keeps exactly one subscription even if the same item is
                // passed here twice.
                menuitem.Click -= menuitem_Click;
                menuitem.Click += menuitem_Click;

                menuitem.MouseDown -= menuitem_MouseDown;
                menuitem.MouseDown += menuitem_MouseDown;
            }                      
        }

        /// <summary>
        /// Any mouse button selects the item, but only the right button opens the edit menu for it.
        /// </summary>
        private void menuitem_MouseDown(object sender, MouseEventArgs e)
        {
            if (!(sender is ToolStripItem item))
            {
                return;
            }

            if (!(item.Tag is IMenuItem menuitem))
            {
                return;
            }

            currentSelectMenuItem = menuitem;

            if (e.Button == MouseButtons.Right)
            {
                // The menu opens at the pointer. The mouse offsets of an item's MouseDown are
                // relative to the item on .NET but to the owning strip under Mono, so a position
                // built from the item's bounds lands away from the pointer; the screen position is
                // read directly instead.
                editContextMenu.CurrentOptionMenuItem = currentSelectMenuItem;
                editContextMenu.Show(Control.MousePosition);
            }
        }

        private static void menuitem_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripItem item))
            {
                return;
            }

            if (!(item.Tag is IMenuItem menuitem))
            {
                return;
            }

        }

        /// <summary>
        /// Detaches the context-menu handler before disposing the menu. The menu exists only if
        /// editing was enabled, hence the null check.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && editContextMenu != null)
            {
                editContextMenu.OnMenuEditEvent -= editContextMenu_OnMenuEditEvent;
                editContextMenu.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Base size used until Initialize docks the control to fill its parent.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "MenuEdit";
            Size = new Size(596, 317);
            ResumeLayout(false);
        }
    }
}
