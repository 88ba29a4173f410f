/*
 * A dialog lists every item of one menu collection and lets the user pick one that is not already
 * in a second, in-use collection. The three-argument constructor stores both collections, ticks
 * the "unused only" box and fills the list, and toggling that box rebuilds the list. Selecting a
 * row enables OK only when its item has no match by Name and OptionName in the used collection. On
 * OK the chosen item is stored in selectedMenuItem, its display style and type are set, and the
 * dialog closes with DialogResult.OK. The parameterless constructor only builds the controls and
 * their localized text, so its list stays empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using DrariRia.Common.Config.Menus;
using DrariRia.UIElements.ToolStripConfig;

namespace DrariRia.UIElements.MenuEdits
{
    public class MenuSelectedForm : System.Windows.Forms.Form
    {
        private MenusCollection _allMenusCollection;
        private MenusCollection _usedMenusCollection;
        private MenuEditType _menuEditType;
        /// <summary>
        /// Set only by buttonOK_Click; stays null when the dialog is cancelled.
        /// </summary>
        public IMenuItem selectedMenuItem;

        public MenuSelectedForm()
        {
            InitializeComponent();
            this.InitializeUIResource();
        }

        private void InitializeUIResource()
        {
            // Replaces the designer's default captions with localized strings, so it must run
            // after InitializeComponent has created the controls.
            this.Text = DrariRia.UIElements.Resources.LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUSELECTEDFORM_TITLE");
            this.labelFunctionList.Text = DrariRia.UIElements.Resources.LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUSELECTEDFORM_LABELFUNCTIONLIST");
            this.checkBoxNoUsed.Text = DrariRia.UIElements.Resources.LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUSELECTEDFORM_CHECKBOXNOUSED");
            this.buttonOK.Text = DrariRia.UIElements.Resources.LocalizationMgt.GetString("RDWEPLUS_COMMON_FORM_BUTTON_OK");
            this.buttonCancel.Text = DrariRia.UIElements.Resources.LocalizationMgt.GetString("RDWEPLUS_COMMON_FORM_BUTTON_CANCEL");
            this.columnHeaderUsed.Text = DrariRia.UIElements.Resources.LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUSELECTEDFORM_COLUMNHEADERUSED");
            this.columnHeaderName.Text = DrariRia.UIElements.Resources.LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_NAME");
            this.columnHeaderOption.Text = DrariRia.UIElements.Resources.LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_OPTION");
            this.columnHeaderDescription.Text = DrariRia.UIElements.Resources.LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_DESCRIPTION");
            this.columnHeaderDisplayText.Text = DrariRia.UIElements.Resources.LocalizationMgt.GetString("RDWEPLUS_COMMON_TEXT_DISPLAYTEXT") + ":";
            this.columnHeaderTipText.Text = DrariRia.UIElements.Resources.LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_TIPTEXT");
        }

        public MenuSelectedForm(MenusCollection allmenucoll, MenusCollection usedmenucoll, MenuEditType meunedittype)
            : this()
        {
            _allMenusCollection = allmenucoll;
            _usedMenusCollection = usedmenucoll;
            _menuEditType = meunedittype;
            InitializeUI();
            InitializeFunctionList();
        }

        private void InitializeUI()
        {
            this.listViewFunctionList.FullRowSelect = true;
            // The box starts unchecked, so setting it raises CheckedChanged and builds the list
            // once already; this works only because the collections are assigned before
            // InitializeUI runs.
            this.checkBoxNoUsed.Checked = true;
        }

        private void InitializeFunctionList()
        {
            // A rebuild leaves no row selected, so OK starts disabled until SelectedIndexChanged
            // enables it again.
            this.buttonOK.Enabled = false;
            this.listViewFunctionList.Items.Clear();
            foreach (IMenuItem menuitem in _allMenusCollection)
            {
                // An item counts as used when the used collection returns a match for its Name and
                // OptionName pair.
                bool isfind = (_usedMenusCollection.GetMenuItem(menuitem.Name, menuitem.OptionName) != null);
                if (this.checkBoxNoUsed.Checked && isfind)
                {
                    continue;
                }
                ListViewItem value = new ListViewItem();
                // With the filter off, used items still appear and are marked by a check mark in
                // the first column.
                value.Text = isfind ? "√" : "";
                value.SubItems.Add(menuitem.Name);
                value.SubItems.Add(menuitem.OptionName);
                value.SubItems.Add(menuitem.Description);
                value.SubItems.Add(menuitem.DisplayText);
                value.SubItems.Add(menuitem.TipText);
                // The Tag holds the item itself, so the selection and OK handlers can read it
                // back.
                value.Tag = menuitem;

                this.listViewFunctionList.Items.Add(value);
            }
        }

        private void checkBoxNoUsed_CheckedChanged(object sender, EventArgs e)
        {
            this.InitializeFunctionList();
        }

        private void listViewFunctionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is false, so the count is 0 or 1; with an empty selection OK stays
            // disabled.
            bool flag = this.listViewFunctionList.SelectedItems.Count == 1;
            if (flag)
            {
                if (!(this.listViewFunctionList.SelectedItems[0].Tag is IMenuItem))
                {
                    flag = false;
                }
                else
                {
                    IMenuItem menuitem = this.listViewFunctionList.SelectedItems[0].Tag as IMenuItem;
                    // Used items, which are shown only when the filter is off, can be selected but
                    // not confirmed.
                    flag = (_usedMenusCollection.GetMenuItem(menuitem.Name, menuitem.OptionName) == null);
                }
            }
            this.buttonOK.Enabled = flag;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // These checks repeat the enable logic in case the click arrives without a single
            // valid selection.
            if (this.listViewFunctionList.SelectedItems.Count != 1)
            {
                return;
            }
            if (!(this.listViewFunctionList.SelectedItems[0].Tag is IMenuItem))
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.selectedMenuItem = this.listViewFunctionList.SelectedItems[0].Tag as IMenuItem;
            // An item with an empty image file name shows text only; any other value, including
            // null, gets image and text.
            if (selectedMenuItem.ImageFileName == "")
            {
                selectedMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
            else
            {
                selectedMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            // Marks the item as Inherent before the caller reads selectedMenuItem.
            selectedMenuItem.Type = MenuType.Inherent;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Lets a ShowDialog caller tell this apart from OK, which is the only path that sets
            // selectedMenuItem.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ListView listViewFunctionList;
        private System.Windows.Forms.ColumnHeader columnHeaderUsed;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderOption;
        private System.Windows.Forms.ColumnHeader columnHeaderDescription;
        private System.Windows.Forms.ColumnHeader columnHeaderDisplayText;
        private System.Windows.Forms.ColumnHeader columnHeaderTipText;
        private System.Windows.Forms.Label labelFunctionList;
        private System.Windows.Forms.CheckBox checkBoxNoUsed;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        private void InitializeComponent()
        {
            this.listViewFunctionList = new System.Windows.Forms.ListView();
            this.columnHeaderUsed = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderOption = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDisplayText = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTipText = new System.Windows.Forms.ColumnHeader();
            this.labelFunctionList = new System.Windows.Forms.Label();
            this.checkBoxNoUsed = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewFunctionList
            // 
            this.listViewFunctionList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderUsed,
            this.columnHeaderName,
            this.columnHeaderOption,
            this.columnHeaderDescription,
            this.columnHeaderDisplayText,
            this.columnHeaderTipText});
            this.listViewFunctionList.Location = new System.Drawing.Point(12, 27);
            this.listViewFunctionList.MultiSelect = false;
            this.listViewFunctionList.Name = "listViewFunctionList";
            this.listViewFunctionList.Size = new System.Drawing.Size(439, 225);
            this.listViewFunctionList.TabIndex = 0;
            this.listViewFunctionList.UseCompatibleStateImageBehavior = false;
            this.listViewFunctionList.View = System.Windows.Forms.View.Details;
            this.listViewFunctionList.SelectedIndexChanged += new System.EventHandler(this.listViewFunctionList_SelectedIndexChanged);
            // 
            // columnHeaderUsed
            // 
            this.columnHeaderUsed.Text = "已使用";
            this.columnHeaderUsed.Width = 28;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "名称";
            // 
            // columnHeaderOption
            // 
            this.columnHeaderOption.Text = "操作";
            // 
            // columnHeaderDescription
            // 
            this.columnHeaderDescription.Text = "描述";
            this.columnHeaderDescription.Width = 67;
            // 
            // columnHeaderDisplayText
            // 
            this.columnHeaderDisplayText.Text = "显示内容";
            this.columnHeaderDisplayText.Width = 80;
            // 
            // columnHeaderTipText
            // 
            this.columnHeaderTipText.Text = "提示";
            this.columnHeaderTipText.Width = 130;
            // 
            // labelFunctionList
            // 
            this.labelFunctionList.AutoSize = true;
            this.labelFunctionList.Location = new System.Drawing.Point(13, 9);
            this.labelFunctionList.Name = "labelFunctionList";
            this.labelFunctionList.Size = new System.Drawing.Size(89, 12);
            this.labelFunctionList.TabIndex = 1;
            this.labelFunctionList.Text = "模块功能集合：";
            // 
            // checkBoxNoUsed
            // 
            this.checkBoxNoUsed.AutoSize = true;
            this.checkBoxNoUsed.Location = new System.Drawing.Point(15, 270);
            this.checkBoxNoUsed.Name = "checkBoxNoUsed";
            this.checkBoxNoUsed.Size = new System.Drawing.Size(120, 16);
            this.checkBoxNoUsed.TabIndex = 2;
            this.checkBoxNoUsed.Text = "只显示未使用功能";
            this.checkBoxNoUsed.UseVisualStyleBackColor = true;
            this.checkBoxNoUsed.CheckedChanged += new System.EventHandler(this.checkBoxNoUsed_CheckedChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(280, 270);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(365, 270);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // MenuSelectedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 308);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxNoUsed);
            this.Controls.Add(this.labelFunctionList);
            this.Controls.Add(this.listViewFunctionList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MenuSelectedForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MenuSelectedForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
