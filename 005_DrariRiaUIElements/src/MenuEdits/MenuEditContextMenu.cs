/*
 * Shows a context menu built from either the menu-edit or the toolbar-edit collection in the
 * application config, and raises OnMenuEditEvent when a leaf item is clicked. The constructor
 * loads the config, builds the items through ToolBarConfigHelper, and then wires click handlers
 * recursively through the nested drop-downs. Before each opening, items are enabled or disabled by
 * matching their Filter against the type of CurrentOptionMenuItem, which callers set beforehand
 * and which is cleared on close. While open, the menu turns AutoClose off and closes itself on a
 * leaf click, or when a one-second timer fires after the pointer has left and not come back.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using DrariRia.Common.Config.Menus;
using DrariRia.Functions.Config;
using DrariRia.UIElements.ToolStripConfig;

#endregion

namespace DrariRia.UIElements.MenuEdits
{
    public class MenuEditContextMenu : ContextMenuStrip
    {
        /// <summary>
        /// Subscribers receive the IMenuItem from the clicked item's Tag, and only after the menu
        /// has already been hidden.
        /// </summary>
        internal delegate void MenuEditEventHander(IMenuItem menuItem);
        internal event MenuEditEventHander OnMenuEditEvent;
        private readonly MenusCollection menuSolution;
        /// <summary>
        /// True once the pointer has left the menu or one of its drop-downs. It is reset to false
        /// by mouse movement over the menu or by entering a drop-down. The close timer reads it to
        /// decide whether to hide.
        /// </summary>
        private bool noActived;
        public MenuEditContextMenu(MenuEditType menuEditType)
        {
            // The config must be loaded before Config is read on the next lines. Any value other
            // than MenuEdit selects the toolbar collection.
            AppConfigMgt.Load();
            if (menuEditType == MenuEditType.MenuEdit)
                menuSolution = AppConfigMgt.Config.MenuEditCollection;
            else
                menuSolution = AppConfigMgt.Config.ToolbarEditCollection;
            // Items must exist before the click handlers can be attached, so CreateMenuStrip runs
            // first.
            InitializeCreateMenu();
        }

        protected void InitializeCreateMenu()
        {
            CreateMenuStrip();
            InitializeToolStripItemCollection(Items);
        }


        private void InitializeToolStripItemCollection(ToolStripItemCollection tsItemCollection)
        {
            // An empty collection ends the recursion for items without children.
            if (tsItemCollection.Count == 0) return;
            foreach (ToolStripItem tsItem in tsItemCollection)
            {
                var imenu = tsItem.Tag as IMenuItem;
                // Items whose Tag is not an IMenuItem, such as separators the helper may add, get
                // no handler and are not descended into.
                if (imenu == null) continue;
                switch (imenu.Type)
                {
                    case MenuType.Menu:
                        {
                            var _menuitem = tsItem as ToolStripMenuItem;
                            if (_menuitem != null)
                            {
                                InitializeControl(_menuitem);
                                // The recursion goes depth-first, so every nested level gets
                                // handlers before the mouse hooks below are added.
                                InitializeToolStripItemCollection(_menuitem.DropDownItems);
                                if (_menuitem.DropDownItems != null)
                                {
                                    // Leaving a submenu starts the same close countdown as leaving
                                    // the menu itself, and entering it cancels the pending close.
                                    // This keeps the menu open while the pointer moves into nested
                                    // levels.
                                    _menuitem.DropDown.MouseLeave += DropDown_MouseLeave;
                                    _menuitem.DropDown.MouseEnter += DropDown_MouseEnter;

                                }
                            }
                            if (imenu.Checked)
                                ToolBarConfigHelper.SetToolStripItemCheckStatus(_menuitem, true);
                            break;
                        }
                    case MenuType.Dropdown:
                        {
                            var _dropdownbtn = tsItem as ToolStripDropDownButton;
                            if (_dropdownbtn == null) break;
                            InitializeControl(_dropdownbtn);
                            InitializeToolStripItemCollection(_dropdownbtn.DropDownItems);
                            break;
                        }
                    case MenuType.Split:
                        {
                            var _splitbtn = tsItem as ToolStripSplitButton;
                            if (_splitbtn == null) break;
                            InitializeControl(_splitbtn);
                            InitializeToolStripItemCollection(_splitbtn.DropDownItems);
                            break;
                        }
                    case MenuType.Button:
                        {
                            var _btn = tsItem as ToolStripButton;
                            if (_btn != null)
                            {
                                InitializeControl(_btn);
                            }
                            break;
                        }
                    default:
                        {
                            // Tagged items of any other type still get a click handler, but are
                            // not descended into.
                            InitializeControl(tsItem);
                            break;
                        }
                }
            }
        }

        void DropDown_MouseEnter(object sender, EventArgs e)
        {
            noActived = false;
        }

        void DropDown_MouseLeave(object sender, EventArgs e)
        {
            noActived = true;
            closeTimer.Start();
        }

        private void InitializeControl(ToolStripItem menuitem)
        {
            if (menuitem == null) return;
            if (menuitem.Tag == null) return;

            // Removing before adding keeps exactly one subscription, even if the same item is
            // initialised more than once.
            menuitem.Click -= menuitem_Click;
            menuitem.Click += menuitem_Click;

        }

        void menuitem_Click(object sender, EventArgs e)
        {
            var _controlButton = sender as ToolStripItem;
            if (_controlButton == null) return;
            var contentInfo = _controlButton.Tag as IMenuItem;
            if (contentInfo == null) return;
            // Items that have children only open their drop-down. Only a leaf closes the menu and
            // raises the event.
            if (contentInfo.Items.Count == 0)
            {
                // AutoClose, which OnOpening turned off, is restored before hiding.
                AutoClose = true;
                Hide();
                if (OnMenuEditEvent != null)
                    OnMenuEditEvent(contentInfo);
            }
        }

        private void CreateMenuStrip()
        {
            ToolBarConfigHelper.CreateMenuStrip(this, menuSolution);
        }

        private Timer _closeTimer;
        /// <summary>
        /// Created lazily on first use, with a one-second interval. The Tick handler is attached
        /// only once, at creation.
        /// </summary>
        private Timer closeTimer
        {
            get
            {
                if (_closeTimer == null)
                {
                    _closeTimer = new Timer
                        {
                            Interval = 1000
                        };
                    _closeTimer.Tick += _closeTimer_Tick;

                }
                return _closeTimer;
            }
        }

        void _closeTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each countdown fire once. A new countdown needs another
            // mouse-leave.
            closeTimer.Stop();
            // If the pointer came back within the second, noActived has been reset and the menu
            // stays open.
            if (noActived)
            {
                AutoClose = true;
                Hide();
            }
        }
        private IMenuItem _currentOptionMenuItem;
        /// <summary>
        /// Callers set this before showing the menu so that OnOpening can filter the items.
        /// OnClosed clears it. If it is null when opening, enabled states are left as they were
        /// from the previous opening.
        /// </summary>
        internal IMenuItem CurrentOptionMenuItem
        {
            get
            {
                return _currentOptionMenuItem;
            }
            set
            {
                _currentOptionMenuItem = value;
            }
        }

        private void SetMenuItemStatus()
        {

            if (_currentOptionMenuItem == null) return;
            // The filter is the enum name of the current item's type. For example, a current item
            // of type Button gives the filter "Button".
            SetMenuItemStatus(Items, _currentOptionMenuItem.Type.ToString());

        }

        private void SetMenuItemStatus(ToolStripItemCollection tsItemCollection, string filter)
        {

            // Each tagged item is enabled or disabled by its own Filter, and then its children are
            // processed the same way. An item whose cast fails is skipped, along with its
            // children, because continue moves on to the next loop item.
            if (_currentOptionMenuItem == null) return;
            foreach (ToolStripItem tsItem in tsItemCollection)
            {
                var imenu = tsItem.Tag as IMenuItem;
                if (imenu == null) continue;
                switch (imenu.Type)
                {
                    case MenuType.Menu:
                        {
                            var _menuitem = tsItem as ToolStripMenuItem;
                            if (_menuitem == null) continue;
                            SetMenuItemStatus(_menuitem, filter);
                            SetMenuItemStatus(_menuitem.DropDownItems, filter);
                            break;
                        }
                    case MenuType.Dropdown:
                        {
                            var _dropdownbtn = tsItem as ToolStripDropDownButton;
                            if (_dropdownbtn == null) continue;
                            SetMenuItemStatus(_dropdownbtn, filter);
                            SetMenuItemStatus(_dropdownbtn.DropDownItems, filter);
                            break;
                        }
                    case MenuType.Split:
                        {
                            var _splitbtn = tsItem as ToolStripSplitButton;
                            if (_splitbtn == null) continue;
                            SetMenuItemStatus(_splitbtn, filter);
                            SetMenuItemStatus(_splitbtn.DropDownItems, filter);
                            break;
                        }
                    case MenuType.Button:
                        {
                            var _btn = tsItem as ToolStripButton;
                            if (_btn != null)
                            {
                                SetMenuItemStatus(_btn, filter);
                            }
                            break;
                        }
                    default:
                        {
                            SetMenuItemStatus(tsItem, filter);
                            break;
                        }
                }
            }

        }

        /// <summary>
        /// Enables the item only if one part of its Filter, split on the configured delimiter,
        /// matches the filter ignoring case. For example, with the filter "Button", parts "Menu"
        /// and "button" enable the item. An empty Filter, or no matching part, disables it.
        /// </summary>
        private void SetMenuItemStatus(ToolStripItem tsItem, string filter)
        {
            var currentItem = tsItem.Tag as IMenuItem;
            if (currentItem == null)
            {
                SetMenuItemStatus(tsItem, false);
                return;
            }
            if (!string.IsNullOrEmpty(currentItem.Filter))
            {
                string[] filters = currentItem.Filter.Split(UISetting.DefaultDelimiter.Delimiter);
                foreach (var s in filters)
                {
                    // Both sides are upper-cased, so the match ignores case.
                    if (s.ToUpper() == filter.ToUpper())
                    {
                        SetMenuItemStatus(tsItem, true);
                        return;
                    }
                }
            }
            SetMenuItemStatus(tsItem, false);

        }

        private void SetMenuItemStatus(ToolStripItem tsItem, bool enable)
        {
            tsItem.Enabled = enable;
        }
        protected override void OnOpening(CancelEventArgs e)
        {
            // Enabled states are set before base.OnOpening raises the Opening event, so handlers
            // and the shown menu see the filtered items.
            SetMenuItemStatus();
            base.OnOpening(e);
            // With AutoClose off, outside clicks do not close the menu. Closing is left to a leaf
            // click, the close timer, or an explicit close.
            AutoClose = false;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Starts the one-second countdown. Movement over the menu before it fires sets
            // noActived back to false and keeps the menu open.
            noActived = true;
            closeTimer.Start();
        }

        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            // The selected item's drop-down had AutoClose turned off in OnMouseMove, so it is
            // hidden here explicitly. Otherwise it could stay on screen after the menu closes.
            if (selectToolStripItem != null && selectToolStripItem is ToolStripMenuItem)
            {
                var tmenuitem = selectToolStripItem as ToolStripMenuItem;
                if (tmenuitem != null && tmenuitem.DropDownItems != null)
                {
                    tmenuitem.DropDown.AutoClose = true;
                    tmenuitem.DropDown.Hide();
                }
            }
            // Clearing the item means a later opening without a new CurrentOptionMenuItem leaves
            // the enabled states untouched.
            _currentOptionMenuItem = null;
            base.OnClosed(e);
        }

        /// <summary>
        /// The top-level item last seen as selected, so that its drop-down can be closed when the
        /// selection moves to another item.
        /// </summary>
        private ToolStripItem selectToolStripItem;
        protected override void OnMouseMove(MouseEventArgs mea)
        {
            noActived = false;
            base.OnMouseMove(mea);

            // Only top-level Items are scanned. Selection inside nested drop-downs does not change
            // selectToolStripItem.
            foreach (ToolStripItem tsitem in Items)
            {
                if (tsitem.Selected)
                {
                    if (selectToolStripItem != tsitem)
                    {
                        // Moving to a different item closes the previous item's submenu, because
                        // it cannot close on its own while its AutoClose is off.
                        if (selectToolStripItem != null && selectToolStripItem is ToolStripMenuItem)
                        {
                            var tmenuitem = selectToolStripItem as ToolStripMenuItem;
                            if (tmenuitem != null && tmenuitem.DropDownItems != null)
                            {
                                tmenuitem.DropDown.AutoClose = true;
                                tmenuitem.DropDown.Hide();
                            }
                        }
                        selectToolStripItem = tsitem;
                        if (selectToolStripItem != null && selectToolStripItem is ToolStripMenuItem)
                        {
                            var tmenuitem = selectToolStripItem as ToolStripMenuItem;
                            if (tmenuitem != null && tmenuitem.DropDownItems != null)
                                tmenuitem.DropDown.AutoClose = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The close timer is disposed with the menu, so it cannot fire on a disposed menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _closeTimer != null)
                _closeTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
