namespace DrariRia.UIElements.ScreenSelecter
{
    partial class ScreenSettingControl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.panelScreens = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelScreens
            // 
            this.panelScreens.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelScreens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelScreens.Location = new System.Drawing.Point(0, 0);
            this.panelScreens.Name = "panelScreens";
            this.panelScreens.Size = new System.Drawing.Size(305, 213);
            this.panelScreens.TabIndex = 0;
            // 
            // ScreenSettingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelScreens);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "ScreenSettingControl";
            this.Size = new System.Drawing.Size(305, 213);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelScreens;
    }
}
