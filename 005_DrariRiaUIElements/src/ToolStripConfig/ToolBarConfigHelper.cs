/*
 * Builds Windows Forms tool strip items from menu configuration entries (IMenuItem) and finds them
 * again by name. Each CreateMenuStrip overload walks a MenusCollection and calls CreateItem.
 * CreateItem calls CreateToolStripItem, which picks a factory by the entry's Type, then applies
 * overflow and visibility and reloads images. The factories for drop-down, split and menu items
 * recurse through CreateDropDownItems, so a whole configured tree is built depth-first. Every
 * factory that takes an IMenuItem stores it in the item's Tag, and the later passes read that Tag:
 * image refitting, GetToolStripItem lookup and SetToolStripItemCheckStatus. Entries refused by
 * LicenseManager come back as null and are left out at every level.
 */
using System;
using DrariRia.UIElements.ToolsBar;
using XMLConfigLibrary;
using DrariRia.Common.Config;
using System.Windows.Forms;
using System.Drawing;
using DrariRia.Common.Config.Menus;
using DrariRia.UIElements.Skin;
using DrariRia.UIElements.Common;
using DrariRia.UIElements.License;
using DrariRia.UIElements.Menus;
using DrariRia.UIElements;

namespace DrariRia.UIElements.ToolStripConfig
{
    /// <summary>
    /// 工具条配置助手
    /// </summary>
    public class ToolBarConfigHelper
    {
        /// <summary>
        /// 假设对象非空
        /// </summary>
        public static void Assert(Object o)
        {
            // Throws NullReferenceException rather than ArgumentNullException, so a caller that
            // catches by type must catch this one.
            if (o==null)
            {
                throw new NullReferenceException("NullReferenceException!");
            }
        }
        /// <summary>
        /// 配置菜单
        /// </summary>
        public static void CreateMenuStrip(ToolsStrip toolsStrip,MenusCollection menuCollection)
        {
            // A null result means the license check refused the entry, so the strip ends up
            // holding only permitted items, in collection order.
            foreach (IMenuItem item in menuCollection)
            {
                ToolStripItem toolItem = ToolBarConfigHelper.CreateItem(item, toolsStrip.ImageScalingSize);
                if (toolItem != null)
                {
                    toolsStrip.Items.Add(toolItem);
                }
            }

            // Applied after the items are added. Only this overload and the MenuStrip one set the
            // flag; the ContextMenuStrip and ToolStrip overloads leave it untouched.
            toolsStrip.ShowedContextMenu = DrariRia.UIElements.UISetting.DefaultSetting.ShowMenuContextMenu;
        }
        /// <summary>
        /// 配置菜单
        /// </summary>
        public static void CreateMenuStrip(DrariRia.UIElements.Menus.MenuStrip menuStrip, MenusCollection menuCollection)
        {
            foreach (IMenuItem item in menuCollection)
            {
                ToolStripItem toolItem = ToolBarConfigHelper.CreateItem(item, menuStrip.ImageScalingSize);
                if (toolItem != null)
                {
                    menuStrip.Items.Add(toolItem);
                }
            }

            menuStrip.ShowedContextMenu = DrariRia.UIElements.UISetting.DefaultSetting.ShowMenuContextMenu;
        }
        /// <summary>
        /// 配置菜单
        /// </summary>
        public static void CreateMenuStrip(ContextMenuStrip menuStrip, MenusCollection menuCollection)
        {
            // Same build loop as above, but this overload does not set any context-menu flag.
            foreach (IMenuItem item in menuCollection)
            {
                ToolStripItem toolItem = ToolBarConfigHelper.CreateItem(item, menuStrip.ImageScalingSize);
                if (toolItem != null)
                {
                    menuStrip.Items.Add(toolItem);
                }
            }
        }
        /// <summary>
        /// 配置菜单
        /// </summary>
        public static void CreateMenuStrip(ToolStrip toolStrip, MenusCollection menuCollection)
        {
            // Plain ToolStrip variant; like the ContextMenuStrip overload, it only adds items.
            foreach (IMenuItem item in menuCollection)
            {
                ToolStripItem toolItem = ToolBarConfigHelper.CreateItem(item, toolStrip.ImageScalingSize);
                if (toolItem != null)
                {
                    toolStrip.Items.Add(toolItem);
                }
            }
        }
        /// <summary>
        /// 创建菜单项
        /// </summary>
        private static ToolStripItem CreateItem(IMenuItem imenuitem)
        {
            // Null comes back only when the license check refuses the entry, and callers must skip
            // it.
            ToolStripItem toolItem = ToolBarConfigHelper.CreateToolStripItem(imenuitem);
            if (toolItem == null)
            {
                return null;
            }

            // A true config Overflow pins the item on the strip and keeps it out of the overflow
            // menu. False leaves whatever the factory set, so drop-down and split buttons stay
            // Never either way.
            if (imenuitem.Overflow)
            {
                toolItem.Overflow = ToolStripItemOverflow.Never;
            }
            // For a track bar, the factory only set Visible on the inner TrackBar, so this is the
            // step that hides the host item itself.
            if (!imenuitem.Visibled)
            {
                toolItem.Visible = false;
            }

            return toolItem;
        }

        /// <summary>
        /// Public entry used by the CreateMenuStrip overloads; returns null for refused entries.
        /// </summary>
        public static ToolStripItem CreateItem(IMenuItem imenuitem, Size imageSize)
        {
            ToolStripItem toolItem = CreateItem(imenuitem);
            // When toolItem is null, the Tag access inside throws and the catch there swallows it,
            // so null passes through and is returned unchanged.
            FitMenuItemImageSize(toolItem, imageSize);
            return toolItem;
        }

        /// <summary>
        /// Walks an item and, for the three container kinds, its drop-down children, reloading each
        /// image from the skin by the configured file name.
        /// </summary>
        private static void FitMenuItemImageSize(ToolStripItem toolStripItem, Size imageSize)
        {
            // Every exception is swallowed. Each recursive call has its own try, so an error on
            // one child stays inside that child's call and its siblings are still processed.
            try
            {
                IMenuItem tag = toolStripItem.Tag as IMenuItem;
                if (tag != null)
                {
                    // Reloads only when the name has a dot after its first character. For example,
                    // "open.png" has LastIndexOf 4 and reloads, while "open" (-1) and ".png" (0)
                    // keep the creation image. A reload replaces whatever image the factory set,
                    // including the greyed image built for hidden entries.
                    if (!String.IsNullOrEmpty(tag.ImageFileName) && tag.ImageFileName.LastIndexOf('.') > 0)
                    {
                        toolStripItem.Image = SkinManager.GetSkinImage(tag.ImageFileName);
                    }
                    // Recursion is chosen by the configured Type, and the runtime class is then
                    // checked with as. A mismatch, such as a KeyMenuItem entry on a non-menu item,
                    // skips its children.
                    switch (tag.Type)
                    {
                        case MenuType.KeySeparateBtnCombox:
                            ToolStripSplitButton obj = toolStripItem as ToolStripSplitButton;
                            if (obj != null)
                            {
                                foreach (ToolStripItem item in obj.DropDownItems)
                                {
                                    FitMenuItemImageSize(item, imageSize);
                                }
                            }
                            break;
                        case MenuType.KeyMenuItem:

                            ToolStripMenuItem menuitem = toolStripItem as ToolStripMenuItem;
                            if (menuitem != null)
                            {
                                foreach (ToolStripItem item in menuitem.DropDownItems)
                                {
                                    FitMenuItemImageSize(item, imageSize);
                                }
                            }
                            break;
                        case MenuType.KeyDropDownButton:
                            ToolStripDropDownButton btnDroupItem = toolStripItem as ToolStripDropDownButton;
                            if (btnDroupItem != null)
                            {
                                foreach (ToolStripItem item in btnDroupItem.DropDownItems)
                                {
                                    FitMenuItemImageSize(item, imageSize);
                                }
                            }
                            break;

                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 取得工具项
        /// </summary>
        public static ToolStripItem GetToolStripItem(ToolsStrip toolsStrip, string name)
        {
            // Only top-level items tagged with an IMenuItem are searched, depth-first. If several
            // items share a name, the first in strip order wins.
            foreach (ToolStripItem item in toolsStrip.Items)
            {
                if (item.Tag is IMenuItem)
                {
                    ToolStripItem findItem = GetToolStripItem(item, name);
                    if (findItem != null)
                    {
                        return findItem;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 取得工具项
        /// </summary>
        public static ToolStripItem GetToolStripItem(DrariRia.UIElements.Menus.MenuStrip menuStrip, string name)
        {
            foreach (ToolStripItem item in menuStrip.Items)
            {
                if (item.Tag is IMenuItem)
                {
                    ToolStripItem findItem = GetToolStripItem(item, name);
                    if (findItem != null)
                    {
                        return findItem;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 取得工具项
        /// </summary>
        public static ToolStripItem GetToolStripItem(ContextMenuStrip menuStrip, string name)
        {
            foreach (ToolStripItem item in menuStrip.Items)
            {
                if (item.Tag is IMenuItem)
                {
                    ToolStripItem findItem = GetToolStripItem(item, name);
                    if (findItem != null)
                    {
                        return findItem;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 取得工具项
        /// </summary>
        public static ToolStripItem GetToolStripItem(ToolStripItem menuitem, string name)
        {

            // Checks the item itself before its children (pre-order), so a parent that has the
            // same name as a descendant is returned first.
            if (CheckToolStripItem(menuitem, name))
            {
                return menuitem;
            }
            IMenuItem item = menuitem.Tag as IMenuItem;
            if (item == null)
            {
                return null;
            }
            // Descent follows the Type in the Tag, not the runtime class. An entry whose Type is a
            // button is never searched below, even if the control has children.
            switch (item.Type)
            {
                case MenuType.KeySeparator:
                    //分离
                    return null;
                case MenuType.KeyMenuItem:
                    //菜单
                    ToolStripMenuItem menu = menuitem as ToolStripMenuItem;
                    if (menu == null)
                    {
                        return null;
                    }
                    foreach (ToolStripItem citem in menu.DropDownItems)
                    {
                        if (citem != null)
                        {
                            ToolStripItem citem2 = GetToolStripItem(citem, name);
                            if (citem2 != null)
                            {
                                return citem2;
                            }
                        }
                    }
                    break;
                case MenuType.KeyDropDownButton:
                    ToolStripDropDownButton btnMenu = menuitem as ToolStripDropDownButton;
                    if (btnMenu == null)
                    {
                        return null;
                    }
                    foreach (ToolStripItem citem in btnMenu.DropDownItems)
                    {
                        if (citem != null)
                        {
                            ToolStripItem citem2 = GetToolStripItem(citem, name);
                            if (citem2 != null)
                            {
                                return citem2;
                            }
                        }
                    }
                    break;
                case MenuType.KeySeparateBtnCombox://分离按钮
                    ToolStripSplitButton txtMenu = menuitem as ToolStripSplitButton;
                    if (txtMenu == null)
                    {
                        return null;
                    }
                    foreach (ToolStripItem citem in txtMenu.DropDownItems)
                    {
                        if (citem != null)
                        {
                            ToolStripItem citem2 = GetToolStripItem(citem, name);
                            if (citem2 != null)
                            {
                                return citem2;
                            }
                        }
                    }
                    break;
                // Buttons, labels, combo boxes and track bars have no children here, so a miss on
                // the item itself ends the search.
                default:
                    break;
            }
            return null;
        }
        /// <summary>
        /// 检查名字是否为需标记的顶
        /// </summary>
        public static bool CheckToolStripItem(ToolStripItem menuitem, string name)
        {
            // Items without a Tag can never match, so items built by the string-only
            // CreateToolStripMenuItem overload are invisible to lookup.
            if (menuitem == null || menuitem.Tag == null)
            {
                return false;
            }
            // An empty name never matches anything. A null name passes this check and matches an
            // entry whose Name is also null.
            if (name == "")
            {
                return false;
            }
            IMenuItem item = menuitem.Tag as IMenuItem;
            if (item != null && item.Name == name)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 创建特定类型的工具条项
        /// </summary>
        public static ToolStripItem CreateToolStripItem(IMenuItem item)
        {
            // The license is checked by OptionName before anything is built. CreateDropDownItems
            // also goes through here, so a refused child is dropped as well as a refused top-level
            // entry.
            if (!LicenseManager.CheckMenuOptionName(item.OptionName))
            {
                //不允许使用的项
                return null;
            }
            switch (item.Type)
            {
                case MenuType.KeyButton:
                    return ToolBarConfigHelper.CreateToolStripButton(item);
                case MenuType.KeyDropDownButton:
                    return ToolBarConfigHelper.CreateToolStripDropDownButton(item);
                case MenuType.KeySeparator:
                    return ToolBarConfigHelper.CreateToolStripSeparator(item);
                case MenuType.KeyMenuItem:
                    return ToolBarConfigHelper.CreateToolStripMenuItem(item);
                case MenuType.KeySeparateLabel:
                    return ToolBarConfigHelper.CreateToolStripLabel(item);
                case MenuType.KeySeparateBtnCombox://分离按钮
                    return ToolBarConfigHelper.CreateToolStripSplitButton(item);
                case MenuType.KeyBoxCombox://组合框
                    return ToolBarConfigHelper.CreateToolStripComboBox(item);
                case MenuType.KeyTrackBar://跟踪杆
                    return ToolBarConfigHelper.CreateToolStripTrackBar(item);
            }
            // Any Type not handled above falls back to a plain button.
            return ToolBarConfigHelper.CreateToolStripButton(item);
        }
        /// <summary>
        /// 创建跟踪杆
        /// </summary>
        private static ToolStripItem CreateToolStripTrackBar(IMenuItem item)
        {
            // The track bar has range 1 to 20, starts at 10 and shows ticks on both sides. Name
            // and Tag are set on both the inner TrackBar and the host, so code holding either one
            // can reach the config entry. The host's Visible is applied later in CreateItem.
            return new ToolStripControlHost(new System.Windows.Forms.TrackBar() { Minimum = 1, Maximum = 20, Name = item.Name, Size = new Size(164, 45), AutoSize = true, Visible = item.Visibled, Tag = item, TickStyle = TickStyle.Both, Value = 10 }) { Name = item.Name, ToolTipText = item.TipText, Tag = item };
        }
        /// <summary>
        /// 创建下拉框
        /// </summary>
        private static ToolStripItem CreateToolStripComboBox(IMenuItem item)
        {
            // DropDownList lets the user only pick from the list, not type. The box starts empty,
            // and the subclass widens its list when its font changes.
            return new ToolStripComboBoxEx() { Name = item.Name, ToolTipText = item.TipText, AutoSize = true, Visible = item.Visibled, Tag = item, DropDownStyle = ComboBoxStyle.DropDownList };
        }
        /// <summary>
        /// 创建特定类型的工具条项
        /// </summary>
        public static ToolStripLabel CreateToolStripLabel(IMenuItem item)
        {
            //数据配置中读出参数
            return new ToolStripLabel { Name = item.Name, Tag = item, Text = item.DisplayText, ToolTipText = item.TipText, AutoSize = true, Visible = item.Visibled };
        }
        /// <summary>
        /// 创建特定类型的工具条项
        /// </summary>
        public static ToolStripMenuItem CreateToolStripMenuItem(string name)
        {
            // Sets no Tag, so image refitting, name lookup and check-state updates, which all read
            // Tag, skip items made this way.
            return new ToolStripMenuItem(name) { Name = name, ToolTipText = name, Text = name, ImageScaling = ToolStripItemImageScaling.SizeToFit };
        }
        /// <summary>
        /// 创建特定类型的工具条项
        /// </summary>
        public static ToolStripMenuItem CreateToolStripMenuItem(IMenuItem item)
        {
            // A hidden entry gets a greyed image from CreateEnabledImage plus the gray text set
            // below. FitMenuItemImageSize may later replace that image with the normal skin image.
            ToolStripMenuItem ret = new ToolStripMenuItem()
            {
                //数据配置中读出参数
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Name = item.Name,
                Tag = item,
                Text = item.DisplayText,
                ToolTipText = item.TipText,
                DisplayStyle = item.DisplayStyle,
                Checked = item.Checked,
                Image = item.Visibled ? SkinManager.GetSkinImage(item.ImageFileName) : Common.Helper.CreateEnabledImage(SkinManager.GetSkinImage(item.ImageFileName)),
                Visible = item.Visibled,
            };
            if (!item.Visibled)
            {
                ret.ForeColor = Color.Gray;
            }
            // Children are built after the parent exists. Because this entry's Type is normally
            // KeyMenuItem, they go into ret.DropDownItems.
            CreateDropDownItems(ret, item);
            return ret;
        }
        /// <summary>
        /// 设置工具项选中状态
        /// </summary>
        public static void SetToolStripItemCheckStatus(ToolStripMenuItem item, Boolean checkStatus)
        {
            // Items without an IMenuItem tag are left unchanged.
            IMenuItem tag = item.Tag as IMenuItem;
            if (tag == null)
            {
                return;
            }
            // Radio-style entries mark the selected item with Indeterminate and plain check
            // entries use Checked. In both cases false gives Unchecked.
            if (!tag.RadioChecked)
            {
                item.CheckState = checkStatus ? CheckState.Checked : CheckState.Unchecked;
            }
            else
            {
                item.CheckState = checkStatus ? CheckState.Indeterminate : CheckState.Unchecked;
            }
        }
        /// <summary>
        /// 创建下拉菜单子项
        /// </summary>
        private static void CreateDropDownItems(ToolStripItem menuItem, IMenuItem iMenuItem)
        {
            if (iMenuItem != null)
            {
                ConfigItemCollection items = iMenuItem.Items;
                if (items != null)
                {
                    // Passes the parent's configured Type, which decides which drop-down
                    // collection receives the children.
                    CreateDropDownItems(menuItem, items, iMenuItem.Type);
                }
            }
        }
        /// <summary>
        /// 创建下拉菜单子项
        /// </summary>
        private static void CreateDropDownItems(ToolStripItem menuItem, ConfigItemCollection items, MenuType type)
        {
            if (items != null)
            {
                foreach (IMenuItem item in items)
                {
                    //创建菜单项
                    //菜单项
                    if (item == null)
                    {
                        continue;
                    }
                    // Recurses through CreateToolStripItem, so nested containers build their own
                    // children before being added here. Refused children are skipped.
                    ToolStripItem subItem = ToolBarConfigHelper.CreateToolStripItem(item);
                    if (subItem == null)
                    {
                        continue;
                    }
                    switch (type)
                    {
                        case MenuType.KeySeparateBtnCombox://分离按钮
                            ToolStripSplitButton txtMenu = menuItem as ToolStripSplitButton;
                            if (txtMenu == null)
                            {
                                // This continue applies to the foreach, not the switch. If the
                                // parent is not really a split button, every child is skipped.
                                continue;
                            }
                            txtMenu.DropDownItems.Add(subItem);
                            break;
                        case MenuType.KeyMenuItem:
                            //菜单
                            ToolStripMenuItem menu = menuItem as ToolStripMenuItem;
                            if (menu == null)
                            {
                                continue;
                            }
                            menu.DropDownItems.Add(subItem);
                            break;
                        case MenuType.KeyDropDownButton:
                            //下拉按钮
                            ToolStripDropDownButton btnMenu = menuItem as ToolStripDropDownButton;
                            if (btnMenu == null)
                            {
                                continue;
                            }
                            btnMenu.DropDownItems.Add(subItem);
                            break;
                    }
                }
                // After all children are added, one trailing separator is removed. For example,
                // [Open, Save, Sep] becomes [Open, Save], and [A, Sep, Sep] becomes [A, Sep].
                // Leading separators and separators in the middle stay.
                switch (type)
                {
                    case MenuType.KeySeparateBtnCombox://分离按钮
                        ToolStripSplitButton txtMenu = menuItem as ToolStripSplitButton;
                        if (txtMenu != null && txtMenu.DropDownItems.Count > 0 && txtMenu.DropDownItems[txtMenu.DropDownItems.Count - 1] is ToolStripSeparator)
                        {
                            //如果以分隔条为结尾，则去掉这个分隔条
                            txtMenu.DropDownItems.RemoveAt(txtMenu.DropDownItems.Count - 1);
                        }
                        break;
                    case MenuType.KeyMenuItem:
                        //菜单
                        ToolStripMenuItem menu = menuItem as ToolStripMenuItem;
                        if (menu != null && menu.DropDownItems.Count > 0 && menu.DropDownItems[menu.DropDownItems.Count - 1] is ToolStripSeparator)
                        {
                            //如果以分隔条为结尾，则去掉这个分隔条
                            menu.DropDownItems.RemoveAt(menu.DropDownItems.Count - 1);
                        }
                        break;
                    case MenuType.KeyDropDownButton:
                        //下拉按钮
                        ToolStripDropDownButton btnMenu = menuItem as ToolStripDropDownButton;
                        if (btnMenu != null && btnMenu.DropDownItems.Count > 0 && btnMenu.DropDownItems[btnMenu.DropDownItems.Count - 1] is ToolStripSeparator)
                        {
                            //如果以分隔条为结尾，则去掉这个分隔条
                            btnMenu.DropDownItems.RemoveAt(btnMenu.DropDownItems.Count - 1);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// 创建特定类型的工具条项
        /// </summary>
        public static ToolStripSeparator CreateToolStripSeparator(IMenuItem item)
        {
            //数据配置中读出参数
            return new ToolStripSeparator
            {
                Tag = item,
                Visible = item.Visibled
            };
        }
        /// <summary>
        /// 创建特定类型的工具条项
        /// </summary>
        public static ToolStripButton CreateToolStripButton(IMenuItem item)
        {
            //数据配置中读出参数
            ToolStripButton retItem = new ToolStripButton()
            {
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Name = item.Name,
                Tag = item,
                Text = item.DisplayText,
                ToolTipText = item.TipText,
                Image = SkinManager.GetSkinImage(item.ImageFileName),
                Visible = item.Visibled
            };
            // A hidden entry also gets gray text, so it looks disabled if it is later made
            // visible.
            if (!item.Visibled)
            {
                retItem.ForeColor = Color.Gray;
            }
            // An image-only style falls back to Text when the skin returns no image, so the button
            // is not blank. For example, style Image with GetSkinImage returning null gives Text;
            // any other style is copied as is.
            if (item.DisplayStyle == ToolStripItemDisplayStyle.Image)
            {
                retItem.DisplayStyle = retItem.Image == null ? ToolStripItemDisplayStyle.Text : item.DisplayStyle;
            }
            else
            {
                retItem.DisplayStyle = item.DisplayStyle;
            }
            return retItem;
        }
        /// <summary>
        /// 创造特殊类型的下拉按钮菜单
        /// </summary>
        public static ToolStripDropDownButton CreateToolStripDropDownButton(IMenuItem item)
        {
            // Overflow is forced to Never here, whatever the config says; CreateItem can only set
            // it to Never again.
            ToolStripDropDownButton retItem = new ToolStripDropDownButton()
            {
                //数据配置中读出参数
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Name = item.Name,
                Tag = item,
                Text = item.DisplayText,
                Image = item.Visibled ? SkinManager.GetSkinImage(item.ImageFileName) : Common.Helper.CreateEnabledImage(SkinManager.GetSkinImage(item.ImageFileName)),
                ToolTipText = item.TipText,
                Visible = item.Visibled,
                Overflow = ToolStripItemOverflow.Never
            };
            if (!item.Visibled)
            {
                retItem.ForeColor = Color.Gray;
            }
            if (item.DisplayStyle == ToolStripItemDisplayStyle.Image)
            {
                retItem.DisplayStyle = retItem.Image == null ? ToolStripItemDisplayStyle.Text : item.DisplayStyle;
            }
            else
            {
                retItem.DisplayStyle = item.DisplayStyle;
            }
            // Children are added into retItem.DropDownItems when the entry's Type is
            // KeyDropDownButton.
            CreateDropDownItems(retItem, item);
            return retItem;
        }
        /// <summary>
        /// 创造特殊类型的分离按钮菜单
        /// </summary>
        public static ToolStripSplitButton CreateToolStripSplitButton(IMenuItem item)
        {
            // The drop-down arrow width is a third of the configured toolbar icon width, using
            // integer division. For example, 32 gives 10 and 16 gives 5.
            ToolStripSplitButton retItem = new ToolStripSplitButton()
            {
                //数据配置中读出参数
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Name = item.Name,
                Tag = item,
                Text = item.DisplayText,
                Image = item.Visibled ? SkinManager.GetSkinImage(item.ImageFileName) : Common.Helper.CreateEnabledImage(SkinManager.GetSkinImage(item.ImageFileName)),
                ToolTipText = item.TipText,
                AllowDrop = true,
                DropDownButtonWidth = DrariRia.UIElements.UISetting.DefaultSetting.ToolBarIconSize.Size.Width / 3,
                Visible = item.Visibled,
                Overflow = ToolStripItemOverflow.Never
            };
            if (!item.Visibled)
            {
                retItem.ForeColor = Color.Gray;
            }
            if (item.DisplayStyle == ToolStripItemDisplayStyle.Image)
            {
                retItem.DisplayStyle = retItem.Image == null ? ToolStripItemDisplayStyle.Text : item.DisplayStyle;
            }
            else
            {
                retItem.DisplayStyle = item.DisplayStyle;
            }
            // Children are added into the split button's drop-down when the entry's Type is
            // KeySeparateBtnCombox.
            CreateDropDownItems(retItem, item);
            return retItem;
        }

        /// <summary>
        /// 设置分离按钮的内容
        /// </summary>
        public static void SetToolStripSplitButton(ToolStripSplitButton splitButton, IMenuItem item)
        {
            // Re-applies config to an existing split button. It does not touch DisplayStyle,
            // Overflow or drop-down children.
            splitButton.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            splitButton.Name = item.Name;
            splitButton.Tag = item;
            splitButton.Text = item.DisplayText;
            splitButton.Image = SkinManager.GetSkinImage(item.ImageFileName);
            splitButton.ToolTipText = item.TipText;
            splitButton.Visible = item.Visibled;
            // ForeColor is changed only for hidden entries. A button greyed by an earlier call
            // stays gray after the entry becomes visible, and it always gets the normal image, not
            // the greyed one.
            if (!item.Visibled)
            {
                splitButton.ForeColor = Color.Gray;
            }
        }
    }
}
