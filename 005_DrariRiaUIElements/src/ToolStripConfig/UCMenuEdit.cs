/*
 * Edits a tree of menu or toolbar entries held in a MenusCollection. A live ToolStrip built from
 * the collection sits above a panel of fields describing one entry. Clicking a strip item makes
 * its IMenuItem current and puts the control in edit mode. The Add and Add Sub Item buttons pick a
 * template through MenuSelectedForm and switch to an add mode, and OK validates the fields, writes
 * them into the current or a new item, then rebuilds the strip. The MenuStatus setter enables,
 * clears and fills the fields for each mode, and InitializeMenu drops the selection and mode after
 * every change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DrariRia.Common.Config.UI;
using DrariRia.UIElements.Skin;
using DrariRia.Common.Config.Menus;
using DrariRia.Common.Config.ThreeDView;
using DrariRia.UIElements.Controls;
using DrariRia.UIElements.Menus;
using DrariRia.UIElements.ComboBox;
using DrariRia.UIElements.ToolsBar;
using DrariRia.UIElements.Resources;
using DrariRia.UIElements.MenuEdits;

namespace DrariRia.UIElements.ToolStripConfig
{
    /// <summary>
    /// Holds both the editing logic and the designer layout. Every constructor ends in Initialize,
    /// so any property that Initialize reads must be assigned before that call.
    /// </summary>
    public class UCMenuEdit : UserControl
    {
        /// <summary>
        /// Created once in InitializeMenuUI as a menu strip or a toolbar strip, depending on the
        /// edit type. Its items are cleared and rebuilt from menuCollection by InitializeMenu after
        /// every change.
        /// </summary>
        private ToolStrip _toolStrip;

        #region Common Properties

        private MenuEditType _menuEditType;

        /// <summary>
        /// Edited in place: OK and Delete add, change or remove items in this collection, and the
        /// strip is then rebuilt from it.
        /// </summary>
        public MenusCollection menuCollection { get; set; }
        /// <summary>
        /// Passed to MenuSelectedForm as the source of entries to add. The second constructor also
        /// uses it to decide whether adding and removing are allowed.
        /// </summary>
        public MenusCollection functionCollection { get; set; }

        public MenuEditType menuEditType
        {
            get
            {
                return this._menuEditType;
            }
            set
            {
                this._menuEditType = value;
            }
        }
        /// <summary>
        /// Read only in InitializeMenuUI, where it seeds the filter combo's ModalityString.
        /// Changing it after construction does not reach the combo.
        /// </summary>
        private string _filter = "";
        public string Filter
        {
            get
            {
                return this._filter;
            }
            set
            {
                this._filter = value;
            }
        }
        private string _splitString = ";";
        public string splitString
        {
            get
            {
                return this._splitString;
            }
            set
            {
                this._splitString = value;
            }
        }
        /// <summary>
        /// Read only in InitializeMenuUI: when false, the filter combo is put in RadioControl mode,
        /// so it allows a single choice.
        /// </summary>
        public bool MutliSelected { get; set; }
        /// <summary>
        /// Read each time MenuStatus is set. It decides whether the Add, Add Sub Item and Delete
        /// buttons are visible, and whether the type and style combos can be changed.
        /// </summary>
        public bool EnableAddAndRemove { get; set; }

        #endregion Common Properties

        #region Initialize UserContol

        /// <summary>
        /// Constructors that take no multiselected argument leave MutliSelected false. Those
        /// without a filter keep Filter as an empty string, and those without enableEdit keep
        /// EnableAddAndRemove false.
        /// </summary>
        public UCMenuEdit(MenusCollection menucoll, MenuEditType meType, bool enableEdit, string filter, bool multiselected)
        {
            this.menuCollection = menucoll;
            this.menuEditType = meType;
            this.EnableAddAndRemove = enableEdit;
            this.Filter = filter;
            this.MutliSelected = multiselected;
            this.Initialize();
        }

        /// <summary>
        /// Adding and removing are enabled exactly when a function collection is supplied, because
        /// the Add buttons need it to offer entries to pick from.
        /// </summary>
        public UCMenuEdit(MenusCollection menucoll, MenusCollection functioncoll, MenuEditType meType, string filter, bool multiselected)
        {
            this.menuCollection = menucoll;
            this.menuEditType = meType;
            this.functionCollection = functioncoll;
            this.EnableAddAndRemove = (functionCollection != null);
            this.Filter = filter;
            this.MutliSelected = multiselected;
            this.Initialize();
        }

        public UCMenuEdit(MenusCollection menucoll, MenuEditType meType, bool enableEdit, string filter)
        {
            this.menuCollection = menucoll;
            this.menuEditType = meType;
            this.EnableAddAndRemove = enableEdit;
            this.Filter = filter;
            this.Initialize();
        }

        public UCMenuEdit(MenusCollection menucoll, MenuEditType meType, bool enableEdit)
        {
            this.menuCollection = menucoll;
            this.menuEditType = meType;
            this.EnableAddAndRemove = enableEdit;
            this.Initialize();
        }

        public UCMenuEdit(MenusCollection menucoll, MenuEditType meType)
        {
            this.menuCollection = menucoll;
            this.menuEditType = meType;
            this.Initialize();
        }

        public UCMenuEdit(MenusCollection menucoll)
        {
            this.menuCollection = menucoll;
            this.Initialize();
        }

        /// <summary>
        /// Leaves menuCollection null and keeps every property at its default. The strip is still
        /// built in Initialize from that null collection.
        /// </summary>
        public UCMenuEdit()
        {
            this.Initialize();
        }

        /// <summary>
        /// The order matters. The designer controls must exist before their texts and combos are
        /// filled, and InitializeMenuUI must create _toolStrip before InitializeMenu fills it and
        /// sets MenuStatus.
        /// </summary>
        private void Initialize()
        {
            this.InitializeComponent();
            this.InitializeUIResource();
            this.InitializeMenuUI();
            this.InitializeMenu();
            this.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Replaces the designer's default texts with localized ones. Two labels use shared keys
        /// and get a colon appended here.
        /// </summary>
        private void InitializeUIResource()
        {
            LocalizationMgt.LoadResource("");
            label_Menu_Name.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_NAME");
            label_Menu_Option.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_OPTION");
            label_Menu_Description.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_DESCRIPTION");
            label_Menu_DisplayText.Text = LocalizationMgt.GetString("RDWEPLUS_COMMON_TEXT_DISPLAYTEXT") + ":";
            label_Menu_TipText.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_TIPTEXT");
            label_Menu_ImageFileName.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_IMAGEFILENAME");
            label_Menu_Filter.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_FILTER");
            label_Menu_Checked.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_CHECKED");
            label_Menu_Visibled.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_VISIBLED");
            label_Menu_DisplayStyle.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_DISPLAYSTYLE");
            label_Menu_Type.Text = LocalizationMgt.GetString("RDWEPLUS_COMMON_TEXT_TYPE") + ":";
            label_Menu_RadioCheck.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_RADIOCHECK");
            button_Menu_AddItem.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_BUTTON_ADDITEM");
            button_Menu_AddSubItem.Text = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_BUTTON_ADDSUBITEM");
            button_Menu_Delete.Text = LocalizationMgt.GetString("RDWEPLUS_COMMON_FORM_BUTTON_DELETE");
            button_Menu_Ok.Text = LocalizationMgt.GetString("RDWEPLUS_COMMON_FORM_BUTTON_OK");
            button_Menu_Broswer.Text = LocalizationMgt.GetString("RDWEPLUS_COMMON_FORM_BUTTON_BROWSER");
        }

        /// <summary>
        /// Chooses the strip kind and the selectable display styles and item types from the edit
        /// type. For ToolsBar, the Checked and RadioCheck boxes are disabled because toolbar
        /// entries do not keep those flags.
        /// </summary>
        private void InitializeMenuUI()
        {
            if (menuEditType != MenuEditType.ToolsBar)
            {
                if (_toolStrip == null) _toolStrip = Menus.MenuStrip.CreateMenuStrip();
                checkBox_Menu_Checked.Enabled = checkBox_Menu_RadioChecked.Enabled = true;
            }
            else
            {
                if (_toolStrip == null) _toolStrip = ToolsStrip.CreateToolsStrip();
                checkBox_Menu_Checked.Enabled = checkBox_Menu_RadioChecked.Enabled = false;
            }

            // The strip is added after the panel. With Top and Fill docking, the strip takes the
            // top edge and the panel fills the space below it.
            _toolStrip.Dock = DockStyle.Top;

            this.Controls.Add(_toolStrip);
            panel_Menu.Dock = DockStyle.Fill;

            checkBox_Menu_Checked.Checked = checkBox_Menu_Visibled.Checked = checkBox_Menu_RadioChecked.Checked = false;

            this.comboBox_Menu_DisplayStyle.Items.Clear();

            // Only Menu and ToolsBar have cases here; any other edit type leaves the style combo
            // empty. Menus offer ImageAndText or Text, while toolbars offer Image or ImageAndText.
            switch (menuEditType)
            {
                case MenuEditType.Menu:
                    this.comboBox_Menu_DisplayStyle.Items.Add(ToolStripItemDisplayStyle.ImageAndText);
                    this.comboBox_Menu_DisplayStyle.Items.Add(ToolStripItemDisplayStyle.Text);
                    break;

                case MenuEditType.ToolsBar:
                    this.comboBox_Menu_DisplayStyle.Items.Add(ToolStripItemDisplayStyle.Image);
                    this.comboBox_Menu_DisplayStyle.Items.Add(ToolStripItemDisplayStyle.ImageAndText);
                    break;
            }

            this.comboBox_Menu_DisplayStyle.SelectedIndex = -1;

            this.comboBox_Menu_Type.Items.Clear();

            // Toolbars allow six item kinds and menus only MenuItem and Seperator.
            // CheckMenuInformation later requires one of these to be selected.
            switch (menuEditType)
            {
                case MenuEditType.Menu:
                    this.comboBox_Menu_Type.Items.Add(MenuType.MenuItem);
                    this.comboBox_Menu_Type.Items.Add(MenuType.Seperator);
                    break;

                case MenuEditType.ToolsBar:
                    this.comboBox_Menu_Type.Items.Add(MenuType.ButtonItem);
                    this.comboBox_Menu_Type.Items.Add(MenuType.DropDownButton);
                    this.comboBox_Menu_Type.Items.Add(MenuType.ComboBox);
                    this.comboBox_Menu_Type.Items.Add(MenuType.MenuItem);
                    this.comboBox_Menu_Type.Items.Add(MenuType.Seperator);
                    this.comboBox_Menu_Type.Items.Add(MenuType.SpliteButton);
                    break;
            }

            this.comboBox_Menu_Type.SelectedIndex = -1;

            // The filter combo receives the allowed filter values, joined by the splitString its
            // designer sets, and single- or multi-select mode.
            this.modalityComboBox_Menu_Filter.ModalityString = Filter;
            this.modalityComboBox_Menu_Filter.RadioControl = !MutliSelected;

            // Starts with an empty panel. InitializeMenu then sets MenuStatus to NULL, which
            // disables the fields.
            this.ClearMenuInformation();
        }

        /// <summary>
        /// Rebuilds the strip from menuCollection and resets the editor. It runs at startup and
        /// after every OK or Delete, so the strip always mirrors the collection, and any earlier
        /// selection is dropped.
        /// </summary>
        private void InitializeMenu()
        {
            this._toolStrip.Items.Clear();

            // Each created strip item is expected to carry its IMenuItem in Tag. The click handler
            // and the walk below rely on that link.
            ToolBarConfigHelper.CreateMenuStrip(_toolStrip, menuCollection);
            InitializeToolStripItemCollection(_toolStrip.Items);

            // Clearing the current item before setting the status matters. The NULL branch of the
            // MenuStatus setter does not read currentMenuItem, whereas the Edit branch would.
            currentMenuItem = null;
            MenuStatus = MenuEditStatus.NULL;
        }

        /// <summary>
        /// Walks the strip recursively through the drop-down items of menu items, drop-down buttons
        /// and split buttons, wiring every tagged item for selection.
        /// </summary>
        private void InitializeToolStripItemCollection(ToolStripItemCollection tsItemCollection)
        {
            if (tsItemCollection.Count == 0) return;

            foreach (ToolStripItem tsItem in tsItemCollection)
            {
                // Items without an IMenuItem tag are skipped together with their children, so they
                // cannot be selected for editing.
                IMenuItem menuItem = tsItem.Tag as IMenuItem;
                if (menuItem == null) continue;

                // Entries stored as hidden are still shown in the editor strip, so they can be
                // clicked and edited. Visibled itself is left unchanged.
                if (menuItem.Visibled == false)
                {
                    tsItem.Visible = true;
                }

                // When an item's stored type does not match its ToolStrip class, the cast yields
                // null. Such an item gets no click handler and its children are not visited.
                switch (menuItem.Type)
                {
                    case MenuType.MenuItem:
                        ToolStripMenuItem tsMenuItem = tsItem as ToolStripMenuItem;
                        if (tsMenuItem != null)
                        {
                            InitializeControl(tsMenuItem);
                            InitializeToolStripItemCollection(tsMenuItem.DropDownItems);
                        }
                        // Shows the stored Checked state on the rebuilt menu item, so the strip
                        // reflects it while editing.
                        if (menuItem.Checked)
                        {
                            ToolBarConfigHelper.SetToolStripItemCheckStatus(tsMenuItem, true);
                        }
                        break;

                    case MenuType.DropDownButton:
                        ToolStripDropDownButton tsDDButton = tsItem as ToolStripDropDownButton;
                        if (tsDDButton != null)
                        {
                            InitializeControl(tsDDButton);
                            InitializeToolStripItemCollection(tsDDButton.DropDownItems);
                        }
                        break;

                    case MenuType.SpliteButton:
                        ToolStripSplitButton tsSpButton = tsItem as ToolStripSplitButton;
                        if (tsSpButton != null)
                        {
                            InitializeControl(tsSpButton);
                            InitializeToolStripItemCollection(tsSpButton.DropDownItems);
                        }
                        break;

                    case MenuType.ButtonItem:

                        ToolStripButton tsButton = tsItem as ToolStripButton;
                        if (tsButton != null)
                        {
                            InitializeControl(tsButton);
                        }
                        break;

                    // ComboBox, Seperator and any other type are wired directly; they have no
                    // drop-down children to walk.
                    default:
                        InitializeControl(tsItem);
                        break;
                }
            }
        }

        /// <summary>
        /// Items without a Tag cannot be edited, so no handler is attached to them.
        /// </summary>
        private void InitializeControl(ToolStripItem menuitem)
        {
            if (menuitem == null || menuitem.Tag == null) return;
            // Unsubscribing first keeps exactly one handler, even when the same item passes
            // through here more than once.
            menuitem.Click -= new EventHandler(menuitem_Click);
            menuitem.Click += new EventHandler(menuitem_Click);
        }

        #endregion

        /// <summary>
        /// Makes the clicked entry the current one and enters edit mode. The Edit branch of the
        /// MenuStatus setter then fills the panel from that entry.
        /// </summary>
        private void menuitem_Click(object sender, EventArgs e)
        {
            ToolStripItem tsItem = sender as ToolStripItem;
            if (tsItem == null) return;
            IMenuItem menuItem = tsItem.Tag as IMenuItem;
            if (menuItem == null) return;
            // Must be set before MenuStatus, because the Edit branch reads currentMenuItem to show
            // its fields and its type.
            currentMenuItem = menuItem;
            this.MenuStatus = MenuEditStatus.Edit;
        }

        /// <summary>
        /// Blanks every field and deselects both combos. Every MenuStatus change calls it first, so
        /// no values carry over between modes.
        /// </summary>
        private void ClearMenuInformation()
        {
            this.textBox_Menu_Name.Text = "";
            this.textBox_Menu_Option.Text = "";
            this.textBox_Menu_Description.Text = "";
            this.textBox_Menu_DisplayText.Text = "";
            this.textBox_Menu_TipText.Text = "";
            this.textBox_Menu_ImageFileName.Text = "";
            this.checkBox_Menu_Checked.Checked = this.checkBox_Menu_RadioChecked.Checked = this.checkBox_Menu_Visibled.Checked = false;
            this.comboBox_Menu_DisplayStyle.SelectedIndex = -1;
            this.comboBox_Menu_Type.SelectedIndex = -1;
            this.modalityComboBox_Menu_Filter.Clear();
        }

        /// <summary>
        /// Copies one entry into the panel. It is used for the current entry in edit mode, and for
        /// the template picked in the selection form in add mode.
        /// </summary>
        private void ShowMenuInformation(IMenuItem menuItem)
        {
            if (menuItem.Type != MenuType.Seperator)
            {
                button_Menu_Broswer.Enabled = true;
            }
            else
            {
                button_Menu_Broswer.Enabled = false;
            }

            this.textBox_Menu_Name.Text = menuItem.Name;
            this.textBox_Menu_Option.Text = menuItem.OptionName;
            this.textBox_Menu_Description.Text = menuItem.Description;
            this.textBox_Menu_DisplayText.Text = menuItem.DisplayText;
            this.textBox_Menu_TipText.Text = menuItem.TipText;
            this.textBox_Menu_ImageFileName.Text = menuItem.ImageFileName;

            // Toolbars never show Checked or RadioChecked; the boxes are forced off and disabled
            // even if the entry holds true.
            if (menuEditType != MenuEditType.ToolsBar)
            {
                checkBox_Menu_Checked.Enabled = checkBox_Menu_RadioChecked.Enabled = true;
                // Setting Checked raises CheckedChanged when the value changes. That handler
                // enables or disables the radio box, and the next line then applies the stored
                // RadioChecked value.
                checkBox_Menu_Checked.Checked = menuItem.Checked;
                checkBox_Menu_RadioChecked.Checked = menuItem.RadioChecked;
            }
            else
            {
                checkBox_Menu_Checked.Enabled = checkBox_Menu_RadioChecked.Enabled = false;
                checkBox_Menu_Checked.Checked = false;
                checkBox_Menu_RadioChecked.Checked = false;
            }

            this.checkBox_Menu_Visibled.Checked = menuItem.Visibled;
            // The boxed enums are matched against the combo items by value, so a style or type
            // that is not offered for this edit type is not selected.
            this.comboBox_Menu_DisplayStyle.SelectedItem = menuItem.DisplayStyle;
            this.comboBox_Menu_Type.SelectedItem = menuItem.Type;
            this.modalityComboBox_Menu_Filter.Text = menuItem.Filter;
        }

        private void GetMenuInformation(IMenuItem menuItem)
        {
            // Callers must make sure the type combo holds a MenuType, because unboxing a null
            // SelectedItem throws; CheckMenuInformation ensures this before OK calls here. A
            // separator keeps only its type and stays visible: every other field is reset, so
            // turning an item into a separator discards its text, image and filter.
            if ((MenuType)this.comboBox_Menu_Type.SelectedItem != MenuType.Seperator)
            {
                menuItem.Name = this.textBox_Menu_Name.Text;
                menuItem.OptionName = this.textBox_Menu_Option.Text;
                menuItem.Description = this.textBox_Menu_Description.Text;
                menuItem.DisplayText = this.textBox_Menu_DisplayText.Text;
                menuItem.TipText = this.textBox_Menu_TipText.Text;
                // A blank or whitespace-only name is stored as an empty string rather than kept as
                // typed.
                if (this.textBox_Menu_ImageFileName.Text.Trim() == "")
                {
                    menuItem.ImageFileName = "";
                }
                else
                {
                    // The typed name is stored only if SkinManager resolves it to an image. For
                    // example, a name with no skin image is saved as an empty string instead of
                    // the typed text.
                    menuItem.ImageFileName = SkinManager.GetSkinImage(this.textBox_Menu_ImageFileName.Text) != null ? this.textBox_Menu_ImageFileName.Text : "";
                }
                menuItem.Checked = this.checkBox_Menu_Checked.Checked;
                menuItem.RadioChecked = this.checkBox_Menu_RadioChecked.Checked;
                menuItem.Visibled = this.checkBox_Menu_Visibled.Checked;
                // Unboxing needs a selected style. CheckMenuInformation rejects a non-separator
                // without one before OK reaches this line.
                menuItem.DisplayStyle = (ToolStripItemDisplayStyle)this.comboBox_Menu_DisplayStyle.SelectedItem;
                menuItem.Filter = this.modalityComboBox_Menu_Filter.Text;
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
                menuItem.DisplayStyle = ToolStripItemDisplayStyle.None;
                menuItem.Filter = "";
            }
            // The type is written after both branches, so a separator gets its type here too.
            menuItem.Type = (MenuType)this.comboBox_Menu_Type.SelectedItem;
        }

        /// <summary>
        /// Validates the panel before OK writes anything, showing one message and returning false
        /// at the first failure. A separator only needs its type; other entries also need fields
        /// that depend on the edit type and on the chosen display style.
        /// </summary>
        private bool CheckMenuInformation()
        {
            if (!(this.comboBox_Menu_Type.SelectedItem is MenuType))
            {
                MessageHelpers.MessageBoxHelper.PopMessage(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_MENUTYPENULL"), MessageHelpers.MessageType.Information);
                return false;
            }
            // Separators skip every other check, matching GetMenuInformation, which blanks their
            // fields.
            if ((MenuType)this.comboBox_Menu_Type.SelectedItem == MenuType.Seperator) return true;
            // Menus always need display text, and toolbars always need a resolvable skin image,
            // whatever display style is chosen.
            switch (menuEditType)
            {
                case MenuEditType.Menu:
                    if (this.textBox_Menu_DisplayText.Text.Trim() == "")
                    {
                        MessageHelpers.MessageBoxHelper.PopMessage(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_DISPLAYTEXTNULL"), MessageHelpers.MessageType.Information);
                        return false;
                    }
                    break;

                case MenuEditType.ToolsBar:
                    if (SkinManager.GetSkinImage(this.textBox_Menu_ImageFileName.Text) == null)
                    {
                        MessageHelpers.MessageBoxHelper.PopMessage(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_IMAGEFILENAMENULL"), MessageHelpers.MessageType.Information);
                        return false;
                    }
                    break;
            }
            // This check follows the type checks; GetMenuInformation unboxes this value for every
            // non-separator.
            if (!(this.comboBox_Menu_DisplayStyle.SelectedItem is ToolStripItemDisplayStyle))
            {
                MessageHelpers.MessageBoxHelper.PopMessage(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_DISPLAYSTYLENULL"), MessageHelpers.MessageType.Information);
                return false;
            }
            // For example, a menu entry with text "Open", style ImageAndText and no image passes.
            // With style Image and no image, it fails on the image message.
            switch ((ToolStripItemDisplayStyle)this.comboBox_Menu_DisplayStyle.SelectedItem)
            {
                case ToolStripItemDisplayStyle.Image:
                    if (SkinManager.GetSkinImage(this.textBox_Menu_ImageFileName.Text) == null)
                    {
                        MessageHelpers.MessageBoxHelper.PopMessage(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_IMAGEFILENAMENULL"), MessageHelpers.MessageType.Information);
                        return false;
                    }
                    break;

                case ToolStripItemDisplayStyle.ImageAndText:
                    // ImageAndText fails only when both the image and the text are missing. In
                    // that case the inner text check is reached first, so the text message is the
                    // one shown.
                    if (SkinManager.GetSkinImage(this.textBox_Menu_ImageFileName.Text) == null && this.textBox_Menu_DisplayText.Text.Trim() == "")
                    {
                        if (this.textBox_Menu_DisplayText.Text.Trim() == "")
                        {
                            MessageHelpers.MessageBoxHelper.PopMessage(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_DISPLAYTEXTNULL"), MessageHelpers.MessageType.Information);
                            return false;
                        }
                        if (SkinManager.GetSkinImage(this.textBox_Menu_ImageFileName.Text) == null)
                        {
                            MessageHelpers.MessageBoxHelper.PopMessage(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_IMAGEFILENAMENULL"), MessageHelpers.MessageType.Information);
                            return false;
                        }

                    }
                    break;

                case ToolStripItemDisplayStyle.Text:
                    if (this.textBox_Menu_DisplayText.Text.Trim() == "")
                    {
                        MessageHelpers.MessageBoxHelper.PopMessage(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_DISPLAYTEXTNULL"), MessageHelpers.MessageType.Information);
                        return false;
                    }
                    break;
            }
            return true;
        }

        #region MenuEdit_ButtonEvent

        /// <summary>
        /// Current mode of the panel. It is changed only through MenuStatus, whose setter updates
        /// the controls to match.
        /// </summary>
        private MenuEditStatus _menuEditStatus;

        /// <summary>
        /// The entry chosen on the strip. Edit writes into it, AddItem adds beside it, AddSubItem
        /// adds under it, and Delete removes it; InitializeMenu sets it back to null.
        /// </summary>
        private IMenuItem currentMenuItem;
        /// <summary>
        /// Every assignment reapplies the whole panel state, even when the value has not changed.
        /// Edit locks name and option, add modes lock only option, and NULL disables everything.
        /// </summary>
        private MenuEditStatus MenuStatus
        {
            get
            {
                return this._menuEditStatus;
            }
            set
            {
                this._menuEditStatus = value;

                switch (this._menuEditStatus)
                {
                    case MenuEditStatus.Edit:

                        // Clearing happens before the current entry is shown, so fields that entry
                        // leaves empty do not keep text from an earlier selection.
                        this.ClearMenuInformation();

                        // Name and option identify an existing entry, so they cannot be changed in
                        // edit mode.
                        this.textBox_Menu_Name.Enabled = false;
                        this.textBox_Menu_Option.Enabled = false;
                        this.textBox_Menu_Description.Enabled = true;
                        this.textBox_Menu_DisplayText.Enabled = true;
                        this.textBox_Menu_TipText.Enabled = true;
                        this.textBox_Menu_ImageFileName.Enabled = true;
                        // These boxes are enabled here first; ShowMenuInformation, called next,
                        // disables them again for ToolsBar.
                        this.checkBox_Menu_Checked.Enabled = true;
                        this.checkBox_Menu_RadioChecked.Enabled = true;
                        this.checkBox_Menu_Visibled.Enabled = true;
                        this.comboBox_Menu_DisplayStyle.Enabled = true;
                        this.comboBox_Menu_Type.Enabled = true;
                        this.modalityComboBox_Menu_Filter.Enabled = true;
                        
                        // Needs currentMenuItem to be non-null; menuitem_Click sets it before
                        // entering this mode.
                        this.ShowMenuInformation(this.currentMenuItem);

                        this.button_Menu_AddItem.Enabled = true;
                        this.button_Menu_AddSubItem.Enabled = true;
                        this.button_Menu_Delete.Enabled = true;
                        this.button_Menu_Ok.Enabled = true;
                        this.button_Menu_Broswer.Enabled = this.currentMenuItem.Type != MenuType.Seperator;

                        break;

                    // Both add modes share one layout. The Add buttons then fill the cleared panel
                    // from the picked template.
                    case MenuEditStatus.AddItem:
                    case MenuEditStatus.AddSubItem:

                        
                        this.ClearMenuInformation();

                        // A new entry needs its own name; OK rejects a name that already exists in
                        // the collection.
                        this.textBox_Menu_Name.Enabled = true;
                        this.textBox_Menu_Option.Enabled = false;
                        this.textBox_Menu_Description.Enabled = true;
                        this.textBox_Menu_DisplayText.Enabled = true;
                        this.textBox_Menu_TipText.Enabled = true;
                        this.textBox_Menu_ImageFileName.Enabled = true;
                        this.checkBox_Menu_Checked.Enabled = true;
                        this.checkBox_Menu_Visibled.Enabled = true;
                        this.comboBox_Menu_DisplayStyle.Enabled = true;
                        this.comboBox_Menu_Type.Enabled = true;
                        this.modalityComboBox_Menu_Filter.Enabled = true;

                        this.button_Menu_AddItem.Enabled = false;
                        this.button_Menu_AddSubItem.Enabled = false;
                        this.button_Menu_Delete.Enabled = false;
                        this.button_Menu_Ok.Enabled = true;
                        this.button_Menu_Broswer.Enabled = true;
                        break;

                    // Covers NULL and any other value. Nothing can be edited or saved until a
                    // strip item is clicked.
                    default:
                        this.ClearMenuInformation();

                        this.textBox_Menu_Option.Enabled = false;
                        this.textBox_Menu_Name.Enabled = false;
                        this.textBox_Menu_Description.Enabled = false;
                        this.textBox_Menu_DisplayText.Enabled = false;
                        this.textBox_Menu_TipText.Enabled = false;
                        this.textBox_Menu_ImageFileName.Enabled = false;
                        this.checkBox_Menu_Checked.Enabled = false;
                        this.checkBox_Menu_Visibled.Enabled = false;
                        this.comboBox_Menu_DisplayStyle.Enabled = false;
                        this.comboBox_Menu_Type.Enabled = false;
                        this.modalityComboBox_Menu_Filter.Enabled = false;

                        this.button_Menu_AddItem.Enabled = false;
                        this.button_Menu_AddSubItem.Enabled = false;
                        this.button_Menu_Delete.Enabled = false;
                        this.button_Menu_Ok.Enabled = false;
                        this.button_Menu_Broswer.Enabled = false;
                        break;
                }

                // Runs after the switch, so it overrides the combo Enabled values set there. With
                // adding allowed, the type and style combos stay enabled even in NULL mode;
                // without it they are locked. OK is always visible.
                if (this.EnableAddAndRemove)
                {
                    this.button_Menu_AddItem.Visible = true;
                    this.button_Menu_AddSubItem.Visible = true;
                    this.button_Menu_Delete.Visible = true;
                    this.button_Menu_Ok.Visible = true;
                    this.comboBox_Menu_Type.Enabled = true;
                    this.comboBox_Menu_DisplayStyle.Enabled = true;
                }
                else
                {
                    this.button_Menu_AddItem.Visible = false;
                    this.button_Menu_AddSubItem.Visible = false;
                    this.button_Menu_Delete.Visible = false;
                    this.button_Menu_Ok.Visible = true;
                    this.comboBox_Menu_DisplayStyle.Enabled = false;
                    this.comboBox_Menu_Type.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Validates first, then acts on the current mode. Each successful path calls
        /// InitializeMenu, which rebuilds the strip and returns the panel to NULL mode.
        /// </summary>
        private void button_Menu_Ok_Click(object sender, EventArgs e)
        {
            if (!CheckMenuInformation()) return;

            // A fresh entry is prepared up front but is used only by the two add modes.
            DrariRia.Common.Config.Menus.MenuItem menuItem = new DrariRia.Common.Config.Menus.MenuItem();

            switch (this.MenuStatus)
            {
                case MenuEditStatus.Edit:
                    // Edits the stored entry in place, so the change is already in menuCollection
                    // before the rebuild.
                    GetMenuInformation(currentMenuItem);
                    InitializeMenu();
                    break;

                case MenuEditStatus.AddItem:
                    GetMenuInformation(menuItem);
                    // The new entry's name must not already exist in the collection. On a clash, a
                    // message is shown and the panel stays in add mode with its contents kept.
                    if (menuCollection.GetMenuItem(menuItem.Name) != null)
                    {
                        MessageBox.Show(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_MENUNAMEISEXICT"));
                        return;
                    }
                    // AddItem makes a sibling of the current entry. With no parent, the entry goes
                    // to the top level of the collection; otherwise it goes under the parent,
                    // which is looked up again by name.
                    IMenuItem parentMenuItem = menuCollection.GetParent(currentMenuItem);
                    if (parentMenuItem == null)
                    {
                        ((XMLConfigLibrary.ConfigItemCollection)this.menuCollection).Add(menuItem);
                    }
                    else
                    {
                        this.menuCollection.GetMenuItem(parentMenuItem.Name).Items.Add(menuItem);
                    }

                    InitializeMenu();

                    break;

                case MenuEditStatus.AddSubItem:
                    GetMenuInformation(menuItem);
                    if (menuCollection.GetMenuItem(menuItem.Name) != null)
                    {
                        MessageBox.Show(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_MENUNAMEISEXICT"));
                        return;
                    }
                    // AddSubItem places the new entry directly under the current one, after the
                    // same name check.
                    this.currentMenuItem.Items.Add(menuItem);

                    InitializeMenu();

                    break;
            }
        }

        /// <summary>
        /// Needs a selected entry as the anchor for the new sibling. MenuStatus is set before the
        /// template is shown, because the setter clears the panel.
        /// </summary>
        private void button_Menu_AddItem_Click(object sender, EventArgs e)
        {
            if (currentMenuItem == null) return;

            MenuSelectedForm form = new MenuSelectedForm(this.functionCollection, menuCollection, menuEditType);
            DialogResult result = form.ShowDialog(this);
            if (result == DialogResult.OK && form.selectedMenuItem != null)
            {
                this.MenuStatus = MenuEditStatus.AddItem;
                this.ShowMenuInformation(form.selectedMenuItem);
            }
        }

        /// <summary>
        /// Same flow as Add, but OK will later place the new entry under the current one rather
        /// than beside it.
        /// </summary>
        private void button_Menu_AddSubItem_Click(object sender, EventArgs e)
        {
            if (currentMenuItem == null) return;

            MenuSelectedForm form = new MenuSelectedForm(this.functionCollection, menuCollection, menuEditType);
            DialogResult result = form.ShowDialog(this);
            if (result == DialogResult.OK && form.selectedMenuItem != null)
            {
                this.MenuStatus = MenuEditStatus.AddSubItem;
                this.ShowMenuInformation(form.selectedMenuItem);
            }
        }

        /// <summary>
        /// Asks for confirmation, then removes the current entry from the top level, or from its
        /// parent found by name, and rebuilds the strip.
        /// </summary>
        private void button_Menu_Delete_Click(object sender, EventArgs e)
        {
            if (currentMenuItem == null) return;

            if (MessageBox.Show(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_MESSAGEBOX_DELETEMENU"), this.Text, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                IMenuItem parent = this.menuCollection.GetParent(this.currentMenuItem);
                if (parent == null)
                {
                    ((XMLConfigLibrary.ConfigItemCollection)this.menuCollection).Remove((XMLConfigLibrary.XMLObject)this.currentMenuItem);
                }
                else
                {
                    this.menuCollection.GetMenuItem(parent.Name).Items.Remove((XMLConfigLibrary.XMLObject)this.currentMenuItem);
                }
                this.InitializeMenu();
            }
        }

        /// <summary>
        /// Lets the user pick an image from the skin folder. Only the file name is stored, so
        /// GetMenuInformation and CheckMenuInformation can resolve it through SkinManager.
        /// </summary>
        private void button_Menu_Broswer_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            try
            {
                dlg.Reset();
                // The dialog starts in the skin base folder, which is where the accepted files
                // must be.
                dlg.InitialDirectory = SkinManager.SkinBase;
                dlg.Title = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_OPENIMAGEFILENAMEDIALOG_TITLE");
                dlg.Multiselect = false;
                dlg.Filter = LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MENUEDIT_OPENIMAGEFILENAMEDIALOG_FILTER");
                // The dialog is disposed on every exit path, including cancel and the
                // InvalidOperationException case.
                if (dlg.ShowDialog(this) != DialogResult.OK) { dlg.Dispose();return; }

            }
            catch (InvalidOperationException ex)
            {
                dlg.Dispose();
                MessageHelpers.MessageBoxHelper.PopMessage(ex.Message, MessageHelpers.MessageType.Error);
                return;
            }
            // The directory is compared with SkinBase case-insensitively through ToUpper. For
            // example, a file picked directly in that folder yields just its name, while a file
            // from a subfolder clears the field.
            this.textBox_Menu_ImageFileName.Text = System.IO.Path.GetDirectoryName(dlg.FileName).ToUpper() == SkinManager.SkinBase.ToUpper() ? dlg.SafeFileName : "";
            dlg.Dispose();
        }

        #endregion

        /// <summary>
        /// RadioCheck is available only while Checked is on. Unchecking also clears RadioCheck, so
        /// an entry is never stored as radio-checked without being checked.
        /// </summary>
        private void checkBox_Menu_Checked_CheckedChanged(object sender, EventArgs e)
        {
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

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; base.Dispose then handles
            // the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_Menu = new System.Windows.Forms.Panel();
            this.button_Menu_AddSubItem = new System.Windows.Forms.Button();
            this.button_Menu_Broswer = new System.Windows.Forms.Button();
            this.button_Menu_Ok = new System.Windows.Forms.Button();
            this.button_Menu_Delete = new System.Windows.Forms.Button();
            this.button_Menu_AddItem = new System.Windows.Forms.Button();
            this.comboBox_Menu_Type = new System.Windows.Forms.ComboBox();
            this.comboBox_Menu_DisplayStyle = new System.Windows.Forms.ComboBox();
            this.checkBox_Menu_Visibled = new System.Windows.Forms.CheckBox();
            this.checkBox_Menu_Checked = new System.Windows.Forms.CheckBox();
            this.textBox_Menu_ImageFileName = new System.Windows.Forms.TextBox();
            this.textBox_Menu_TipText = new System.Windows.Forms.TextBox();
            this.textBox_Menu_DisplayText = new System.Windows.Forms.TextBox();
            this.textBox_Menu_Description = new System.Windows.Forms.TextBox();
            this.textBox_Menu_Option = new System.Windows.Forms.TextBox();
            this.textBox_Menu_Name = new System.Windows.Forms.TextBox();
            this.label_Menu_Option = new System.Windows.Forms.Label();
            this.label_Menu_Visibled = new System.Windows.Forms.Label();
            this.label_Menu_Name = new System.Windows.Forms.Label();
            this.label_Menu_Checked = new System.Windows.Forms.Label();
            this.label_Menu_DisplayStyle = new System.Windows.Forms.Label();
            this.label_Menu_Filter = new System.Windows.Forms.Label();
            this.label_Menu_TipText = new System.Windows.Forms.Label();
            this.label_Menu_DisplayText = new System.Windows.Forms.Label();
            this.label_Menu_Type = new System.Windows.Forms.Label();
            this.label_Menu_Description = new System.Windows.Forms.Label();
            this.label_Menu_ImageFileName = new System.Windows.Forms.Label();
            this.label_Menu_RadioCheck = new System.Windows.Forms.Label();
            this.checkBox_Menu_RadioChecked = new System.Windows.Forms.CheckBox();
            this.modalityComboBox_Menu_Filter = new DrariRia.UIElements.ComboBox.ModalityComboBox();
            this.panel_Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Menu
            // 
            this.panel_Menu.Controls.Add(this.button_Menu_AddSubItem);
            this.panel_Menu.Controls.Add(this.button_Menu_Broswer);
            this.panel_Menu.Controls.Add(this.button_Menu_Ok);
            this.panel_Menu.Controls.Add(this.button_Menu_Delete);
            this.panel_Menu.Controls.Add(this.button_Menu_AddItem);
            this.panel_Menu.Controls.Add(this.comboBox_Menu_Type);
            this.panel_Menu.Controls.Add(this.comboBox_Menu_DisplayStyle);
            this.panel_Menu.Controls.Add(this.checkBox_Menu_Visibled);
            this.panel_Menu.Controls.Add(this.checkBox_Menu_RadioChecked);
            this.panel_Menu.Controls.Add(this.checkBox_Menu_Checked);
            this.panel_Menu.Controls.Add(this.modalityComboBox_Menu_Filter);
            this.panel_Menu.Controls.Add(this.textBox_Menu_ImageFileName);
            this.panel_Menu.Controls.Add(this.textBox_Menu_TipText);
            this.panel_Menu.Controls.Add(this.textBox_Menu_DisplayText);
            this.panel_Menu.Controls.Add(this.textBox_Menu_Description);
            this.panel_Menu.Controls.Add(this.textBox_Menu_Option);
            this.panel_Menu.Controls.Add(this.textBox_Menu_Name);
            this.panel_Menu.Controls.Add(this.label_Menu_Option);
            this.panel_Menu.Controls.Add(this.label_Menu_Visibled);
            this.panel_Menu.Controls.Add(this.label_Menu_Name);
            this.panel_Menu.Controls.Add(this.label_Menu_RadioCheck);
            this.panel_Menu.Controls.Add(this.label_Menu_Checked);
            this.panel_Menu.Controls.Add(this.label_Menu_DisplayStyle);
            this.panel_Menu.Controls.Add(this.label_Menu_Filter);
            this.panel_Menu.Controls.Add(this.label_Menu_TipText);
            this.panel_Menu.Controls.Add(this.label_Menu_DisplayText);
            this.panel_Menu.Controls.Add(this.label_Menu_Type);
            this.panel_Menu.Controls.Add(this.label_Menu_Description);
            this.panel_Menu.Controls.Add(this.label_Menu_ImageFileName);
            this.panel_Menu.Location = new System.Drawing.Point(25, 44);
            this.panel_Menu.Name = "panel_Menu";
            this.panel_Menu.Size = new System.Drawing.Size(541, 238);
            this.panel_Menu.TabIndex = 4;
            // 
            // button_Menu_AddSubItem
            // 
            this.button_Menu_AddSubItem.Location = new System.Drawing.Point(277, 200);
            this.button_Menu_AddSubItem.Name = "button_Menu_AddSubItem";
            this.button_Menu_AddSubItem.Size = new System.Drawing.Size(104, 23);
            this.button_Menu_AddSubItem.TabIndex = 13;
            this.button_Menu_AddSubItem.Text = "Add Sub Item";
            this.button_Menu_AddSubItem.UseVisualStyleBackColor = true;
            this.button_Menu_AddSubItem.Click += new System.EventHandler(this.button_Menu_AddSubItem_Click);
            // 
            // button_Menu_Broswer
            // 
            this.button_Menu_Broswer.Location = new System.Drawing.Point(277, 154);
            this.button_Menu_Broswer.Name = "button_Menu_Broswer";
            this.button_Menu_Broswer.Size = new System.Drawing.Size(104, 23);
            this.button_Menu_Broswer.TabIndex = 14;
            this.button_Menu_Broswer.Text = "Browse(&B)...";
            this.button_Menu_Broswer.UseVisualStyleBackColor = true;
            this.button_Menu_Broswer.Click += new System.EventHandler(this.button_Menu_Broswer_Click);
            // 
            // button_Menu_Ok
            // 
            this.button_Menu_Ok.Location = new System.Drawing.Point(394, 200);
            this.button_Menu_Ok.Name = "button_Menu_Ok";
            this.button_Menu_Ok.Size = new System.Drawing.Size(104, 23);
            this.button_Menu_Ok.TabIndex = 14;
            this.button_Menu_Ok.Text = "OK";
            this.button_Menu_Ok.UseVisualStyleBackColor = true;
            this.button_Menu_Ok.Click += new System.EventHandler(this.button_Menu_Ok_Click);
            // 
            // button_Menu_Delete
            // 
            this.button_Menu_Delete.Location = new System.Drawing.Point(43, 200);
            this.button_Menu_Delete.Name = "button_Menu_Delete";
            this.button_Menu_Delete.Size = new System.Drawing.Size(104, 23);
            this.button_Menu_Delete.TabIndex = 11;
            this.button_Menu_Delete.Text = "Delete";
            this.button_Menu_Delete.UseVisualStyleBackColor = true;
            this.button_Menu_Delete.Click += new System.EventHandler(this.button_Menu_Delete_Click);
            // 
            // button_Menu_AddItem
            // 
            this.button_Menu_AddItem.Location = new System.Drawing.Point(160, 200);
            this.button_Menu_AddItem.Name = "button_Menu_AddItem";
            this.button_Menu_AddItem.Size = new System.Drawing.Size(104, 23);
            this.button_Menu_AddItem.TabIndex = 12;
            this.button_Menu_AddItem.Text = "Add";
            this.button_Menu_AddItem.UseVisualStyleBackColor = true;
            this.button_Menu_AddItem.Click += new System.EventHandler(this.button_Menu_AddItem_Click);
            // 
            // comboBox_Menu_Type
            // 
            this.comboBox_Menu_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Menu_Type.FormattingEnabled = true;
            this.comboBox_Menu_Type.Location = new System.Drawing.Point(388, 128);
            this.comboBox_Menu_Type.Name = "comboBox_Menu_Type";
            this.comboBox_Menu_Type.Size = new System.Drawing.Size(121, 20);
            this.comboBox_Menu_Type.TabIndex = 10;
            // 
            // comboBox_Menu_DisplayStyle
            // 
            this.comboBox_Menu_DisplayStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Menu_DisplayStyle.FormattingEnabled = true;
            this.comboBox_Menu_DisplayStyle.Location = new System.Drawing.Point(388, 96);
            this.comboBox_Menu_DisplayStyle.Name = "comboBox_Menu_DisplayStyle";
            this.comboBox_Menu_DisplayStyle.Size = new System.Drawing.Size(121, 20);
            this.comboBox_Menu_DisplayStyle.TabIndex = 9;
            // 
            // checkBox_Menu_Visibled
            // 
            this.checkBox_Menu_Visibled.AutoSize = true;
            this.checkBox_Menu_Visibled.Location = new System.Drawing.Point(388, 68);
            this.checkBox_Menu_Visibled.Name = "checkBox_Menu_Visibled";
            this.checkBox_Menu_Visibled.Size = new System.Drawing.Size(15, 14);
            this.checkBox_Menu_Visibled.TabIndex = 8;
            this.checkBox_Menu_Visibled.UseVisualStyleBackColor = true;
            // 
            // checkBox_Menu_Checked
            // 
            this.checkBox_Menu_Checked.AutoSize = true;
            this.checkBox_Menu_Checked.Location = new System.Drawing.Point(388, 39);
            this.checkBox_Menu_Checked.Name = "checkBox_Menu_Checked";
            this.checkBox_Menu_Checked.Size = new System.Drawing.Size(15, 14);
            this.checkBox_Menu_Checked.TabIndex = 7;
            this.checkBox_Menu_Checked.UseVisualStyleBackColor = true;
            this.checkBox_Menu_Checked.CheckedChanged += new System.EventHandler(this.checkBox_Menu_Checked_CheckedChanged);
            // 
            // textBox_Menu_ImageFileName
            // 
            this.textBox_Menu_ImageFileName.Location = new System.Drawing.Point(123, 155);
            this.textBox_Menu_ImageFileName.Name = "textBox_Menu_ImageFileName";
            this.textBox_Menu_ImageFileName.Size = new System.Drawing.Size(142, 21);
            this.textBox_Menu_ImageFileName.TabIndex = 5;
            // 
            // textBox_Menu_TipText
            // 
            this.textBox_Menu_TipText.Location = new System.Drawing.Point(123, 128);
            this.textBox_Menu_TipText.Name = "textBox_Menu_TipText";
            this.textBox_Menu_TipText.Size = new System.Drawing.Size(142, 21);
            this.textBox_Menu_TipText.TabIndex = 4;
            // 
            // textBox_Menu_DisplayText
            // 
            this.textBox_Menu_DisplayText.Location = new System.Drawing.Point(123, 96);
            this.textBox_Menu_DisplayText.Name = "textBox_Menu_DisplayText";
            this.textBox_Menu_DisplayText.Size = new System.Drawing.Size(142, 21);
            this.textBox_Menu_DisplayText.TabIndex = 3;
            // 
            // textBox_Menu_Description
            // 
            this.textBox_Menu_Description.Location = new System.Drawing.Point(123, 66);
            this.textBox_Menu_Description.Name = "textBox_Menu_Description";
            this.textBox_Menu_Description.Size = new System.Drawing.Size(142, 21);
            this.textBox_Menu_Description.TabIndex = 2;
            // 
            // textBox_Menu_Option
            // 
            this.textBox_Menu_Option.Location = new System.Drawing.Point(123, 37);
            this.textBox_Menu_Option.Name = "textBox_Menu_Option";
            this.textBox_Menu_Option.Size = new System.Drawing.Size(142, 21);
            this.textBox_Menu_Option.TabIndex = 1;
            // 
            // textBox_Menu_Name
            // 
            this.textBox_Menu_Name.Location = new System.Drawing.Point(123, 10);
            this.textBox_Menu_Name.Name = "textBox_Menu_Name";
            this.textBox_Menu_Name.Size = new System.Drawing.Size(142, 21);
            this.textBox_Menu_Name.TabIndex = 0;
            // 
            // label_Menu_Option
            // 
            this.label_Menu_Option.AutoSize = true;
            this.label_Menu_Option.Location = new System.Drawing.Point(25, 40);
            this.label_Menu_Option.Name = "label_Menu_Option";
            this.label_Menu_Option.Size = new System.Drawing.Size(47, 12);
            this.label_Menu_Option.TabIndex = 1;
            this.label_Menu_Option.Text = "Option:";
            // 
            // label_Menu_Visibled
            // 
            this.label_Menu_Visibled.AutoSize = true;
            this.label_Menu_Visibled.Location = new System.Drawing.Point(285, 71);
            this.label_Menu_Visibled.Name = "label_Menu_Visibled";
            this.label_Menu_Visibled.Size = new System.Drawing.Size(47, 12);
            this.label_Menu_Visibled.TabIndex = 2;
            this.label_Menu_Visibled.Text = "Enable:";
            // 
            // label_Menu_Name
            // 
            this.label_Menu_Name.AutoSize = true;
            this.label_Menu_Name.Location = new System.Drawing.Point(25, 10);
            this.label_Menu_Name.Name = "label_Menu_Name";
            this.label_Menu_Name.Size = new System.Drawing.Size(35, 12);
            this.label_Menu_Name.TabIndex = 0;
            this.label_Menu_Name.Text = "Name:";
            // 
            // label_Menu_Checked
            // 
            this.label_Menu_Checked.AutoSize = true;
            this.label_Menu_Checked.Location = new System.Drawing.Point(285, 40);
            this.label_Menu_Checked.Name = "label_Menu_Checked";
            this.label_Menu_Checked.Size = new System.Drawing.Size(53, 12);
            this.label_Menu_Checked.TabIndex = 1;
            this.label_Menu_Checked.Text = "Checked:";
            // 
            // label_Menu_DisplayStyle
            // 
            this.label_Menu_DisplayStyle.AutoSize = true;
            this.label_Menu_DisplayStyle.Location = new System.Drawing.Point(285, 101);
            this.label_Menu_DisplayStyle.Name = "label_Menu_DisplayStyle";
            this.label_Menu_DisplayStyle.Size = new System.Drawing.Size(83, 12);
            this.label_Menu_DisplayStyle.TabIndex = 0;
            this.label_Menu_DisplayStyle.Text = "DisplayStyle:";
            // 
            // label_Menu_Filter
            // 
            this.label_Menu_Filter.AutoSize = true;
            this.label_Menu_Filter.Location = new System.Drawing.Point(285, 10);
            this.label_Menu_Filter.Name = "label_Menu_Filter";
            this.label_Menu_Filter.Size = new System.Drawing.Size(47, 12);
            this.label_Menu_Filter.TabIndex = 0;
            this.label_Menu_Filter.Text = "Filter:";
            // 
            // label_Menu_TipText
            // 
            this.label_Menu_TipText.AutoSize = true;
            this.label_Menu_TipText.Location = new System.Drawing.Point(25, 131);
            this.label_Menu_TipText.Name = "label_Menu_TipText";
            this.label_Menu_TipText.Size = new System.Drawing.Size(29, 12);
            this.label_Menu_TipText.TabIndex = 0;
            this.label_Menu_TipText.Text = "Tip:";
            // 
            // label_Menu_DisplayText
            // 
            this.label_Menu_DisplayText.AutoSize = true;
            this.label_Menu_DisplayText.Location = new System.Drawing.Point(25, 99);
            this.label_Menu_DisplayText.Name = "label_Menu_DisplayText";
            this.label_Menu_DisplayText.Size = new System.Drawing.Size(77, 12);
            this.label_Menu_DisplayText.TabIndex = 1;
            this.label_Menu_DisplayText.Text = "DisplayText:";
            // 
            // label_Menu_Type
            // 
            this.label_Menu_Type.AutoSize = true;
            this.label_Menu_Type.Location = new System.Drawing.Point(285, 131);
            this.label_Menu_Type.Name = "label_Menu_Type";
            this.label_Menu_Type.Size = new System.Drawing.Size(65, 12);
            this.label_Menu_Type.TabIndex = 1;
            this.label_Menu_Type.Text = "Menu Type:";
            // 
            // label_Menu_Description
            // 
            this.label_Menu_Description.AutoSize = true;
            this.label_Menu_Description.Location = new System.Drawing.Point(25, 69);
            this.label_Menu_Description.Name = "label_Menu_Description";
            this.label_Menu_Description.Size = new System.Drawing.Size(77, 12);
            this.label_Menu_Description.TabIndex = 0;
            this.label_Menu_Description.Text = "Description:";
            // 
            // label_Menu_ImageFileName
            // 
            this.label_Menu_ImageFileName.AutoSize = true;
            this.label_Menu_ImageFileName.Location = new System.Drawing.Point(25, 159);
            this.label_Menu_ImageFileName.Name = "label_Menu_ImageFileName";
            this.label_Menu_ImageFileName.Size = new System.Drawing.Size(89, 12);
            this.label_Menu_ImageFileName.TabIndex = 1;
            this.label_Menu_ImageFileName.Text = "ImageFileName:";
            // 
            // label_Menu_RadioCheck
            // 
            this.label_Menu_RadioCheck.AutoSize = true;
            this.label_Menu_RadioCheck.Location = new System.Drawing.Point(421, 41);
            this.label_Menu_RadioCheck.Name = "label_Menu_RadioCheck";
            this.label_Menu_RadioCheck.Size = new System.Drawing.Size(71, 12);
            this.label_Menu_RadioCheck.TabIndex = 1;
            this.label_Menu_RadioCheck.Text = "RadioCheck:";
            // 
            // checkBox_Menu_RadioChecked
            // 
            this.checkBox_Menu_RadioChecked.AutoSize = true;
            this.checkBox_Menu_RadioChecked.Location = new System.Drawing.Point(494, 40);
            this.checkBox_Menu_RadioChecked.Name = "checkBox_Menu_RadioChecked";
            this.checkBox_Menu_RadioChecked.Size = new System.Drawing.Size(15, 14);
            this.checkBox_Menu_RadioChecked.TabIndex = 7;
            this.checkBox_Menu_RadioChecked.UseVisualStyleBackColor = true;
            // 
            // modalityComboBox_Menu_Filter
            // 
            this.modalityComboBox_Menu_Filter.DropDownHeight = 1;
            this.modalityComboBox_Menu_Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modalityComboBox_Menu_Filter.FormattingEnabled = true;
            this.modalityComboBox_Menu_Filter.IntegralHeight = false;
            this.modalityComboBox_Menu_Filter.Location = new System.Drawing.Point(388, 10);
            this.modalityComboBox_Menu_Filter.ModalityString = null;
            this.modalityComboBox_Menu_Filter.Name = "modalityComboBox_Menu_Filter";
            this.modalityComboBox_Menu_Filter.RadioControl = false;
            this.modalityComboBox_Menu_Filter.Size = new System.Drawing.Size(121, 20);
            this.modalityComboBox_Menu_Filter.splitString = ";";
            this.modalityComboBox_Menu_Filter.TabIndex = 6;
            // 
            // UCMenuEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_Menu);
            this.Name = "UCMenuEdit";
            this.Size = new System.Drawing.Size(596, 317);
            this.panel_Menu.ResumeLayout(false);
            this.panel_Menu.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private Panel panel_Menu;
        private Button button_Menu_AddSubItem;
        private Button button_Menu_Ok;
        private Button button_Menu_Delete;
        private Button button_Menu_AddItem;
        /// <summary>
        /// A drop-down list of boxed MenuType values; GetMenuInformation and CheckMenuInformation
        /// unbox its SelectedItem.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_Menu_Type;
        private System.Windows.Forms.ComboBox comboBox_Menu_DisplayStyle;
        private CheckBox checkBox_Menu_Visibled;
        private CheckBox checkBox_Menu_Checked;
        /// <summary>
        /// Its Text holds the entry's filter string. ShowMenuInformation writes to it and
        /// GetMenuInformation reads from it.
        /// </summary>
        private ModalityComboBox modalityComboBox_Menu_Filter;
        private System.Windows.Forms.TextBox textBox_Menu_ImageFileName;
        private System.Windows.Forms.TextBox textBox_Menu_TipText;
        private System.Windows.Forms.TextBox textBox_Menu_DisplayText;
        private System.Windows.Forms.TextBox textBox_Menu_Description;
        private System.Windows.Forms.TextBox textBox_Menu_Option;
        private System.Windows.Forms.TextBox textBox_Menu_Name;
        private Label label_Menu_Option;
        private Label label_Menu_Visibled;
        private Label label_Menu_Name;
        private Label label_Menu_Checked;
        private Label label_Menu_DisplayStyle;
        private Label label_Menu_Filter;
        private Label label_Menu_TipText;
        private Label label_Menu_DisplayText;
        private Label label_Menu_Type;
        private Label label_Menu_Description;
        private Label label_Menu_ImageFileName;
        /// <summary>
        /// Enabled only when the current entry is not a separator, since separators carry no image.
        /// </summary>
        private Button button_Menu_Broswer;
        private CheckBox checkBox_Menu_RadioChecked;
        private Label label_Menu_RadioCheck;
    }

}
