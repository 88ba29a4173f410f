namespace DrariRia.UIElements.MenuEdits
{
    partial class MenuEditForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_Menu = new System.Windows.Forms.Panel();
            this.button_Menu_Broswer = new System.Windows.Forms.Button();
            this.button_Menu_Cancel = new System.Windows.Forms.Button();
            this.button_Menu_SelectedFunction = new System.Windows.Forms.Button();
            this.button_Menu_Ok = new System.Windows.Forms.Button();
            this.comboBox_Menu_Type = new System.Windows.Forms.ComboBox();
            this.comboBox_Menu_DisplayStyle = new System.Windows.Forms.ComboBox();
            this.checkBox_Menu_Visibled = new System.Windows.Forms.CheckBox();
            this.checkBox_Menu_RadioChecked = new System.Windows.Forms.CheckBox();
            this.checkBox_Menu_Checked = new System.Windows.Forms.CheckBox();
            this.modalityComboBox_Menu_Filter = new DrariRia.UIElements.ComboBox.ModalityComboBox();
            this.textBox_Menu_ImageFileName = new System.Windows.Forms.TextBox();
            this.textBox_Menu_TipText = new System.Windows.Forms.TextBox();
            this.textBox_Menu_DisplayText = new System.Windows.Forms.TextBox();
            this.textBox_Menu_Description = new System.Windows.Forms.TextBox();
            this.textBox_Menu_Option = new System.Windows.Forms.TextBox();
            this.textBox_Menu_Name = new System.Windows.Forms.TextBox();
            this.label_Menu_Option = new System.Windows.Forms.Label();
            this.label_Menu_Visibled = new System.Windows.Forms.Label();
            this.label_Menu_Name = new System.Windows.Forms.Label();
            this.label_Menu_RadioCheck = new System.Windows.Forms.Label();
            this.label_Menu_Checked = new System.Windows.Forms.Label();
            this.label_Menu_DisplayStyle = new System.Windows.Forms.Label();
            this.label_Menu_Filter = new System.Windows.Forms.Label();
            this.label_Menu_TipText = new System.Windows.Forms.Label();
            this.label_Menu_DisplayText = new System.Windows.Forms.Label();
            this.label_Menu_Type = new System.Windows.Forms.Label();
            this.label_Menu_Description = new System.Windows.Forms.Label();
            this.label_Menu_ImageFileName = new System.Windows.Forms.Label();
            this.panel_Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Menu
            // 
            this.panel_Menu.Controls.Add(this.button_Menu_Broswer);
            this.panel_Menu.Controls.Add(this.button_Menu_Cancel);
            this.panel_Menu.Controls.Add(this.button_Menu_SelectedFunction);
            this.panel_Menu.Controls.Add(this.button_Menu_Ok);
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
            this.panel_Menu.Location = new System.Drawing.Point(4, 10);
            this.panel_Menu.Name = "panel_Menu";
            this.panel_Menu.Size = new System.Drawing.Size(541, 238);
            this.panel_Menu.TabIndex = 5;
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
            // button_Menu_Cancel
            // 
            this.button_Menu_Cancel.Location = new System.Drawing.Point(405, 199);
            this.button_Menu_Cancel.Name = "button_Menu_Cancel";
            this.button_Menu_Cancel.Size = new System.Drawing.Size(104, 23);
            this.button_Menu_Cancel.TabIndex = 14;
            this.button_Menu_Cancel.Text = "Cancel";
            this.button_Menu_Cancel.UseVisualStyleBackColor = true;
            this.button_Menu_Cancel.Click += new System.EventHandler(this.button_Menu_Cancel_Click);
            // 
            // button_Menu_SelectedFunction
            // 
            this.button_Menu_SelectedFunction.Location = new System.Drawing.Point(27, 199);
            this.button_Menu_SelectedFunction.Name = "button_Menu_SelectedFunction";
            this.button_Menu_SelectedFunction.Size = new System.Drawing.Size(138, 23);
            this.button_Menu_SelectedFunction.TabIndex = 14;
            this.button_Menu_SelectedFunction.Text = "功能选择";
            this.button_Menu_SelectedFunction.UseVisualStyleBackColor = true;
            this.button_Menu_SelectedFunction.Click += new System.EventHandler(this.button_Menu_SelectedFunction_Click);
            // 
            // button_Menu_Ok
            // 
            this.button_Menu_Ok.Location = new System.Drawing.Point(277, 199);
            this.button_Menu_Ok.Name = "button_Menu_Ok";
            this.button_Menu_Ok.Size = new System.Drawing.Size(104, 23);
            this.button_Menu_Ok.TabIndex = 14;
            this.button_Menu_Ok.Text = "OK";
            this.button_Menu_Ok.UseVisualStyleBackColor = true;
            this.button_Menu_Ok.Click += new System.EventHandler(this.button_Menu_Ok_Click);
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
            // checkBox_Menu_RadioChecked
            // 
            this.checkBox_Menu_RadioChecked.AutoSize = true;
            this.checkBox_Menu_RadioChecked.Location = new System.Drawing.Point(494, 40);
            this.checkBox_Menu_RadioChecked.Name = "checkBox_Menu_RadioChecked";
            this.checkBox_Menu_RadioChecked.Size = new System.Drawing.Size(15, 14);
            this.checkBox_Menu_RadioChecked.TabIndex = 7;
            this.checkBox_Menu_RadioChecked.UseVisualStyleBackColor = true;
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
            // label_Menu_RadioCheck
            // 
            this.label_Menu_RadioCheck.AutoSize = true;
            this.label_Menu_RadioCheck.Location = new System.Drawing.Point(406, 40);
            this.label_Menu_RadioCheck.Name = "label_Menu_RadioCheck";
            this.label_Menu_RadioCheck.Size = new System.Drawing.Size(71, 12);
            this.label_Menu_RadioCheck.TabIndex = 1;
            this.label_Menu_RadioCheck.Text = "RadioCheck:";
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
            // MenuEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 258);
            this.Controls.Add(this.panel_Menu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MenuEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MenuEditForm";
            this.panel_Menu.ResumeLayout(false);
            this.panel_Menu.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_Menu;
        private System.Windows.Forms.Button button_Menu_Broswer;
        private System.Windows.Forms.Button button_Menu_Ok;
        private System.Windows.Forms.ComboBox comboBox_Menu_Type;
        private System.Windows.Forms.ComboBox comboBox_Menu_DisplayStyle;
        private System.Windows.Forms.CheckBox checkBox_Menu_Visibled;
        private System.Windows.Forms.CheckBox checkBox_Menu_RadioChecked;
        private System.Windows.Forms.CheckBox checkBox_Menu_Checked;
        private DrariRia.UIElements.ComboBox.ModalityComboBox modalityComboBox_Menu_Filter;
        private System.Windows.Forms.TextBox textBox_Menu_ImageFileName;
        private System.Windows.Forms.TextBox textBox_Menu_TipText;
        private System.Windows.Forms.TextBox textBox_Menu_DisplayText;
        private System.Windows.Forms.TextBox textBox_Menu_Description;
        private System.Windows.Forms.TextBox textBox_Menu_Option;
        private System.Windows.Forms.TextBox textBox_Menu_Name;
        private System.Windows.Forms.Label label_Menu_Option;
        private System.Windows.Forms.Label label_Menu_Visibled;
        private System.Windows.Forms.Label label_Menu_Name;
        private System.Windows.Forms.Label label_Menu_RadioCheck;
        private System.Windows.Forms.Label label_Menu_Checked;
        private System.Windows.Forms.Label label_Menu_DisplayStyle;
        private System.Windows.Forms.Label label_Menu_Filter;
        private System.Windows.Forms.Label label_Menu_TipText;
        private System.Windows.Forms.Label label_Menu_DisplayText;
        private System.Windows.Forms.Label label_Menu_Type;
        private System.Windows.Forms.Label label_Menu_Description;
        private System.Windows.Forms.Label label_Menu_ImageFileName;
        private System.Windows.Forms.Button button_Menu_Cancel;
        private System.Windows.Forms.Button button_Menu_SelectedFunction;
    }
}
