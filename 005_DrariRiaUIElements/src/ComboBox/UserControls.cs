/*
 * Three WinForms selection controls, each derived from a standard control. ComboBoxEx widens its
 * drop-down to fit its longest item and calls OnSelectedItemChanged whenever it loses focus.
 * ModalityComboBox keeps its own list almost invisible. On click it shows a popup menu of commands
 * built from a delimited string, and the checked commands are joined into a single item that
 * becomes its Text. ModalityPanel splits the same kind of string into check boxes or radio buttons
 * laid out in wrapping rows, reads and writes its Text as the joined Tag values of the checked
 * controls, and raises OnSelectedTextChange when one is clicked.
 */
namespace DrariRia.UIElements.ComboBox
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DrariRia.UIElements.Controls;
    using DrariRia.UIElements.Menus.PopupMenu;
    using DrariRia.UIElements.Resources;

    /// <summary>
    /// 检查单ComboBox
    /// </summary>
    public class ComboBoxEx : System.Windows.Forms.ComboBox
    {
        /// <summary>
        /// Nothing in this class calls this method, so it is meant to be called from outside once
        /// Items are filled, since both steps read the current item list.
        /// </summary>
        public virtual void Initialize()
        {
            // Widening runs first, so its scroll-bar test compares the item count with the
            // MaxDropDownItems value from before the adjustment below.
            AdjustComboBoxDropDownListWidth();
            // With no items, the limit is left as it is, because MaxDropDownItems rejects zero; it
            // also rejects more than 100, so a longer list shows 100 rows.
            if (this.Items.Count > 0)
                this.MaxDropDownItems = Math.Min(this.Items.Count, 100);
        }


        /// <summary>
        /// 自动调整ComboBox 的下拉宽度以适应最长的代码名称．
        /// </summary>
        private void AdjustComboBoxDropDownListWidth()
        {
            // Declared outside the try so the finally block can dispose it even when measuring
            // throws.
            System.Drawing.Graphics g = null;
            try
            {
                // Starting from the control's own width keeps the drop-down from ever being
                // narrower than the box.
                int maxWidth = this.Width;
                g = this.CreateGraphics();
                System.Drawing.Font font = this.Font;
                // The scroll-bar width is added only when there are more items than visible rows,
                // because only then does the list show a bar.
                int vertScrollBarWidth =
                    (this.Items.Count > this.MaxDropDownItems)
                    ? SystemInformation.VerticalScrollBarWidth : 0;

                int newWidth;
                System.Drawing.SizeF s;
                foreach (object item in this.Items)
                {
                    if (item != null)
                    {
                        s = g.MeasureString (item.ToString (), font);
                        // Example: an item measuring 150.4 px with a 17 px scroll bar gives
                        // (int)150.4 + 17 = 167, which replaces a box width of 120.
                        newWidth = (int)s.Width + vertScrollBarWidth ;
                        if (maxWidth < newWidth)
                            maxWidth = newWidth;
                    }
                }
                // Any exception skips this assignment and is swallowed below, leaving the previous
                // DropDownWidth.
                this.DropDownWidth = maxWidth;
            }
            catch (System.Exception)
            { 
                //// ignore 
            }
            finally
            {
                if (g != null)
                    g.Dispose ();
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Runs on every focus loss, even when the selection did not change.
            this.OnSelectedItemChanged(new EventArgs());
        }
    }

    /// <summary>
    /// 检查部位选择下拉选单动态显示模式
    /// </summary>
    public class ModalityComboBox : System.Windows.Forms.ComboBox,IModalityList
    {
     

        /// <summary>
        /// modality 选项清单
        /// </summary>
        private ArrayList modalityList;
     
        /// <summary>
        /// 造影部位选单
        /// </summary>
        private PopupMenu popupMenu;

        /// <summary>
        /// Passed to Convert.ToChar when splitting, so it must be exactly one character, since
        /// Convert.ToChar throws for any other length.
        /// </summary>
        private string _splitString = ";";
        public string splitString
        {
            set
            {
                _splitString = value;
            }
            get
            {
                return _splitString;
            }
        }

        /// <summary>
        /// Delimited list of choices. With the empty default, the menu holds only the separator and
        /// the clear command.
        /// </summary>
        private string _modalitystring = "";

        public ModalityComboBox()
        {
            this.Initialize();
        }

        public ModalityComboBox(string modalitystring)
        {
            this._modalitystring = modalitystring;
            this.Initialize();
        }


        private void Initialize()
        {
            DrariRia.UIElements.Resources.LocalizationMgt.LoadResource("");
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            // DropDownList stops typing, so Text only ever comes from Items. The one-pixel
            // drop-down leaves the popup menu as the real chooser.
            this.DropDownHeight = 1;
            // False means several commands can be checked at once.
            this.RadioControl = false; ;
        }


        /// <summary>
        /// 取得 modality 选项清单
        /// </summary>
        private void GetModalityList()
        {
            if (modalityList == null)
            {
                modalityList = new ArrayList();
            }
            // Cleared on each call so that a rebuild does not duplicate entries.
            modalityList.Clear();
            if (string.IsNullOrEmpty(this._modalitystring)) { return; }
            // This list is split by splitString, while SetText splits both strings by
            // UISetting.DefaultDelimiter.Delimiter.
            string[] splitstring = this._modalitystring.Split(Convert.ToChar(this.splitString));
            foreach (string s in splitstring)
                modalityList.Add(s);
        }

     
        /// <summary>
        /// 取得检查部位选单
        /// </summary>
        /// <returns></returns>
        private PopupMenu GetModalityPopupMenu()
        {
            // Built only once. Handlers are attached once here, and later ModalityString changes
            // do not alter the commands of a menu already built.
            if (popupMenu == null)
            {
                // The menu takes the control's width at the moment it is first built.
                popupMenu = new PopupMenu(this.Width);
                this.GetModalityList();
              
                foreach (string s in modalityList)
                {
                    // Blank entries are skipped. For example "CT;MR;" splits into "CT", "MR" and
                    // "", and only two commands are made.
                    if (s.Trim() != "")
                        popupMenu.MenuCommands.Add(CreateMenuCommand(s));
                }
                // The separator marks the end of the choice commands, and SelectAll stops at it.
                popupMenu.MenuCommands.Add(new MenuCommand("-"));

                MenuCommand mc = new MenuCommand(LocalizationMgt.GetString("RDWEPLUS_CONTROLS_MODALITYCOMBOBOX_MENU_CLEAR"));
                mc.Click += new EventHandler(this.ClearMenuCommand_Click);
                popupMenu.MenuCommands.Add(mc);

                popupMenu.Selected += new CommandHandler(this.popupMenu_Selected);
                popupMenu.OnSelectedChange += new EventHandler(popupMenu_OnSelectedChange);
            }

            string[] spiltvalue;
            // In multi-select mode Text "CT;MR" checks both CT and MR. In radio mode the whole
            // Text must match one command.
            if (!this.RadioControl)
                spiltvalue = this.Text.Split(Convert.ToChar(this.splitString));
            else
                spiltvalue = new string[] { this.Text };

            // Matching ignores case. Every check is cleared first, so the checks follow Text even
            // after code has set it.
            foreach (MenuCommand mc in popupMenu.MenuCommands)
            {
                mc.Checked = false;
                foreach (string s in spiltvalue)
                {
                    if (mc.Text.ToLower()==s.ToLower())
                    {
                        mc.Checked = true;
                        break;
                    }
                }
            }
            return popupMenu;
        }

        /// <summary>
        /// Raised only in radio mode, with null event arguments.
        /// </summary>
        public event EventHandler OnSelectedChange;

        void popupMenu_OnSelectedChange(object sender, EventArgs e)
        {
            // In multi-select mode the menu's selection-change notification is ignored, so the
            // menu stays open for more clicks.
            if (this.RadioControl)
                this.OnSelectedChangeThread();
        }
        private void OnSelectedChangeThread()
        {
            if (OnSelectedChange != null)
                this.OnSelectedChange(this, null);
            // The native list is closed after handlers run.
            this.DroppedDown = false;
        }

        /// <summary>
        /// 处理清除选单时的事件。当鼠标点击到清除选单时会触发
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件信息</param>
        private void ClearMenuCommand_Click(object sender, EventArgs e)
        {
            // Unchecks every command and closes the menu. This handler itself leaves Items and
            // Text untouched.
            foreach (MenuCommand m in popupMenu.MenuCommands)
            {
                if (m.Checked)
                {
                    m.Checked = false;
                }
            }
            popupMenu.Dismiss();
        }

        /// <summary>
        /// 处理检查部位弹出选单鼠标点击选单项目的事件。鼠标点击检查部位弹出选单会触发
        /// </summary>
        /// <param name="item">被点击的选单项目</param>
        private void popupMenu_Selected(MenuCommand item)
        {
            // Joins checked commands in menu order, not click order. With CT and MR checked and
            // ";" as splitString the result is "CT;MR". With none checked it is "".
            string text = "";
            foreach (MenuCommand m in popupMenu.MenuCommands)
            {
                if (m.Checked)
                {
                    if (text.Length > 0) { text += this.splitString; }
                    text += m.Text;
                }
            }
            // The list always ends up holding exactly this one item, selected so that Text shows
            // it.
            this.Items.Clear();
            this.Items.Add(text);
            this.SelectedIndex = 0;
        }

        /// <summary>
        /// 创建一个指定文本的 MenuCommand 对象
        /// </summary>
        /// <param name="text">MenuCommand 文本</param>
        /// <returns>返回新创建的 MenuCommand 对象</returns>
        private MenuCommand CreateMenuCommand(string text)
        {
           // A "|" inside an entry is shown as the current splitString in the command's text.
           MenuCommand m = new MenuCommand(text.Replace("|",this.splitString));
            // The radio look is fixed when the command is created.
            m.RadioCheck = this.RadioControl;
            return m;
        }

        /// <summary>
        /// 以单选模式设置本控件的布尔值
        /// </summary>
        public bool RadioControl { get; set; }
       

        public override string Text
        {
            get
            {
                // Only trailing ';' characters are trimmed, whatever splitString holds.
                return base.Text.TrimEnd(';');
            }
            set
            {
                if (value == null) { value = ""; }
                // Comparison is against the trimmed getter value, so an unchanged value does
                // nothing.
                if (this.Text == value) { return; }

                SetText(value);
            }
        }


        private void SetText(string text)
        {
            // Keeps only parts that match a choice (ignoring case), in the order of the given
            // text, spelled as in the choice list and joined with splitString. If the default
            // delimiter is ";", choices "CT;MR;US" and text "mr;ct;XR" give "MR;CT".
            string selstr = "";

            if (!string.IsNullOrEmpty(text))
            {
                string[] textarr = text.Split( UISetting.DefaultDelimiter.Delimiter );
                string[] array = _modalitystring.Split( UISetting.DefaultDelimiter.Delimiter );

                foreach (string t in textarr)
                {
                    foreach (string s in array)
                    {
                        if (s.ToLower() == t.ToLower())
                        {
                            if (selstr !="")
                                selstr += splitString;
                            selstr += s;
                        }
                    }
                }
            }

            // When nothing matches, including an empty value, Items are left alone and the
            // previous Text remains. Clear is the way to empty it.
            if (!string.IsNullOrEmpty( selstr ))
            {
                if (this.Items.Count == 0)
                {
                    this.Items.Add(selstr);
                }
                else
                {
                    // Replaces the first item instead of adding one, so the list keeps a single
                    // entry.
                    this.Items[0] = selstr;
                }

                // Selection is set only when it differs, which avoids raising selection events
                // again.
                if (this.SelectedIndex != 0)
                    this.SelectedIndex = 0;
            }
        }

        public void SelectAll()
        {
            // The menu is built if needed. The modality commands, which come before the separator,
            // are checked, and Text is joined from them as a click would.
            PopupMenu m = this.GetModalityPopupMenu();
            if (m != null)
            {
                foreach (MenuCommand item in m.MenuCommands)
                {
                    if (item.Text == "-") break;
                    item.Checked = true;
                }
                this.popupMenu_Selected(null);
            }  
        }

        public void Clear()
        {
            // Builds the menu if needed and unchecks every command, including the separator and
            // the clear command.
            PopupMenu m = this.GetModalityPopupMenu();
            if (m != null)
            {
                foreach (MenuCommand item in m.MenuCommands)
                {
                    item.Checked = false;
                }
            }

            // A single empty item is selected so that Text reads "".
            this.Items.Clear();
            this.Items.Add("");
            this.SelectedIndex = 0;
        }

        /// <summary>
        /// Setting this after the menu exists does not change its commands, because
        /// GetModalityPopupMenu only builds the menu when none exists.
        /// </summary>
        [Category("Appearance")]
        public string ModalityString
        {
            get { return this._modalitystring; }
            set { this._modalitystring = value; }
        }
 

        #region 事件

        /// <summary>
        /// 当鼠标点击控件时，弹出造影部位弹出选单
        /// </summary>
        /// <param name="e">事件信息</param>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The combo's own one-pixel list is closed first, as it would hold the mouse (under
            // Mono it opens once the combo has an item).
            this.DroppedDown = false;
            // Opens at the screen position of the combo's bottom-left corner. GetModalityPopupMenu
            // re-syncs the checks from Text on each open.
            this.GetModalityPopupMenu().TrackPopup(this.PointToScreen(new Point(0, this.Height)));
       }
     
        #endregion
    }

    /// <summary>
    /// 检查部位选项面板
    /// </summary>
    public class ModalityPanel : System.Windows.Forms.Panel,IModalityList
    {
        /// <summary>
        /// Handlers receive the panel's joined Text.
        /// </summary>
        public delegate void OnSelectedTextChangeEvent(string selectedText);
        public event OnSelectedTextChangeEvent OnSelectedTextChange;

        /// <summary>
        /// modality 选项清单
        /// </summary>
        private ArrayList modalityList;

        /// <summary>
        /// Holds the option controls between layout passes so that RefreshControls can re-add the
        /// same instances.
        /// </summary>
        private ArrayList controlList;
        /// <summary>
        /// Width of each option control. It stays 60 until GetModalityList measures a non-empty
        /// choice.
        /// </summary>
        private int width = 60;

        string _splitString = ";";
        /// <summary>
        /// Choice values and the optional display labels, matched by position.
        /// </summary>
        string _valuesstring = "";
        string _displaystrings = "";
        bool _radioControl;
        

        public ModalityPanel()
        {
            // The ModalityString and RadioControl setters each run Initialize, so the controls are
            // built three times.
            this.ModalityString = DrariRia.UIElements.UISetting.DefaultSetting.ModalityString;
            this.RadioControl = false;
            this.Initialize();
        }
     

        public void Initialize()
        {
            GetModalityList();
            GetControlList();
            RefreshControls();
        }

        private void RefreshControls()
        {
            // Controls.Clear removes the controls without disposing them. controlList keeps the
            // same instances for the re-add. Layout stays suspended meanwhile: each remove or add
            // would lay the panel out, which calls this method again (under Mono without end).
            this.SuspendLayout();
            this.Controls.Clear();
            
            // Example: with panel width 200 and controls 60 wide, the first goes at 2 (2+120<200),
            // the second at 62 (62+120<200), the third at 122, after which 122+120>=200 starts a
            // new row at left 2. That gives three per row.
            int top= 0;
            int left= 2;
            foreach (Control control in controlList)
            {
                control.Left = left;
                control.Top = top;
                this.Controls.Add(control);

                if (left + control.Width * 2 < this.Width)
                {
                    left += control.Width;
                }
                else
                {
                    top+=control.Height;
                    left = 2;
                }
            }
            // Passing false avoids forcing a new layout pass, which would re-enter this method.
            this.ResumeLayout(false);
        }

        private RadioButton CreateRadioButton(string text, string value)
        {
            // Name and Tag hold the value and Text holds the label. The Text getter reads Tag.
            RadioButton rb = new RadioButton() {Text=text,Name=value,Width = this.width,Tag=value }; 
            // Hooked to Click, not CheckedChanged, so setting Text, Clear and rebuilds raise no
            // event. SelectAll raises it explicitly.
            rb.Click +=new EventHandler(btn_Click); 
            return rb;   
        }

        void btn_Click(object sender, EventArgs e)
        {
            this.putTextChangeEvent();
        }
        private void putTextChangeEvent()
        {
            if (OnSelectedTextChange != null)
                OnSelectedTextChange(this.Text);
        }
        
        private CheckBox CreateCheckBox(string text, string value)
        {
            CheckBox cb = new CheckBox() {Text=text,Name=value,  Width = this.width , Tag = value }; 
            cb.Click +=new EventHandler(btn_Click);
            return cb;
        }


        /// <summary>
        /// 取得 modality 选项清单
        /// </summary>
        private void GetModalityList()
        {
            if (modalityList == null)
            {
                modalityList = new ArrayList();
            }
            modalityList.Clear();
            // The longest choice decides the width of every option control.
            string[] array = ModalityString.Split(UISetting.DefaultDelimiter.Delimiter);
            string longtext = "";
            foreach (string s in array)
            {
                modalityList.Add(s);
                if (s.Length>longtext.Length)
                    longtext = s;
            }

            // With no non-empty choice, width keeps its previous value.
            if (longtext == "") { return; }


            Graphics graphics = this.CreateGraphics();
            CharacterRange[] characterRanges = { new CharacterRange(0, longtext.Length)};  
            StringFormat stringFormat =new StringFormat();
            stringFormat.SetMeasurableCharacterRanges(characterRanges);  
            Rectangle rectTmp = new Rectangle(0, 0, 1000, 1000);  
            // Measures the exact character range of the longest choice within a 1000 by 1000 area
            // using the panel font.
            SizeF szf = graphics.MeasureCharacterRanges(longtext, this.Font, rectTmp, stringFormat)[0].GetBounds(graphics).Size;
           
            // Example: a measured width of 42.7 gives (int)42.7 + 30 = 72 pixels.
            this.width = (int)szf.Width+30;

            graphics.Dispose ();
        }
        private void GetControlList()
        {
            if (controlList == null)
            {
                controlList = new ArrayList();
            }
            controlList.Clear();

            // Labels are matched by index. Values "CT;MR" with displays "Computed" label CT
            // "Computed" and MR "MR", since a missing or empty label falls back to the value.
            string[] displaynames = _displaystrings.Split(UISetting.DefaultDelimiter.Delimiter);
            for (int i = 0; i < modalityList.Count; i++ )
            {
                string value = modalityList[i].ToString();  
                string displayname = "";
                if (displaynames.Length - 1 >= i)
                    displayname = displaynames[i];
                if (string.IsNullOrEmpty(displayname))
                    displayname=value;

                // The control kind is fixed at build time, which is why the RadioControl setter
                // rebuilds.
                if (this.RadioControl)
                {
                    controlList.Add(this.CreateRadioButton(displayname,value));
                }
                else
                {
                    controlList.Add(this.CreateCheckBox(displayname, value));
                }
            }
        }

        #region 设置显示的文本属性

        /// <summary>
        /// 显示的文本属性
        /// </summary>
        public override string Text
        {
            get
            {
                string text = "";
                // Controls are in controlList order, so checked Tag values are joined in that
                // order with splitString.
                foreach (Control c in this.Controls)
                {
                    if (!this.RadioControl)
                    {
                        CheckBox cb = c as CheckBox;
                        if (cb != null)
                        {
                            if (cb.Checked)
                            {
                                if (text.Length > 0) { text += this.splitString; }
                                text += cb.Tag as string;
                            }
                        }
                    }
                    else
                    {
                        RadioButton rb = c as RadioButton;
                        if (rb != null)
                        {
                            if (rb.Checked)
                            {
                                if (text.Length > 0) { text += this.splitString; }
                                text += rb.Tag as string;
                            }
                        }
                    }
                }

                return text;
            }
            set
            {
                // Clears first, then checks each control whose Tag equals a part, ignoring case.
                // Controls already checked are skipped, so a later part cannot uncheck them. No
                // OnSelectedTextChange is raised.
                string sText = value;

                Clear();
                if (string.IsNullOrEmpty(sText))
                    return;

                string[] textarr = sText.Split(UISetting.DefaultDelimiter.Delimiter);

                foreach (string t in textarr)
                {
                    foreach ( Control c in this.Controls)
                    {
                        if( !RadioControl)
                        {
                            CheckBox cb = c as CheckBox;
                            if (cb != null)
                            {
                                if (!cb.Checked)
                                {
                                    cb.Checked = t.ToUpper() == ((string)cb.Tag).ToUpper ();
                                }
                            }
                        }
                        else
                        {
                            RadioButton rb = c as RadioButton;
                            if (rb != null )
                            {
                                if (!rb.Checked)
                                {
                                    // In radio mode, checking a radio button unchecks its siblings
                                    // in the panel, so the last matching part wins.
                                    rb.Checked = t.ToUpper() == ((string)rb.Tag).ToUpper();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置选项的分割符
        /// </summary>
        public string splitString {
            // Used only when joining Text. Splitting uses UISetting.DefaultDelimiter.Delimiter.
            set
            {
                this._splitString = value;
            }
            get
            {
                return this._splitString;
            }
        }


        #endregion


        /// <summary>
        /// 指定选项通过单选或多选实现
        /// </summary>
        public bool RadioControl
        {
            get { return this._radioControl; }
            set
            {
                this._radioControl = value;
                // The controls are rebuilt as radio buttons or check boxes, which discards the
                // current checks.
                this.Initialize();
            }
        }

        /// <summary>
        /// 清除所有选择
        /// </summary>
        public void Clear()
        {
            // Unchecks whichever kind is current and raises no event.
            foreach (Control c in this.Controls)
            {
               if( !RadioControl)
               {
                   CheckBox cb = c as CheckBox;
                   if (cb != null)
                   {
                       cb.Checked = false;
                   }
               }
               else
               {
                   RadioButton rb = c as RadioButton;
                   if (rb != null)
                   {
                       rb.Checked = false;
                   }
               }
            }
        }

        /// <summary>
        /// 全选所有选项
        /// </summary>
        public void SelectAll()
        {
            // Only check boxes are checked, so in radio mode nothing changes, yet the event below
            // is still raised.
            foreach (Control c in this.Controls)
            {
                if (!RadioControl)
                {
                    CheckBox cb = c as CheckBox;
                    if (cb != null)
                    {
                        cb.Checked = true;
                    }
                }
                
            }

            this.putTextChangeEvent();
        }

        public string ModalityString
        {
            get { return this._valuesstring; }
            set 
            {
                // Rebuilds the option controls, which discards the current checks.
                this._valuesstring = value;
                this.Initialize();
            }
        }

        public void SetText( string values, string displays)
        {
            // Sets values and labels together so the controls are rebuilt once with both.
            this._valuesstring = values;
            this._displaystrings = displays;
            this.Initialize();
        }


        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // Re-flows the rows to the new width.
            this.RefreshControls();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Every layout pass re-places the controls, which is why RefreshControls suspends
            // layout while it works.
            this.RefreshControls();
        }


        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            foreach (Control c in this.Controls )
            {
                // Copies the panel's Enabled state onto each option control.
                c.Enabled = this.Enabled;
            }
            
        }
    }
}
