namespace dd盯梢.CustomControl
{
    partial class LoginControl1
    {
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.skinTextBox_name = new CCWin.SkinControl.SkinTextBox();
            this.skinTextBox1Pass = new CCWin.SkinControl.SkinTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ckRemembPass = new System.Windows.Forms.CheckBox();
            this.ckAutoLogin = new System.Windows.Forms.CheckBox();
            this.linkLabelPass = new System.Windows.Forms.LinkLabel();
            this.labHint = new System.Windows.Forms.Label();
            this.btnLogin = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(90, 26);
            this.label1.Text = "账号";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(90, 66);
            this.label2.Text = "密码";
            // 
            // skinTextBox_name
            // 
            this.skinTextBox_name.Location = new System.Drawing.Point(130, 20);
            this.skinTextBox_name.Size = new System.Drawing.Size(210, 28);
            this.skinTextBox_name.TabIndex = 0;
            // 
            // skinTextBox1Pass
            // 
            this.skinTextBox1Pass.Location = new System.Drawing.Point(130, 60);
            this.skinTextBox1Pass.Size = new System.Drawing.Size(210, 28);
            this.skinTextBox1Pass.SkinTxt.PasswordChar = '●';
            this.skinTextBox1Pass.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(346, 24);
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox2.Location = new System.Drawing.Point(346, 64);
            this.pictureBox2.Size = new System.Drawing.Size(20, 20);
            // 
            // ckRemembPass
            // 
            this.ckRemembPass.AutoSize = true;
            this.ckRemembPass.Location = new System.Drawing.Point(130, 100);
            this.ckRemembPass.Text = "记住密码";
            // 
            // ckAutoLogin
            // 
            this.ckAutoLogin.AutoSize = true;
            this.ckAutoLogin.Location = new System.Drawing.Point(215, 100);
            this.ckAutoLogin.Text = "自动登录";
            // 
            // linkLabelPass
            // 
            this.linkLabelPass.AutoSize = true;
            this.linkLabelPass.Location = new System.Drawing.Point(300, 102);
            this.linkLabelPass.Text = "忘记密码？";
            // 
            // labHint
            // 
            this.labHint.AutoSize = true;
            this.labHint.ForeColor = System.Drawing.Color.Red;
            this.labHint.Location = new System.Drawing.Point(130, 128);
            this.labHint.Visible = false;
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = System.Drawing.Color.FromArgb(34, 181, 191);
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogin.ForeColor = System.Drawing.Color.White;
            this.btnLogin.Location = new System.Drawing.Point(130, 150);
            this.btnLogin.Size = new System.Drawing.Size(210, 36);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "登  录";
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // LoginControl1
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.skinTextBox_name);
            this.Controls.Add(this.skinTextBox1Pass);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.ckRemembPass);
            this.Controls.Add(this.ckAutoLogin);
            this.Controls.Add(this.linkLabelPass);
            this.Controls.Add(this.labHint);
            this.Controls.Add(this.btnLogin);
            this.Size = new System.Drawing.Size(468, 230);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public CCWin.SkinControl.SkinTextBox skinTextBox_name;
        public CCWin.SkinControl.SkinTextBox skinTextBox1Pass;
        public System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.PictureBox pictureBox2;
        public System.Windows.Forms.CheckBox ckRemembPass;
        public System.Windows.Forms.CheckBox ckAutoLogin;
        public System.Windows.Forms.LinkLabel linkLabelPass;
        public System.Windows.Forms.Label labHint;
        private System.Windows.Forms.Button btnLogin;
    }
}
