/*
 * A WinForms control for editing a MenusCollection. It shows a live preview strip built from the
 * collection, a right tree of top-level items that are visible and pass the current filter, and a
 * left tree of the remaining named items. Filter tabs come from FilterValues and FilterDisplays,
 * and the selected tab's Tag is the filter string used by CheckFilter and by the strip's
 * CheckContext. The ">>" and "<<" buttons change an item's Visibled flag and Filter, and the
 * optional right-click menu changes the collection's structure. Each change ends in
 * RefleshFunction, which rebuilds the preview filter and both trees. menuCollection must be set
 * before the control gets a parent, because Initialize runs from InitLayout and enumerates it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DrariRia.Common.Config.Menus;
using DrariRia.UIElements.ComboBox;
using DrariRia.UIElements.Interfaces;
using DrariRia.UIElements.Resources;
using DrariRia.UIElements.Skin;
using DrariRia.UIElements.ToolsBar;
using DrariRia.UIElements.ToolStripConfig;
using XMLConfigLibrary;
using MenuItem = DrariRia.Common.Config.Menus.MenuItem;

namespace DrariRia.UIElements.MenuEdits
{
    /// <summary>
    /// Every parameterized constructor chains down to the parameterless one, so the designer
    /// controls exist before any field is assigned.
    /// </summary>
    public class MenuEdit2 : UserControl
    {
        /// <summary>
        /// The preview strip, created once by InitializeMenuUI and reused after that. Filtering
        /// works only when its type implements IStripInterface.
        /// </summary>
        private ToolStrip _toolStrip;
        /// <summary>
        /// Delimiter-separated list of filter tags, with one tab made per tag. When it is empty,
        /// the filter tabs and the modality panel are hidden. It is readonly, so it can be set only
        /// through the constructors.
        /// </summary>
        private readonly string FilterValues = "";
        /// <summary>
        /// Tab captions, matched to FilterValues by position. A missing or empty entry falls back
        /// to the tag itself.
        /// </summary>
        private readonly string FilterDisplays = "";

        private MenuEditContextMenu editContextMenu;
        private MenuEditType _menuEditType;
        /// <summary>
        /// Copied from UISetting in Initialize. It decides whether the context menu and its mouse
        /// hooks are created.
        /// </summary>
        private bool enableEdited;
        /// <summary>
        /// The item last right-clicked in either tree. Every context menu action works on it.
        /// </summary>
        private IMenuItem currentSelectMenuItem;

        /// <summary>
        /// Skin images keyed by item Name. Tree nodes find their image index through IndexOfKey,
        /// which gives -1 for a Name with no entry.
        /// </summary>
        ImageList functionImageList;
        /// <summary>
        /// The parameterless constructor sets FilterValues to "". Because the other constructors
        /// chain through it first, their own assignments come later and win.
        /// </summary>
        public MenuEdit2()
        {
            this.InitializeComponent();
            this.FilterValues = "";
        }

        public MenusCollection menuCollection { get; set; }

        public MenuEditType menuEditType
        {
            get { return this._menuEditType; }
            set { this._menuEditType = value; }
        }
        /// <summary>
        /// Passed unchanged to every MenuEditForm that EditMenuItem opens.
        /// </summary>
        public bool MutliSelected { get; set; }
        public bool EnableAddAndRemove { get; set; }

        /// <summary>
        /// Order of the chain: parameterless, then menuCollection, then menuEditType, then
        /// FilterValues, and last FilterDisplays.
        /// </summary>
        public MenuEdit2(MenusCollection menucoll, MenuEditType meType, string filterValues, string filterDisplays)
            :this(menucoll,meType,filterValues)
        {
            this.FilterDisplays = filterDisplays;
        }

        public MenuEdit2(MenusCollection menucoll, MenuEditType meType, string filter)
            : this(menucoll,meType)
        {
            this.FilterValues = filter;
        }

        public MenuEdit2(MenusCollection menucoll, MenuEditType meType)
            : this(menucoll)
        {
            this.menuEditType = meType;
        }

        public MenuEdit2(MenusCollection menucoll)
            : this()
        {
            this.menuCollection = menucoll;
        }

        /// <summary>
        /// Splits panelMain between the two tree panels and centres the button panel in the gap.
        /// Example: panelMain 656 wide and buttons 103 wide gives (656-103)/2 = 276 for each tree
        /// panel, with the buttons at Left 276.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            this.panelAllFunctions.Width = this.panelUsedFunctions.Width = (this.panelMain.Width - this.panelButtons.Width) / 2;
            this.panelButtons.Left = this.panelAllFunctions.Right;
            this.panelButtons.Top = (this.panelMain.Height - this.panelButtons.Height) / 2;
            // If panelMain is shorter than the button panel, the centred Top would be negative, so
            // it is clamped to 0 and the buttons stay reachable.
            if (this.panelButtons.Top < 0)
            {
                this.panelButtons.Top = 0;
            }
        }

        /// <summary>
        /// WinForms calls InitLayout when the control is added to a container. Parent is therefore
        /// set here, and InitializeFunction depends on that for its cursor changes.
        /// </summary>
        protected override void InitLayout()
        {
            this.Initialize();
            base.InitLayout();
        }

        /// <summary>
        /// The order of steps matters. The tab setup decides whether modalityPanel is visible, and
        /// RefleshUsedFunctionsTree reads that. The strip must exist before InitializeMenu clears
        /// it. The image list must be filled before tree nodes look up their indices.
        /// </summary>
        private void Initialize()
        {
            LocalizationMgt.LoadResource("");
            this.labelCurrentToolBar.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_LABELCURRENTTOOLBAR_TEXT");
            this.labelAvailableToolBar.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_LABELAVAILABLETOOLBAR_TEXT");
            this.enableEdited = UISetting.DefaultSetting.EnabledEditMenu;
            this.InitializeTabPage();
            this.InitializeMenuUI();
            this.InitializeImageList();
            this.InitializeFunction();
            this.modalityPanel.SetText(this.FilterValues, this.FilterDisplays);
            this.Dock = DockStyle.Fill;
            // The context menu and its mouse hooks exist only when UISetting allows menu editing.
            // They are made once, as this runs again each time the control is added to a parent.
            if (enableEdited && editContextMenu == null)
            {
                editContextMenu = new MenuEditContextMenu(this.menuEditType);
                this.editContextMenu.OnMenuEditEvent += new MenuEditContextMenu.MenuEditEventHander(editContextMenu_OnMenuEditEvent);
                this.treeViewUsedFunctions.MouseDown += new MouseEventHandler(treeView_MouseDown);
                this.treeViewAllFunctions.MouseDown += new MouseEventHandler(treeView_MouseDown);
            }
        }

        /// <summary>
        /// Only a right-click on a node whose Tag is an IMenuItem opens the menu. Clicks on empty
        /// space or with other buttons return without doing anything.
        /// </summary>
        void treeView_MouseDown(object sender, MouseEventArgs e)
        {

            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            TreeView treeView = sender as TreeView;
            if (treeView == null)
            {
                return;
            }
            TreeNode node = treeView.GetNodeAt(e.Location);
            if (node == null)
            {
                return;
            }
            IMenuItem tag = node.Tag as IMenuItem;
            if (tag == null)
            {
                return;
            }

            this.currentSelectMenuItem = tag;
            // GetNodeAt takes client coordinates, but the menu is shown at a screen position, so
            // the point is converted first.
            Point pt = treeView.PointToScreen(e.Location);
            editContextMenu.CurrentOptionMenuItem = this.currentSelectMenuItem;
            editContextMenu.Show(pt.X, pt.Y);
        }

        /// <summary>
        /// Applies a context menu command to currentSelectMenuItem. Sibling operations go to the
        /// parent's Items, or to menuCollection when the item is at the top level. Every insert
        /// lands at IndexOf(item)+1, so an item at index 2 gets the new entry at 3. If IndexOf
        /// returns -1, the new entry goes to index 0.
        /// </summary>
        void editContextMenu_OnMenuEditEvent(IMenuItem menuItem)
        {
            if (menuItem == null)
            {
                return;
            }
            if (currentSelectMenuItem == null)
            {
                return;
            }
            // Set to true only when the collection may have changed. Only then are the preview and
            // the trees rebuilt.
            bool flag = false;
            // A null parent means the item sits directly in menuCollection.
            IMenuItem parent = this.menuCollection.GetParent(this.currentSelectMenuItem);
            // Option names are matched without regard to case. An unknown name matches no case, so
            // flag stays false and nothing is refreshed.
            switch (menuItem.OptionName.ToUpper())
            {
                case "MOVEDOWN":
                    // The refresh depends on the bool that MoveDown or MoveUp returns.
                    flag = parent == null ? this.menuCollection.MoveDown(this.currentSelectMenuItem) : parent.MoveDown(this.currentSelectMenuItem);
                    break;
                case "MOVEUP":
                    flag = parent == null ? this.menuCollection.MoveUp(this.currentSelectMenuItem) : parent.MoveUp(this.currentSelectMenuItem);
                    break;
                case "DELETEITEM":
                    // On Cancel the item is kept and flag stays false.
                    if (MessageBox.Show(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_DELETEMENU"), this.Text, MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        if (parent == null)
                            this.menuCollection.Remove(this.currentSelectMenuItem as XMLObject);
                        else
                            parent.Items.Remove(this.currentSelectMenuItem as XMLObject);
                        flag = true;
                    }
                    break;
                case "EDITITEM":
                    // The item is edited where it is. The trees refresh only if the dialog returns
                    // OK.
                    flag = this.EditMenuItem(this.currentSelectMenuItem);
                    break;
                case "INSERTSEPARATOR":
                    // Separators need no dialog. They are inserted straight after the clicked
                    // item, and the trees skip them.
                    MenuItem separator = new MenuItem
                    {
                        Type = MenuType.Separator,
                        Visibled = true,
                    };
                    if (parent == null)
                        this.menuCollection.Insert(this.menuCollection.IndexOf(this.currentSelectMenuItem as XMLObject) + 1, separator);
                    else
                        parent.Items.Insert(parent.Items.IndexOf(this.currentSelectMenuItem as XMLObject) + 1, separator);
                    flag = true;
                    break;
                case "INSERTMENUITEM":
                    MenuItem menu = new MenuItem
                    {
                        Type = MenuType.Menu,
                        Name = "NewMenuItem",
                        DisplayText = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_NEWMENUITEM_DISPLAYTEXT"),
                        // Without a style the item would show blank, and MenuEditForm refuses None.
                        DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                        Visibled = true
                    };
                    if (parent == null)
                        this.menuCollection.Insert(this.menuCollection.IndexOf(this.currentSelectMenuItem as XMLObject) + 1, menu);
                    else
                        parent.Items.Insert(parent.Items.IndexOf(this.currentSelectMenuItem as XMLObject) + 1, menu);
                    flag = true;
                    break;
                case "INSERTSUBMENUITEM":
                    // A submenu is added as the last child of the clicked item itself, not as its
                    // sibling.
                    MenuItem submenu = new MenuItem
                    {
                        Type = MenuType.Menu,
                        Name = "NewSubMenuItem",
                        DisplayText = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_NEWSUBMENUITEM_DISPLAYTEXT"),
                        DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                        Visibled = true
                    };
                    this.currentSelectMenuItem.Items.Add(submenu);
                    flag = true;
                    break;
                // Buttons of every kind go through the edit dialog before insertion. A cancelled
                // dialog drops the new object, and the collection stays unchanged.
                case "INSERTBUTTON":
                    MenuItem button = new MenuItem
                    {
                        Type = MenuType.Button,
                        DisplayStyle=ToolStripItemDisplayStyle.Image,
                        Name = "NewButton",
                        DisplayText = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_NEWBUTTON_DISPLAYTEXT"),
                        Visibled = true,
                    };
                   
                    flag = EditMenuItem(button);
                    if (flag)
                    {
                        if (parent == null)
                            this.menuCollection.Insert(this.menuCollection.IndexOf(this.currentSelectMenuItem as XMLObject) + 1, button);
                        else
                            parent.Items.Insert(parent.Items.IndexOf(this.currentSelectMenuItem as XMLObject) + 1, button);
                    }
                    break;
                case "INSERTSPLITBUTTON":
                    MenuItem split = new MenuItem
                    {
                        Type = MenuType.SplitButton,
                        DisplayStyle = ToolStripItemDisplayStyle.Image,
                        Name = "NewSplitButton",
                        DisplayText = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_NEWSPLITBUTTON_DISPLAYTEXT"),
                        Visibled = true,
                    };
                    flag = EditMenuItem(split);
                    if (flag)
                    {
                        if (parent == null)
                            this.menuCollection.Insert(this.menuCollection.IndexOf(this.currentSelectMenuItem as XMLObject) + 1, split);
                        else
                            parent.Items.Insert(parent.Items.IndexOf(this.currentSelectMenuItem as XMLObject) + 1, split);
                    }
                    break;
                case "INSERTDROPDOWNBUTTON":
                    MenuItem dropDown = new MenuItem
                    {
                        Type = MenuType.DropDownButton,
                        DisplayStyle = ToolStripItemDisplayStyle.Image,
                        Name = "NewDropDownButton",
                        DisplayText = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_NEWDROPDOWNBUTTON_DISPLAYTEXT"),
                        Visibled = true,
                    };
                    flag = EditMenuItem(dropDown);
                    if (flag)
                    {
                        if (parent == null)
                            this.menuCollection.Insert(this.menuCollection.IndexOf(this.currentSelectMenuItem as XMLObject) + 1, dropDown);
                        else
                            parent.Items.Insert(parent.Items.IndexOf(this.currentSelectMenuItem as XMLObject) + 1, dropDown);
                    }
                    break;
            }
            if (flag)
            {
                this.RefleshFunction();
            }
        }

        /// <summary>
        /// Opens MenuEditForm modally for the item and returns true only on DialogResult.OK. With
        /// no menuCollection it returns false without showing a dialog. The form is disposed after
        /// it closes.
        /// </summary>
        private bool EditMenuItem(IMenuItem item)
        {
            bool flag = false;
            if (this.menuCollection != null)
            {
                MenuEditForm menuEdit = new MenuEditForm(item, this._menuEditType, FilterValues, this.MutliSelected);
                if (menuEdit.ShowDialog(this) == DialogResult.OK)
                {
                    flag = true;
                }
                menuEdit.Dispose();
            }
            return flag;
        }

        /// <summary>
        /// Builds the preview strip from scratch and clears both trees, then fills them. The used
        /// tree is filled first, because RefleshUnUsedFunctionTree puts in the left tree only items
        /// missing from the used tree. The last step, RefleshFunction, applies the selected tab's
        /// filter.
        /// </summary>
        private void InitializeFunction()
        {
            this.Parent.Cursor = Cursors.WaitCursor;
            this.InitializeMenu();
            this.treeViewAllFunctions.Nodes.Clear();
            this.treeViewAllFunctions.BackColor = Color.FromArgb(63,94,125);
            this.treeViewUsedFunctions.Nodes.Clear();
            this.treeViewUsedFunctions.BackColor = Color.FromArgb(63, 94, 125);
            this.RefleshUsedFunctionsTree("");
            this.RefleshAllFunctionsTree();
            this.RefleshFunction();
            this.Parent.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Rebuilds everything with the Tag of the selected tab as the filter. Other code calls
        /// this after changing the collection or an item's flags.
        /// </summary>
        public void RefleshFunction()
        {
            string str = this.GetFilterString();
            this.RefleshFunction(str);
        }

        /// <summary>
        /// The used tree is rebuilt before the left tree for the same reason as in
        /// InitializeFunction. Both rebuilds clear the tree selections, so the modality panel is
        /// blanked and disabled because it no longer refers to a selected item.
        /// </summary>
        private void RefleshFunction(string filter)
        {
            this.Parent.Cursor = Cursors.WaitCursor;
            this.RefleshMenu(filter);
            this.RefleshUsedFunctionsTree(filter);
            this.RefleshAllFunctionsTree();
            this.modalityPanel.Text = "";
            this.modalityPanel.Enabled = false;
            this.Parent.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Walks the whole collection, including nested items. It runs only from Initialize, so an
        /// item inserted later has no key in the list and gets image index -1.
        /// </summary>
        private void InitializeImageList()
        {
            functionImageList = new ImageList();
            functionImageList.ImageSize = UISetting.DefaultSetting.ToolBarIconSize.Size;
            foreach (IMenuItem imenuitem in this.menuCollection)
            {
                this.InitializeImageList(imenuitem);
            }
            this.treeViewUsedFunctions.ImageList = functionImageList;
            this.treeViewAllFunctions.ImageList = functionImageList;
        }
        /// <summary>
        /// Items with no ImageFileName, or whose skin image comes back null, get no entry.
        /// </summary>
        private void InitializeImageList(IMenuItem imenuitem)
        {
            if (!string.IsNullOrEmpty(imenuitem.ImageFileName))
            {
                Image img = SkinManager.GetSkinImage(imenuitem.ImageFileName);
                if (img != null)
                {
                    functionImageList.Images.Add(imenuitem.Name, img);
                }
            }
            if (imenuitem.Items.Count > 0)
            {
                foreach (IMenuItem imenuitem2 in imenuitem.Items)
                {
                    this.InitializeImageList(imenuitem2);
                }
            }
        }
        /// <summary>
        /// With no FilterValues, the tab strip and modality panel stay hidden, and the designer's
        /// placeholder pages stay in place.
        /// </summary>
        private void InitializeTabPage()
        {
            if (string.IsNullOrEmpty(FilterValues))
            {
                this.tabControlFilters.Visible = false;
                this.modalityPanel.Visible = false;
                return;
            }
            // Replaces the placeholder pages. The first tab, "All", has an empty Tag, which means
            // no filter.
            this.tabControlFilters.TabPages.Clear();
            this.tabControlFilters.TabPages.Add(CreateTabPage("All", ""));
            if (string.IsNullOrEmpty(FilterValues))
                return;
            // Example with delimiter ';': FilterValues "CT;MR" and FilterDisplays "CT Scan" give
            // the tabs All, "CT Scan" (Tag "CT") and "MR" (Tag "MR").
            string[] filterArray = FilterValues.Split(UISetting.DefaultDelimiter.Delimiter);
            string[] displayArray = FilterDisplays.Split(UISetting.DefaultDelimiter.Delimiter);
            for (int i = 0; i < filterArray.Length; i++)
            {
                string strfilter = filterArray[i];
                string displaytext = "";
                if (displayArray.Length - 1 >= i)
                {
                    displaytext = displayArray[i];
                }
                if (string.IsNullOrEmpty(displaytext))
                {
                    displaytext = strfilter;
                }
                TabPage t = CreateTabPage(displaytext, strfilter);
                this.tabControlFilters.TabPages.Add(t);
            }
            this.tabControlFilters.SelectedIndexChanged += new EventHandler(tabControlFilters_SelectedIndexChanged);
        }

        private static TabPage CreateTabPage(string displayText, string tagString)
        {
            return new TabPage(displayText)
                       {
                           Tag = tagString
                       };
        }

        /// <summary>
        /// The modality panel is shown only on the All tab, where its value is empty. If the strip
        /// does not implement IStripInterface, the handler returns before anything is refreshed.
        /// </summary>
        void tabControlFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str = this.GetFilterString();
            IStripInterface stripInterface = this._toolStrip as IStripInterface;
            if (stripInterface == null)
            {
                return;
            }
            this.modalityPanel.Visible = string.IsNullOrEmpty(str);
            stripInterface.CheckContext(str);
            this.RefleshFunction();
        }

        /// <summary>
        /// Any menuEditType other than ToolsBar gets a menu strip. The strip is created only when
        /// none exists, so later calls reuse it.
        /// </summary>
        private void InitializeMenuUI()
        {
            if (this.menuEditType != MenuEditType.ToolsBar)
            {
                if (this._toolStrip == null)
                {
                    this._toolStrip = Menus.MenuStrip.CreateMenuStrip();
                }
            }
            else if (this._toolStrip == null)
            {
                this._toolStrip = ToolsStrip.CreateToolsStrip();
            }
            this._toolStrip.Dock = DockStyle.Top;
            panelMenu.Controls.Add(this._toolStrip);
        }

        /// <summary>
        /// Items are cleared first, so repeated calls rebuild the preview instead of adding to it.
        /// </summary>
        private void InitializeMenu()
        {
            this._toolStrip.Items.Clear();
            ToolBarConfigHelper.CreateMenuStrip(this._toolStrip, this.menuCollection);
        }

        /// <summary>
        /// Passes the filter to the preview strip. This does nothing if the strip does not
        /// implement IStripInterface.
        /// </summary>
        private void RefleshMenu(string filter)
        {
            IStripInterface stripInterface = this._toolStrip as IStripInterface;
            if (stripInterface == null)
            {
                return;
            }
            stripInterface.CheckContext(filter);
        }

        /// <summary>
        /// The rebuild clears the left tree's selection, so "&gt;&gt;" is disabled until a node is
        /// chosen again.
        /// </summary>
        private void RefleshAllFunctionsTree()
        {
            if (this.menuCollection == null)
            {
                return;
            }
            this.RefleshUnUsedFunctionTree(this.menuCollection, this.treeViewAllFunctions, this.treeViewUsedFunctions);
            this.buttonSelected.Enabled = false;
        }

        /// <summary>
        /// Lists only items with Visibled true. Clears the modality panel when it is shown, and
        /// disables "&lt;&lt;" because the selection is reset.
        /// </summary>
        private void RefleshUsedFunctionsTree(string filter)
        {
            if (this.menuCollection == null)
            {
                return;
            }
            this.RefleshUsedFunctionTree(this.menuCollection, filter, this.treeViewUsedFunctions, true);

            if (modalityPanel.Visible)
            {
                this.modalityPanel.Clear();
            }
            this.buttonDeleted.Enabled = false;
        }
        /// <summary>
        /// An item matches when it has no Filter or no filter is active. Otherwise the filter must
        /// equal one of its tags, ignoring case. Example: Filter "CT;MR" matches "mr" but not "US".
        /// </summary>
        private static bool CheckFilter(string filter, IMenuItem menuItem)
        {
            bool isin = false;
            if (string.IsNullOrEmpty(menuItem.Filter) || string.IsNullOrEmpty(filter))
            {
                return true;
            }
            foreach (string str in menuItem.Filter.Split(UISetting.DefaultDelimiter.Delimiter))
            {
                if (filter.ToUpper() == str.ToUpper())
                {
                    isin = true;
                    break;
                }
            }
            return isin;
        }
        /// <summary>
        /// Works on top-level items only, and skips those without a Name and separators. Node keys
        /// are item Names. An item whose Name is in the used tree has its left node removed. Any
        /// other item is inserted at position num if it is new, or updated in place if it already
        /// exists.
        /// </summary>
        private void RefleshUnUsedFunctionTree(MenusCollection menusCollection, TreeView unUsedTreeView, TreeView usedTreeView)
        {
            int num = 0;
            foreach (IMenuItem imenuitem in menusCollection)
            {
                if (!string.IsNullOrEmpty(imenuitem.Name))
                {
                    if (imenuitem.Type != MenuType.Separator)
                    {
                        if (usedTreeView.Nodes.Find(imenuitem.Name, false).Length == 0)
                        {
                            TreeNode[] nodeArray = unUsedTreeView.Nodes.Find(imenuitem.Name, false);
                            if (nodeArray.Length == 0)
                            {
                                // Child nodes are built only when a node is first created. Later
                                // passes through UpdateNode leave an existing node's children as
                                // they were.
                                unUsedTreeView.Nodes.Insert(num, imenuitem.Name, imenuitem.DisplayText, functionImageList.Images.IndexOfKey(imenuitem.Name), functionImageList.Images.IndexOfKey(imenuitem.Name));
                                this.CreateSubNode(imenuitem, unUsedTreeView.Nodes[num]);
                            }
                            else
                            {
                                foreach (TreeNode treeNode in nodeArray)
                                {
                                    this.UpdateNode(imenuitem, treeNode);
                                }
                            }
                            // num counts the items kept in this tree, so newly inserted nodes
                            // follow the collection's order.
                            num++;
                        }
                        else
                        {
                            foreach (TreeNode node in unUsedTreeView.Nodes.Find(imenuitem.Name, false))
                                node.Remove();
                        }
                    }
                }
            }
            unUsedTreeView.SelectedNode = null;
        }
        /// <summary>
        /// Keeps the nodes of items whose Visibled equals visibled, that are not separators, and
        /// that pass CheckFilter. A new node is inserted at the running position num, an existing
        /// one is updated in place, and the nodes of excluded items are removed.
        /// </summary>
        private void RefleshUsedFunctionTree(MenusCollection menusCollection, string filter, TreeView treeView, bool visibled)
        {
            int num = 0;
            foreach (IMenuItem imenuitem in menusCollection)
            {
                if ((imenuitem.Visibled == visibled) && (imenuitem.Type != MenuType.Separator) && CheckFilter(filter, imenuitem))
                {
                    // When the tree has no node at position num yet, the new node is added at the
                    // end, which is the last index.
                    if (treeView.Nodes.Count <= num)
                    {
                        treeView.Nodes.Insert(num, imenuitem.Name, imenuitem.DisplayText, functionImageList.Images.IndexOfKey(imenuitem.Name), functionImageList.Images.IndexOfKey(imenuitem.Name));
                        CreateSubNode(imenuitem, treeView.Nodes[treeView.Nodes.Count - 1]);
                    }
                    else
                    {
                        TreeNode[] nodeArray = treeView.Nodes.Find(imenuitem.Name, false);
                        if (nodeArray.Length == 0)
                        {
                            treeView.Nodes.Insert(num, imenuitem.Name, imenuitem.DisplayText, functionImageList.Images.IndexOfKey(imenuitem.Name), functionImageList.Images.IndexOfKey(imenuitem.Name));
                            this.CreateSubNode(imenuitem, treeView.Nodes[num]);
                        }
                        else
                        {
                            foreach (TreeNode treeNode in nodeArray)
                            {
                                this.UpdateNode(imenuitem, treeNode);
                            }
                        }
                    }
                    num++;
                }
                else
                {
                    foreach (TreeNode node in treeView.Nodes.Find(imenuitem.Name, false))
                        node.Remove();
                }
            }
            treeView.SelectedNode = null;
        }
        /// <summary>
        /// Builds child nodes recursively, skipping separators. Each node's Tag is set to its item,
        /// and every handler reads the item back from the Tag.
        /// </summary>
        private void CreateSubNode(IMenuItem imenuitem, TreeNode treeNode)
        {
            if (imenuitem.Items.Count > 0)
            {
                foreach (IMenuItem imenuitem2 in imenuitem.Items)
                {
                    if (imenuitem2.Type != MenuType.Separator)
                    {
                        treeNode.Nodes.Add(imenuitem2.Name, imenuitem2.DisplayText, functionImageList.Images.IndexOfKey(imenuitem2.Name), functionImageList.Images.IndexOfKey(imenuitem2.Name));
                        CreateSubNode(imenuitem2, treeNode.Nodes[treeNode.Nodes.Count - 1]);
                    }
                }
            }
            treeNode.Tag = imenuitem;
        }
        /// <summary>
        /// Refreshes the text, tooltip, image and Tag of an existing node. It leaves the node's
        /// children and its position as they are.
        /// </summary>
        private void UpdateNode(IMenuItem imenuitem, TreeNode treeNode)
        {

            treeNode.Text = imenuitem.DisplayText;
            treeNode.ToolTipText = imenuitem.TipText;
            treeNode.SelectedImageIndex = treeNode.ImageIndex = functionImageList.Images.IndexOfKey(imenuitem.Name);
            treeNode.Tag = imenuitem;
        }
        /// <summary>
        /// Handles "&gt;&gt;". It acts only when the selected left node has an IMenuItem Tag, then
        /// rebuilds so the item moves to the used tree.
        /// </summary>
        private void buttonSelected_Click(object sender, EventArgs e)
        {
            if (this.treeViewAllFunctions.SelectedNode == null)
            {
                return;
            }
            IMenuItem tag = this.treeViewAllFunctions.SelectedNode.Tag as IMenuItem;
            if (tag == null)
            {
                return;
            }
            this.SelectedMenuItem(tag);
            this.RefleshFunction();
        }
        /// <summary>
        /// On a filter tab, the tab's tag is added to the item's Filter. On the All tab the Filter
        /// is left as it is. In both cases the item becomes visible.
        /// </summary>
        private void SelectedMenuItem(IMenuItem menuItem)
        {
            string str = this.GetFilterString();
            if (!string.IsNullOrEmpty(str))
            {
                AddFilter(menuItem, str);
            }
            else
            {
                this.modalityPanel.Text = FilterValues;   
            }
            menuItem.Visibled = true;
        }
        /// <summary>
        /// Example: an empty Filter plus "ct" gives "CT". Then "CT" plus "mr" gives "CT;MR". A tag
        /// already present, in any case, is not added twice.
        /// </summary>
        private static void AddFilter(IMenuItem menuItem, string filter)
        {
            if (string.IsNullOrEmpty(menuItem.Filter))
            {
                menuItem.Filter += filter.ToUpper();
                return;
            }
            bool isin = false;
            foreach (string str in menuItem.Filter.Split(UISetting.DefaultDelimiter.Delimiter))
            {
                if (str.ToUpper() == filter.ToUpper())
                {
                    isin = true;
                }
            }
            if (!isin)
            {
                menuItem.Filter = menuItem.Filter + ";" + filter.ToUpper();
            }
        }

        /// <summary>
        /// Handles "&lt;&lt;", working on the item behind the selected node in the used tree.
        /// </summary>
        private void buttonDeleted_Click(object sender, EventArgs e)
        {
            if (treeViewUsedFunctions.SelectedNode == null)
            {
                return;
            }
            IMenuItem tag = this.treeViewUsedFunctions.SelectedNode.Tag as IMenuItem;
            if (tag == null)
            {
                return;
            }
            this.RemovedMenuItem(tag);
            this.RefleshFunction();
        }
        /// <summary>
        /// On a filter tab, only that tag is removed, and the item stays visible unless its Filter
        /// ends up empty. Example: "CT;MR" on tab CT becomes "MR", so the item leaves this tab's
        /// list but still shows under MR. On the All tab the item is hidden outright.
        /// </summary>
        private void RemovedMenuItem(IMenuItem menuItem)
        {
            string filter = this.GetFilterString();
            if (!string.IsNullOrEmpty(filter))
            {
                RemoveFilter(menuItem, filter);
            }
            if (string.IsNullOrEmpty(filter) || string.IsNullOrEmpty(menuItem.Filter))
            {
                menuItem.Visibled = false;
            }
        }

        /// <summary>
        /// Returns "" for the All tab and the tag for any other tab. It returns null when the
        /// selected tab has no string Tag, as with the designer's placeholder pages. Callers test
        /// the result with string.IsNullOrEmpty.
        /// </summary>
        private string GetFilterString()
        {
            string filter = "";
            TabPage selTab = this.tabControlFilters.SelectedTab;
            if (selTab == null)
            {
                return filter;
            }
            filter = selTab.Tag as string;
            return filter;
        }

        /// <summary>
        /// An empty Filter stands for every tag, so it is first expanded to FilterValues and then
        /// the tag is removed. Example: FilterValues "CT;MR;US" on tab MR gives "CT;US". Only the
        /// last matching entry is blanked, and the rest are joined again in upper case with ";".
        /// </summary>
        private void RemoveFilter(IMenuItem menuItem, string filter)
        {
            if (string.IsNullOrEmpty(menuItem.Filter))
            {
                menuItem.Filter = this.FilterValues;
            }
            int index = -1;
            string[] split = menuItem.Filter.Split(UISetting.DefaultDelimiter.Delimiter);
            for (int j = 0; j < split.Length; j++)
            {
                if (split[j].ToUpper() == filter.ToUpper())
                {
                    index = j;
                }
            }
            if (index >= 0)
            {
                split.SetValue("", index);
            }
            menuItem.Filter = "";
            for (int j = 0; j < split.Length; j++)
            {
                if (!string.IsNullOrEmpty(split[j]))
                {
                    if (!string.IsNullOrEmpty(menuItem.Filter))
                    {
                        menuItem.Filter += ";";
                    }
                    menuItem.Filter += split[j].ToUpper();
                }
            }
        }

        /// <summary>
        /// Writes the modality panel's selection into the Filter of the selected used item. This
        /// happens only while the panel is shown, which is on the All tab.
        /// </summary>
        private void modalityPanel_OnSelectedTextChange(string selectedText)
        {
            if (!this.modalityPanel.Visible)
            {
                return;
            }
            if (this.treeViewUsedFunctions.SelectedNode == null)
            {
                return;
            }
            IMenuItem tag = this.treeViewUsedFunctions.SelectedNode.Tag as IMenuItem;
            if (tag == null)
            {
                return;
            }
            // Choosing exactly the full FilterValues list, ignoring case, is stored as an empty
            // Filter, which CheckFilter treats as matching every tag.
            if (selectedText.ToUpper() == this.FilterValues.ToUpper())
            {
                tag.Filter = "";
                return;
            }
            tag.Filter = selectedText;
        }

        /// <summary>
        /// A click on empty space gives a null node, and that disables "&gt;&gt;".
        /// </summary>
        private void treeViewAllFunctions_MouseClick(object sender, MouseEventArgs e)
        {
            TreeNode selectedNode = this.treeViewAllFunctions.GetNodeAt(e.Location);
            this.RefleshOnAllFunctionNodeChanged(selectedNode);
        }
        /// <summary>
        /// Only top-level nodes can be moved across. Selecting on one side clears the other side
        /// and its button, so only one direction is ever active.
        /// </summary>
        private void RefleshOnAllFunctionNodeChanged(TreeNode node)
        {
            if (node == null)
            {
                this.buttonSelected.Enabled = false;
                return;
            }
            this.buttonSelected.Enabled = node.Parent == null;
            this.treeViewUsedFunctions.SelectedNode = null;
            this.buttonDeleted.Enabled = false;
            this.modalityPanel.Text = "";
            this.modalityPanel.Enabled = false;


        }

        /// <summary>
        /// Keys.Left, Up, Right and Down are consecutive values, so this range catches only the
        /// arrow keys, which move the selection without a click.
        /// </summary>
        private void treeViewAllFunctions_KeyUp(object sender, KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode;
            if (keyCode >= Keys.Left && keyCode <= Keys.Down)
            {
                TreeNode selectedNode = this.treeViewAllFunctions.SelectedNode;
                this.RefleshOnAllFunctionNodeChanged(selectedNode);
            }
        }
        /// <summary>
        /// SelectedNode is set explicitly because buttonDeleted_Click and the modality handler read
        /// it rather than the clicked point.
        /// </summary>
        private void treeViewUsedFunctions_MouseClick(object sender, MouseEventArgs e)
        {
            treeViewUsedFunctions.SelectedNode = treeViewUsedFunctions.GetNodeAt(e.Location);
            TreeNode selectedNode = this.treeViewUsedFunctions.GetNodeAt(e.Location);
            

            this.RefleshOnUsedFunctionNodeChanged(selectedNode);

        }
        /// <summary>
        /// Enables "&lt;&lt;" only for a top-level node. The panel shows the item's Filter, or the
        /// full FilterValues when the Filter is empty, because empty means every tag.
        /// </summary>
        private void RefleshOnUsedFunctionNodeChanged(TreeNode node)
        {
            if (node == null)
            {
                this.buttonDeleted.Enabled = false;
                this.modalityPanel.Text = "";
                return;
            }
            this.buttonDeleted.Enabled = node.Parent == null;
            this.treeViewAllFunctions.SelectedNode = null;
            this.buttonSelected.Enabled = false;
            this.modalityPanel.Enabled = true;
            IMenuItem tag = node.Tag as IMenuItem;
            if (tag == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(tag.Filter))
            {
                this.modalityPanel.Text = FilterValues;
                return;
            }
            this.modalityPanel.Text = tag.Filter;
        }
        private void treeViewUsedFunctions_KeyUp(object sender, KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode;
            if (keyCode >= Keys.Left && keyCode <= Keys.Down)
            {
                TreeNode selectedNode = this.treeViewUsedFunctions.SelectedNode;
                this.RefleshOnUsedFunctionNodeChanged(selectedNode);
            }
        }
        /// <summary>
        /// The context menu is not held in components, so it is unhooked and disposed here on its
        /// own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing && (this.editContextMenu != null))
            {
                this.editContextMenu.OnMenuEditEvent -= new MenuEditContextMenu.MenuEditEventHander(editContextMenu_OnMenuEditEvent);
                this.editContextMenu.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. tabPage1 and tabPage2 are placeholders that InitializeTabPage replaces
        /// when FilterValues is set, and OnLayout later resizes the panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlFilters = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panelMenu = new System.Windows.Forms.Panel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonDeleted = new System.Windows.Forms.Button();
            this.buttonSelected = new System.Windows.Forms.Button();
            this.panelUsedFunctions = new System.Windows.Forms.Panel();
            this.treeViewUsedFunctions = new System.Windows.Forms.TreeView();
            this.labelCurrentToolBar = new System.Windows.Forms.Label();
            this.modalityPanel = new DrariRia.UIElements.ComboBox.ModalityPanel();
            this.panelAllFunctions = new System.Windows.Forms.Panel();
            this.treeViewAllFunctions = new System.Windows.Forms.TreeView();
            this.labelAvailableToolBar = new System.Windows.Forms.Label();
            this.tabControlFilters.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelUsedFunctions.SuspendLayout();
            this.panelAllFunctions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlFilters
            // 
            this.tabControlFilters.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlFilters.Controls.Add(this.tabPage1);
            this.tabControlFilters.Controls.Add(this.tabPage2);
            this.tabControlFilters.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControlFilters.Location = new System.Drawing.Point(0, 0);
            this.tabControlFilters.Name = "tabControlFilters";
            this.tabControlFilters.SelectedIndex = 0;
            this.tabControlFilters.Size = new System.Drawing.Size(656, 30);
            this.tabControlFilters.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(648, 2);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(648, 2);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panelMenu
            // 
            this.panelMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMenu.Location = new System.Drawing.Point(0, 30);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(656, 61);
            this.panelMenu.TabIndex = 1;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelButtons);
            this.panelMain.Controls.Add(this.panelUsedFunctions);
            this.panelMain.Controls.Add(this.panelAllFunctions);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 91);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(656, 307);
            this.panelMain.TabIndex = 2;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonDeleted);
            this.panelButtons.Controls.Add(this.buttonSelected);
            this.panelButtons.Location = new System.Drawing.Point(290, 95);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(103, 131);
            this.panelButtons.TabIndex = 3;
            // 
            // buttonDeleted
            // 
            this.buttonDeleted.Location = new System.Drawing.Point(14, 80);
            this.buttonDeleted.Name = "buttonDeleted";
            this.buttonDeleted.Size = new System.Drawing.Size(75, 23);
            this.buttonDeleted.TabIndex = 2;
            this.buttonDeleted.Text = "<<";
            this.buttonDeleted.UseVisualStyleBackColor = true;
            this.buttonDeleted.Click += new System.EventHandler(this.buttonDeleted_Click);
            // 
            // buttonSelected
            // 
            this.buttonSelected.Location = new System.Drawing.Point(14, 27);
            this.buttonSelected.Name = "buttonSelected";
            this.buttonSelected.Size = new System.Drawing.Size(75, 23);
            this.buttonSelected.TabIndex = 2;
            this.buttonSelected.Text = ">>";
            this.buttonSelected.UseVisualStyleBackColor = true;
            this.buttonSelected.Click += new System.EventHandler(this.buttonSelected_Click);
            // 
            // panelUsedFunctions
            // 
            this.panelUsedFunctions.Controls.Add(this.treeViewUsedFunctions);
            this.panelUsedFunctions.Controls.Add(this.labelCurrentToolBar);
            this.panelUsedFunctions.Controls.Add(this.modalityPanel);
            this.panelUsedFunctions.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelUsedFunctions.Location = new System.Drawing.Point(422, 0);
            this.panelUsedFunctions.Name = "panelUsedFunctions";
            this.panelUsedFunctions.Padding = new System.Windows.Forms.Padding(5);
            this.panelUsedFunctions.Size = new System.Drawing.Size(234, 307);
            this.panelUsedFunctions.TabIndex = 1;
            // 
            // treeViewUsedFunctions
            // 
            this.treeViewUsedFunctions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewUsedFunctions.HideSelection = false;
            this.treeViewUsedFunctions.Location = new System.Drawing.Point(5, 17);
            this.treeViewUsedFunctions.Name = "treeViewUsedFunctions";
            this.treeViewUsedFunctions.Size = new System.Drawing.Size(224, 192);
            this.treeViewUsedFunctions.TabIndex = 0;
            this.treeViewUsedFunctions.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewUsedFunctions_MouseClick);
            this.treeViewUsedFunctions.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeViewUsedFunctions_KeyUp);
            // 
            // labelCurrentToolBar
            // 
            this.labelCurrentToolBar.AutoSize = true;
            this.labelCurrentToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCurrentToolBar.Location = new System.Drawing.Point(5, 5);
            this.labelCurrentToolBar.Name = "labelCurrentToolBar";
            this.labelCurrentToolBar.Size = new System.Drawing.Size(95, 12);
            this.labelCurrentToolBar.TabIndex = 2;
            this.labelCurrentToolBar.Text = "Current ToolBar";
            // 
            // modalityPanel
            // 
            this.modalityPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.modalityPanel.Location = new System.Drawing.Point(5, 209);
            this.modalityPanel.ModalityString = "DX;CR;RF;XA;MG;CT;MR;US;PT;NM;OT";
            this.modalityPanel.Name = "modalityPanel";
            this.modalityPanel.RadioControl = false;
            this.modalityPanel.Size = new System.Drawing.Size(224, 93);
            this.modalityPanel.splitString = ";";
            this.modalityPanel.TabIndex = 1;
            this.modalityPanel.OnSelectedTextChange += new DrariRia.UIElements.ComboBox.ModalityPanel.OnSelectedTextChangeEvent(this.modalityPanel_OnSelectedTextChange);
            // 
            // panelAllFunctions
            // 
            this.panelAllFunctions.Controls.Add(this.treeViewAllFunctions);
            this.panelAllFunctions.Controls.Add(this.labelAvailableToolBar);
            this.panelAllFunctions.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAllFunctions.Location = new System.Drawing.Point(0, 0);
            this.panelAllFunctions.Name = "panelAllFunctions";
            this.panelAllFunctions.Padding = new System.Windows.Forms.Padding(5);
            this.panelAllFunctions.Size = new System.Drawing.Size(284, 307);
            this.panelAllFunctions.TabIndex = 0;
            // 
            // treeViewAllFunctions
            // 
            this.treeViewAllFunctions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewAllFunctions.HideSelection = false;
            this.treeViewAllFunctions.Location = new System.Drawing.Point(5, 17);
            this.treeViewAllFunctions.Name = "treeViewAllFunctions";
            this.treeViewAllFunctions.Size = new System.Drawing.Size(274, 285);
            this.treeViewAllFunctions.TabIndex = 0;
            this.treeViewAllFunctions.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewAllFunctions_MouseClick);
            this.treeViewAllFunctions.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeViewAllFunctions_KeyUp);
            // 
            // labelAvailableToolBar
            // 
            this.labelAvailableToolBar.AutoSize = true;
            this.labelAvailableToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAvailableToolBar.Location = new System.Drawing.Point(5, 5);
            this.labelAvailableToolBar.Name = "labelAvailableToolBar";
            this.labelAvailableToolBar.Size = new System.Drawing.Size(107, 12);
            this.labelAvailableToolBar.TabIndex = 1;
            this.labelAvailableToolBar.Text = "Available ToolBar";
            // 
            // MenuEdit2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelMenu);
            this.Controls.Add(this.tabControlFilters);
            this.Name = "MenuEdit2";
            this.Size = new System.Drawing.Size(656, 398);
            this.tabControlFilters.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelUsedFunctions.ResumeLayout(false);
            this.panelUsedFunctions.PerformLayout();
            this.panelAllFunctions.ResumeLayout(false);
            this.panelAllFunctions.PerformLayout();
            this.ResumeLayout(false);

        }

        private IContainer components;

        private System.Windows.Forms.TabControl tabControlFilters;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panelMenu;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelAllFunctions;
        private System.Windows.Forms.Button buttonDeleted;
        private System.Windows.Forms.Button buttonSelected;
        private System.Windows.Forms.Panel panelUsedFunctions;
        private System.Windows.Forms.Panel panelButtons;
        /// <summary>
        /// Left tree, listing named top-level items that are not in the used tree. Node keys are
        /// item Names.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewAllFunctions;
        /// <summary>
        /// Right tree, listing visible items that pass the filter. Node keys are item Names and
        /// Tags are the IMenuItem objects.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewUsedFunctions;

        /// <summary>
        /// Edits a used item's Filter. It is shown only when filter tabs exist and the All tab is
        /// selected.
        /// </summary>
        private ModalityPanel modalityPanel;

        private System.Windows.Forms.Label labelCurrentToolBar;
        private System.Windows.Forms.Label labelAvailableToolBar;
    }
}
