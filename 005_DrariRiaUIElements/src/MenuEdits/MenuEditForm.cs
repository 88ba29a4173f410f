/*
 * Edits one IMenuItem in a dialog. The constructor chain builds the controls, localizes their
 * captions, fills the display-style and type lists for the given MenuEditType and copies the
 * item's values into the fields. On OK, CheckMenuInformation checks the type and display style,
 * then calls CheckDisplayInformation, which checks the image and text rules and may change the
 * selected style. Only after every check passes does GetMenuInformation write the fields back into
 * that same item and close the dialog with DialogResult.OK. Cancel closes without touching the
 * item. Name, option, type and style are disabled, so their values come only from the item shown
 * or from the validation step.
 */
using static DrariRia.Common.Config.Applications.CydeToApplications;
using DrariRia.Common.Config.Menus;
using DrariRia.Functions.Config;
using DrariRia.UIElements.MessageHelpers;
using DrariRia.UIElements.Resources;
using DrariRia.UIElements.Skin;
using DrariRia.UIElements.ToolStripConfig;
using DrariRia.UIElements.UISetting;
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DrariRia.UIElements.MenuEdits
{
    /// <summary>
    ///  菜单编辑窗体
    /// </summary>
    public partial class MenuEditForm : Form
    {
        /// <summary>
        /// The item shown in the fields and written back in place when OK passes validation; it is
        /// null when the parameterless or two-argument constructor is used.
        /// </summary>
        private IMenuItem currentIMenuItem;
        /// <summary>
        /// Chooses which display styles and menu types the two lists offer, and whether the Checked
        /// and RadioChecked boxes can be used.
        /// </summary>
        private MenuEditType _menuEditType;
        /// <summary>
        /// Set only by the six-argument constructor and read only by the function-selection button,
        /// which does nothing when both this and currentAppItem are null.
        /// </summary>
        private MenusCollection usedMenuCollection;
        private ApplicationItem currentAppItem;


        #region ---- 全局属性

        /// <summary>
        /// 菜单类型
        /// </summary>
        /// <remarks>菜单类型如果为ToolsBar,那么 radioCheck/Checked不可用</remarks>
        public MenuEditType menuEditType
        {
            get { return _menuEditType; }
            // InitializeDefaultValue reads this only during the four-argument constructor, so
            // assigning it afterwards does not rebuild the lists already filled.
            set { _menuEditType = value; }
        }

        /// <summary>
        /// Copied into the filter combo's ModalityString by InitializeDefaultValue; changing Filter
        /// after construction does not reach the combo.
        /// </summary>
        string _filter = "";
        /// <summary>
        /// 菜单过滤条件
        /// </summary>
        public string Filter
        {
            get { return _filter; }
            set { _filter = value; }
        }

        /// <summary>
        /// 识别是否为批量编辑情况,默认为false
        /// </summary>
        public bool MutliSelected { get; set; }

        #endregion


        /// <summary>
        /// 增加菜单调用
        /// </summary>
        /// <param name="menucoll">菜单所在集合</param>
        /// <param name="menuItem">父菜单项</param>
        /// <param name="appItem">应用系统</param>
        /// <param name="menuEditType">菜单编辑类型</param>
        /// <param name="filter">过滤条件</param>
        /// <param name="mutliselected">识别是否批量操作 </param>
        public MenuEditForm(MenusCollection menucoll, ApplicationItem appItem, IMenuItem menuItem, MenuEditType menuEditType, string filter, bool mutliselected)
            : this(menuItem, menuEditType, filter, mutliselected)
        {
            // These are assigned after the chained constructor has already shown the item, which
            // is fine because only the function-selection click reads them.
            this.usedMenuCollection = menucoll;
            this.currentAppItem = appItem;
        }


        /// <summary>
        /// 增加菜单/修改菜单
        /// </summary>
        /// <param name="filter">过滤器</param>
        public MenuEditForm(IMenuItem menuItem, MenuEditType menuEditType, string filter, bool mutliselected)
            : this(filter, mutliselected)
        {
            // Both must be set before InitializeDefaultValue, which builds its lists from
            // menuEditType and reads Filter and MutliSelected set by the chained constructor.
            this.currentIMenuItem = menuItem;
            this._menuEditType = menuEditType;

            // Builds the lists before the item is shown, because ShowMenuInformation selects the
            // item's style and type by value and finds nothing in an empty list.
            InitializeDefaultValue();

            //清除显示对象
            ClearMenuInformation();

            // menuItem must not be null, since ShowMenuInformation reads its Type and other
            // members directly.
            ShowMenuInformation(currentIMenuItem);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="filter"></param>
        public MenuEditForm(string filter, bool mutliselected)
            : this()
        {
            // Runs after the parameterless constructor has built and localized the controls, and
            // before the four-argument constructor uses the filter.
            this._filter = filter;

            this.MutliSelected = mutliselected;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MenuEditForm()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it overwrites the captions the designer set
            // and may hide the browse button.
            InitializeUIResource();
        }

        #region Private Method

        /// <summary>
        /// 初始化默认值
        /// </summary>
        private void InitializeDefaultValue()
        {
            // Programmatic changes to checkBox_Menu_Checked raise its CheckedChanged handler,
            // which also disables and clears RadioChecked when the value becomes false.
            this.checkBox_Menu_Checked.Checked = this.checkBox_Menu_RadioChecked.Checked =
                        this.checkBox_Menu_Visibled.Checked = false;

            this.comboBox_Menu_DisplayStyle.Items.Clear();

            // Menu mode offers ImageAndText and Text; ToolsBar adds Image. An edit type matching
            // neither case leaves the list empty.
            switch (menuEditType)
            {
                case MenuEditType.Menu:
                    this.comboBox_Menu_DisplayStyle.Items.Add(System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText);
                    this.comboBox_Menu_DisplayStyle.Items.Add(System.Windows.Forms.ToolStripItemDisplayStyle.Text);
                    break;
                case MenuEditType.ToolsBar:
                    this.comboBox_Menu_DisplayStyle.Items.Add(System.Windows.Forms.ToolStripItemDisplayStyle.Image);
                    this.comboBox_Menu_DisplayStyle.Items.Add(System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText);
                    this.comboBox_Menu_DisplayStyle.Items.Add(System.Windows.Forms.ToolStripItemDisplayStyle.Text);
                    break;
            }
            // No style starts selected; ShowMenuInformation or CheckDisplayInformation picks one
            // later.
            this.comboBox_Menu_DisplayStyle.SelectedIndex = -1;

            this.comboBox_Menu_Type.Items.Clear();
            // Menu mode offers only Combination and Space; ToolsBar also offers Function, Macro,
            // File and Lighting. A stored type missing from the list leaves the combo unselected.
            switch (menuEditType)
            {
                case MenuEditType.Menu:
                    this.comboBox_Menu_Type.Items.Add(MenuType.Combination);
                    this.comboBox_Menu_Type.Items.Add(MenuType.Space);
                    break;
                case MenuEditType.ToolsBar:
                    this.comboBox_Menu_Type.Items.Add(MenuType.Function);
                    this.comboBox_Menu_Type.Items.Add(MenuType.Macro);
                    this.comboBox_Menu_Type.Items.Add(MenuType.File);
                    this.comboBox_Menu_Type.Items.Add(MenuType.Combination);
                    this.comboBox_Menu_Type.Items.Add(MenuType.Space);
                    this.comboBox_Menu_Type.Items.Add(MenuType.Lighting);
                    break;
            }
            this.comboBox_Menu_Type.SelectedIndex = -1;

            // The filter combo is configured with the ';' separator set by the designer.
            this.modalityComboBox_Menu_Filter.ModalityString = Filter;
            // A batch edit allows several filter values; a single edit is limited to one choice.
            this.modalityComboBox_Menu_Filter.RadioControl = !MutliSelected;

            // These four fields cannot be edited by the user; type and style are set by
            // ShowMenuInformation or changed by CheckDisplayInformation on OK.
            this.textBox_Menu_Name.Enabled = this.textBox_Menu_Option.Enabled =
                this.comboBox_Menu_Type.Enabled = this.comboBox_Menu_DisplayStyle.Enabled = false;

            ClearMenuInformation();
        }

        /// <summary>
        /// 初始化界面资源
        /// </summary>
        private void InitializeUIResource()
        {
            LocalizationMgt.LoadResource("");

            label_Menu_Name.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_NAME");
            label_Menu_Option.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_OPTION");
            label_Menu_Description.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_DESCRIPTION");
            // The display-text and type captions use shared keys, so a colon is appended here,
            // while the other keys are used as returned.
            label_Menu_DisplayText.Text = LocalizationMgt.GetString("RDWEPLUS_COMMON_TEXT_DISPLAYTEXT") + ":";
            label_Menu_TipText.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_TIPTEXT");
            label_Menu_ImageFileName.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_IMAGEFILENAME");
            label_Menu_Filter.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_FILTER");
            label_Menu_Checked.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_CHECKED");
            label_Menu_Visibled.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_VISIBLED");
            label_Menu_DisplayStyle.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_DISPLAYSTYLE");
            label_Menu_Type.Text = LocalizationMgt.GetString("RDWEPLUS_COMMON_TEXT_TYPE") + ":";
            label_Menu_RadioCheck.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_RADIOCHECK");

            button_Menu_Cancel.Text = LocalizationMgt.GetString("RDWEPLUS_COMMON_FORM_BUTTON_CANCEL");
            button_Menu_Ok.Text = LocalizationMgt.GetString("RDWEPLUS_COMMON_FORM_BUTTON_OK");
            button_Menu_Broswer.Text = LocalizationMgt.GetString("RDWEPLUS_COMMON_FORM_BUTTON_BROWSER");
            button_Menu_SelectedFunction.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_BUTTONSELECTEDFUNCTION");
            Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_TITLE");



            // ShowMenuInformation later changes only the browse button's Enabled state, so when
            // this setting is off the button stays hidden.
            if (!UISetting.DefaultSetting.EnabledEditMenuImageFile)
            {
                button_Menu_Broswer.Visible = false;
                textBox_Menu_ImageFileName.Enabled = false;
            }
        }

        /// <summary>
        /// 清除菜单信息
        /// </summary>
        private void ClearMenuInformation()
        {
            textBox_Menu_Name.Text = "";
            textBox_Menu_Option.Text = "";
            textBox_Menu_Description.Text = "";
            textBox_Menu_DisplayText.Text = "";
            textBox_Menu_TipText.Text = "";
            textBox_Menu_ImageFileName.Text = "";
            checkBox_Menu_Checked.Checked = checkBox_Menu_RadioChecked.Checked = checkBox_Menu_Visibled.Checked = false;
            comboBox_Menu_DisplayStyle.SelectedIndex = -1;
            comboBox_Menu_Type.SelectedIndex = -1;
            // Resets the filter combo through its own Clear method; the later ShowMenuInformation
            // sets its Text from the item.
            modalityComboBox_Menu_Filter.Clear();
        }

        /// <summary>
        /// 显示菜单信息
        /// </summary>
        /// <param name="menuItem"></param>
        private void ShowMenuInformation(IMenuItem menuItem)
        {
            // A Space entry has no image, so browsing is disabled for it.
            if (menuItem.Type != MenuType.Space)
                button_Menu_Broswer.Enabled = true;
            else
                button_Menu_Broswer.Enabled = false;

            textBox_Menu_Name.Text = menuItem.Name;
            textBox_Menu_Option.Text = menuItem.OptionName;
            textBox_Menu_Description.Text = menuItem.Description;
            textBox_Menu_DisplayText.Text = menuItem.DisplayText;
            textBox_Menu_TipText.Text = menuItem.TipText;
            // An image name is shown only when SkinManager can load it. Otherwise the box keeps
            // the blank value left by ClearMenuInformation, and the next OK saves an empty name.
            if (!string.IsNullOrEmpty(menuItem.ImageFileName))
            {
                if (SkinManager.GetSkinImage(menuItem.ImageFileName) != null)//载入图片
                    textBox_Menu_ImageFileName.Text = menuItem.ImageFileName;
            }
            // ToolsBar items cannot be checked, so both boxes are disabled and cleared, and
            // GetMenuInformation then writes false for both.
            if (menuEditType == MenuEditType.ToolsBar)
            {
                checkBox_Menu_Checked.Enabled = checkBox_Menu_RadioChecked.Enabled = false;
                checkBox_Menu_Checked.Checked = false;
                checkBox_Menu_RadioChecked.Checked = false;
            }
            else
            {
                checkBox_Menu_Checked.Enabled = checkBox_Menu_RadioChecked.Enabled = true;
                // Checked is set before RadioChecked because a change to false runs the handler
                // that clears RadioChecked; the item's RadioChecked value is applied afterward.
                checkBox_Menu_Checked.Checked = menuItem.Checked;
                checkBox_Menu_RadioChecked.Checked = menuItem.RadioChecked;
            }
            checkBox_Menu_Visibled.Checked = menuItem.Visibled;
            // Selection is by value. For example, a Space item's None style or an Image style in
            // Menu mode is not in the list, so the combo stays unselected.
            comboBox_Menu_DisplayStyle.SelectedItem = menuItem.DisplayStyle;
            comboBox_Menu_Type.SelectedItem = menuItem.Type;
            modalityComboBox_Menu_Filter.Text = menuItem.Filter;
        }

        /// <summary>
        /// 获取菜单信息
        /// </summary>
        /// <param name="menuItem"></param>
        private void GetMenuInformation(IMenuItem menuItem)
        {
            // The cast assumes CheckMenuInformation has passed; with no type selected it fails. A
            // Space entry has every descriptive field blanked and DisplayStyle set to None, and
            // stays visible. Type is written last in both branches.
            if ((MenuType)comboBox_Menu_Type.SelectedItem != MenuType.Space)
            {
                menuItem.Name = textBox_Menu_Name.Text;
                menuItem.OptionName = textBox_Menu_Option.Text;
                menuItem.Description = textBox_Menu_Description.Text;
                menuItem.DisplayText = textBox_Menu_DisplayText.Text;
                menuItem.TipText = textBox_Menu_TipText.Text;
                // An empty image box or a name SkinManager cannot load is saved as an empty name
                // rather than the typed text.
                if (textBox_Menu_ImageFileName.Text.Trim() == "")
                    menuItem.ImageFileName = "";
                else
                {
                    if (SkinManager.GetSkinImage(textBox_Menu_ImageFileName.Text) != null)//载入图片
                        menuItem.ImageFileName = textBox_Menu_ImageFileName.Text;
                    else
                        menuItem.ImageFileName = "";
                }
                menuItem.Checked = checkBox_Menu_Checked.Checked;
                menuItem.RadioChecked = checkBox_Menu_RadioChecked.Checked;
                menuItem.Visibled = checkBox_Menu_Visibled.Checked;
                // Safe only because CheckMenuInformation rejected a missing style for any
                // non-Space type before this call.
                menuItem.DisplayStyle = (System.Windows.Forms.ToolStripItemDisplayStyle)comboBox_Menu_DisplayStyle.SelectedItem;
                menuItem.Filter = modalityComboBox_Menu_Filter.Text;
            }
            else
            {
                menuItem.Name = "";
                menuItem.OptionName = "";
                menuItem.Description = "";
                menuItem.DisplayText = "";
                menuItem.TipText = "";
                menuItem.ImageFileName = "";
                menuItem.Checked = false;
                menuItem.RadioChecked = false;
                menuItem.Visibled = true;
                menuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
                menuItem.Filter = "";
            }
            // Runs after CheckMenuInformation has confirmed that a MenuType is selected.
            menuItem.Type = (MenuType)comboBox_Menu_Type.SelectedItem;
        }

        /// <summary>
        /// 检查菜单信息
        /// </summary>
        /// <returns>合法返回true，否则返回false</returns>
        private bool CheckMenuInformation()
        {
            // The type check fails when nothing is selected, because a null SelectedItem is not a
            // MenuType.
            if (!(comboBox_Menu_Type.SelectedItem is MenuType))
            {
                MessageBoxHelper.PopMessage(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_MENUTYPENULL"), MessageType.Information);
                return false;
            }

            // This runs before CheckDisplayInformation assigns a style, so an item whose style
            // matched no list entry is rejected here even when its type would set one. The combo
            // is disabled, so its value can only come from the item shown. A Space entry needs no
            // style: it is saved with None, which no list holds.
            if ((MenuType)comboBox_Menu_Type.SelectedItem != MenuType.Space && !(comboBox_Menu_DisplayStyle.SelectedItem is System.Windows.Forms.ToolStripItemDisplayStyle))
            {
                MessageBoxHelper.PopMessage(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_DISPLAYSTYLENULL"), MessageType.Information);
                return false;
            }

            // Runs last because it may change the selected display style, and GetMenuInformation
            // saves whatever style it leaves selected.
            if (!CheckDisplayInformation())
                return false;


            return true;
        }

        /// <summary>
        /// 检查菜单显示信息
        /// </summary>
        /// <returns></returns>
        private bool CheckDisplayInformation()
        {
            // Only images SkinManager can load count, so a typed name that does not resolve counts
            // the same as an empty box.
            bool imageExists = SkinManager.GetSkinImage(textBox_Menu_ImageFileName.Text) != null; // 图片的存在性检查
            bool textExists = !string.IsNullOrEmpty(textBox_Menu_DisplayText.Text); // 文本的存在性检查

            // Function, Macro and Lighting entries are forced to Image and need a loadable image.
            // Combination needs display text and gets ImageAndText when an image loads too, else
            // Text. Space, BingSearchBox and any type not listed pass unchanged. A SelectedItem
            // assignment only takes effect when the value is in the list built for the edit type;
            // Image is only in the ToolsBar list.
            switch ((MenuType)comboBox_Menu_Type.SelectedItem)
            {
                case MenuType.Function:
                case MenuType.Macro:
                case MenuType.Lighting:

                    comboBox_Menu_DisplayStyle.SelectedItem = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                    if (!imageExists)
                    {
                        MessageBoxHelper.PopMessage(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_IMAGEFILENAMENULL"), MessageType.Information);
                        return false;
                    }

                    break;
                case MenuType.Space:
                    break;

                case MenuType.BingSearchBox:
                    break;
                case MenuType.Combination:
                    // For example, a Combination entry with display text and an image that loads
                    // gets ImageAndText; with text but no loadable image it gets Text; with no
                    // text it is rejected whatever the image.
                    if (imageExists && textExists)
                        comboBox_Menu_DisplayStyle.SelectedItem = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
                    else if (textExists)
                        comboBox_Menu_DisplayStyle.SelectedItem = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                    else  // 至少要有文本存在
                    {
                        MessageBoxHelper.PopMessage(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_DISPLAYTEXTNULL"), MessageType.Information);
                        return false;
                    }
                    break;

            }

            return true;
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// 确定事件调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Menu_Ok_Click(object sender, EventArgs e)
        {
            // The item is changed only after every check passes, so a rejected edit leaves the
            // dialog open and the item untouched.
            if (CheckMenuInformation())
            {
                GetMenuInformation(currentIMenuItem);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// 取消事件调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Menu_Cancel_Click(object sender, EventArgs e)
        {
            // currentIMenuItem is never written on this path, so cancelling discards every change
            // shown in the fields, including any made by the function-selection button.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// 浏览按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Menu_Broswer_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            try
            {
                openFileDialog.Reset();

                // The dialog opens in the skin folder, the only folder whose files are accepted
                // below.
                openFileDialog.InitialDirectory = SkinManager.SkinBase;
                openFileDialog.Title = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_OPENIMAGEFILENAMEDIALOG_TITLE");
                openFileDialog.Multiselect = false;
                openFileDialog.Filter = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_OPENIMAGEFILENAMEDIALOG_FILTER");
                // Cancelling the file dialog disposes it and leaves the image box unchanged.
                if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    openFileDialog.Dispose();
                    return;
                }
            }
            catch (InvalidOperationException invalidEx)
            {
                // The dialog is disposed here because the code after the try is not reached.
                openFileDialog.Dispose();
                MessageBoxHelper.PopMessage(invalidEx.Message, MessageType.Error);
                return;
            }
            // Only the bare file name is kept, and only when the file's folder equals SkinBase,
            // ignoring case. For example, a file in a subfolder of SkinBase gives a folder that
            // differs, so the box is set to empty.
            textBox_Menu_ImageFileName.Text = string.Compare(System.IO.Path.GetDirectoryName(openFileDialog.FileName), SkinManager.SkinBase, true) == 0 ? openFileDialog.SafeFileName : "";
            openFileDialog.Dispose();
        }

        /// <summary>
        /// 选定按钮新改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_Menu_Checked_CheckedChanged(object sender, EventArgs e)
        {
            // RadioChecked can be used only while Checked is set; unchecking Checked also clears
            // RadioChecked. This handler also runs on programmatic changes.
            if (checkBox_Menu_Checked.Checked)
            {
                checkBox_Menu_RadioChecked.Enabled = true;
            }
            else
            {
                checkBox_Menu_RadioChecked.Enabled = false;
                checkBox_Menu_RadioChecked.Checked = false;
            }
        }
        /// <summary>
        /// 实现菜单功能选择调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Menu_SelectedFunction_Click(object sender, EventArgs e)
        {
            // The early return needs both values to be null; when only one is set, the lookup
            // below still runs.
            if (usedMenuCollection == null && currentAppItem == null)
                return;

            MenusCollection menuColl = AppConfigMgt.Config.GetMenuCollection(currentAppItem);
            if (menuColl == null)
                return;

            // The selection form gets the application's full collection, the collection this item
            // belongs to and the edit type.
            using (MenuSelectedForm mForm = new MenuSelectedForm(menuColl, usedMenuCollection, menuEditType))
            {
                if (mForm.ShowDialog(this) == DialogResult.OK)
                {
                    ClearMenuInformation();
                    // The chosen item takes the current item's type and display style, so its
                    // values show in this form as the same kind of entry. These two assignments
                    // change the chosen item itself.
                    mForm.selectedMenuItem.Type = this.currentIMenuItem.Type;
                    mForm.selectedMenuItem.DisplayStyle = this.currentIMenuItem.DisplayStyle;
                    // Only the fields change here; currentIMenuItem receives these values if OK
                    // passes validation.
                    ShowMenuInformation(mForm.selectedMenuItem);
                }
            }
        }


        #endregion
    }
}
