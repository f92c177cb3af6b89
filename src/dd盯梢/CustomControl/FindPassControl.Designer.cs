namespace dd盯梢.CustomControl
{
    partial class FindPassControl
    {
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.skinTextBox_name = new CCWin.SkinControl.SkinTextBox();
            this.skinTextBoxEmail = new CCWin.SkinControl.SkinTextBox();
            this.labHint = new System.Windows.Forms.Label();
            this.btnFindPass = new System.Windows.Forms.Button();
            this.linkLabelReturn = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Size = new System.Drawing.Size(468, 45);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label4.Location = new System.Drawing.Point(12, 12);
            this.label4.Text = "< 找回密码";
            // 
            // label1, label2
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(90, 71);
            this.label1.Text = "账号";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(90, 111);
            this.label2.Text = "邮箱";
            // 
            // skinTextBox_name, skinTextBoxEmail
            // 
            this.skinTextBox_name.Location = new System.Drawing.Point(130, 65);
            this.skinTextBox_name.Size = new System.Drawing.Size(210, 28);
            this.skinTextBox_name.TabIndex = 0;
            this.skinTextBoxEmail.Location = new System.Drawing.Point(130, 105);
            this.skinTextBoxEmail.Size = new System.Drawing.Size(210, 28);
            this.skinTextBoxEmail.TabIndex = 1;
            // 
            // labHint
            // 
            this.labHint.AutoSize = true;
            this.labHint.ForeColor = System.Drawing.Color.Red;
            this.labHint.Location = new System.Drawing.Point(130, 145);
            this.labHint.Text = "找回密码失败！";
            this.labHint.Visible = false;
            // 
            // btnFindPass
            // 
            this.btnFindPass.BackColor = System.Drawing.Color.FromArgb(34, 181, 191);
            this.btnFindPass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFindPass.ForeColor = System.Drawing.Color.White;
            this.btnFindPass.Location = new System.Drawing.Point(130, 170);
            this.btnFindPass.Size = new System.Drawing.Size(210, 36);
            this.btnFindPass.TabIndex = 2;
            this.btnFindPass.Text = "找回密码";
            this.btnFindPass.UseVisualStyleBackColor = false;
            this.btnFindPass.Click += new System.EventHandler(this.btnFindPass_Click);
            // 
            // linkLabelReturn
            // 
            this.linkLabelReturn.AutoSize = true;
            this.linkLabelReturn.Location = new System.Drawing.Point(130, 220);
            this.linkLabelReturn.Text = "返回登录";
            // 
            // FindPassControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.skinTextBox_name);
            this.Controls.Add(this.skinTextBoxEmail);
            this.Controls.Add(this.labHint);
            this.Controls.Add(this.btnFindPass);
            this.Controls.Add(this.linkLabelReturn);
            this.Size = new System.Drawing.Size(468, 279);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public CCWin.SkinControl.SkinTextBox skinTextBox_name;
        public CCWin.SkinControl.SkinTextBox skinTextBoxEmail;
        public System.Windows.Forms.Label labHint;
        private System.Windows.Forms.Button btnFindPass;
        public System.Windows.Forms.LinkLabel linkLabelReturn;
    }
}
