namespace dd盯梢.CustomControl
{
    partial class RegisterControl
    {
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.skinTextBox_name = new CCWin.SkinControl.SkinTextBox();
            this.skinTextBoxEmaill = new CCWin.SkinControl.SkinTextBox();
            this.skinTextBoxPass = new CCWin.SkinControl.SkinTextBox();
            this.skinTextBoxPassOK = new CCWin.SkinControl.SkinTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.labHint = new System.Windows.Forms.Label();
            this.btnRegister = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1 - label4
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(66, 26);
            this.label1.Text = "账号";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(66, 66);
            this.label2.Text = "邮箱";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(66, 106);
            this.label3.Text = "密码";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(66, 146);
            this.label4.Text = "确认密码";
            // 
            // skinTextBox_name, skinTextBoxEmaill, skinTextBoxPass, skinTextBoxPassOK
            // 
            this.skinTextBox_name.Location = new System.Drawing.Point(130, 20);
            this.skinTextBox_name.Size = new System.Drawing.Size(210, 28);
            this.skinTextBox_name.TabIndex = 0;
            this.skinTextBoxEmaill.Location = new System.Drawing.Point(130, 60);
            this.skinTextBoxEmaill.Size = new System.Drawing.Size(210, 28);
            this.skinTextBoxEmaill.TabIndex = 1;
            this.skinTextBoxPass.Location = new System.Drawing.Point(130, 100);
            this.skinTextBoxPass.Size = new System.Drawing.Size(210, 28);
            this.skinTextBoxPass.SkinTxt.PasswordChar = '●';
            this.skinTextBoxPass.TabIndex = 2;
            this.skinTextBoxPassOK.Location = new System.Drawing.Point(130, 140);
            this.skinTextBoxPassOK.Size = new System.Drawing.Size(210, 28);
            this.skinTextBoxPassOK.SkinTxt.PasswordChar = '●';
            this.skinTextBoxPassOK.TabIndex = 3;
            // 
            // pictureBox1 - pictureBox4
            // 
            this.pictureBox1.Location = new System.Drawing.Point(346, 24);
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox2.Location = new System.Drawing.Point(346, 64);
            this.pictureBox2.Size = new System.Drawing.Size(20, 20);
            this.pictureBox3.Location = new System.Drawing.Point(346, 104);
            this.pictureBox3.Size = new System.Drawing.Size(20, 20);
            this.pictureBox4.Location = new System.Drawing.Point(346, 144);
            this.pictureBox4.Size = new System.Drawing.Size(20, 20);
            // 
            // labHint
            // 
            this.labHint.AutoSize = true;
            this.labHint.ForeColor = System.Drawing.Color.Red;
            this.labHint.Location = new System.Drawing.Point(130, 180);
            this.labHint.Visible = false;
            // 
            // btnRegister
            // 
            this.btnRegister.BackColor = System.Drawing.Color.FromArgb(34, 181, 191);
            this.btnRegister.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRegister.ForeColor = System.Drawing.Color.White;
            this.btnRegister.Location = new System.Drawing.Point(130, 205);
            this.btnRegister.Size = new System.Drawing.Size(210, 36);
            this.btnRegister.TabIndex = 4;
            this.btnRegister.Text = "注  册";
            this.btnRegister.UseVisualStyleBackColor = false;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // RegisterControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.skinTextBox_name);
            this.Controls.Add(this.skinTextBoxEmaill);
            this.Controls.Add(this.skinTextBoxPass);
            this.Controls.Add(this.skinTextBoxPassOK);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.labHint);
            this.Controls.Add(this.btnRegister);
            this.Size = new System.Drawing.Size(468, 340);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        public CCWin.SkinControl.SkinTextBox skinTextBox_name;
        public CCWin.SkinControl.SkinTextBox skinTextBoxEmaill;
        public CCWin.SkinControl.SkinTextBox skinTextBoxPass;
        public CCWin.SkinControl.SkinTextBox skinTextBoxPassOK;
        public System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.PictureBox pictureBox2;
        public System.Windows.Forms.PictureBox pictureBox3;
        public System.Windows.Forms.PictureBox pictureBox4;
        public System.Windows.Forms.Label labHint;
        private System.Windows.Forms.Button btnRegister;
    }
}
