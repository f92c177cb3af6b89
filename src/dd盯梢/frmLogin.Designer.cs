namespace dd盯梢
{
    partial class frmLogin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
            this.panelReg = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panelLogin = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.myButtons1 = new e.控件.MyButtons();
            this.brnClose = new e.控件.MyButtons();
            this.panelReg.SuspendLayout();
            this.panelLogin.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelReg
            // 
            this.panelReg.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panelReg.Controls.Add(this.label2);
            this.panelReg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelReg.Location = new System.Drawing.Point(235, 29);
            this.panelReg.Name = "panelReg";
            this.panelReg.Size = new System.Drawing.Size(234, 45);
            this.panelReg.TabIndex = 0;
            this.panelReg.Click += new System.EventHandler(this.panelReg_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label2.Location = new System.Drawing.Point(91, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 21);
            this.label2.TabIndex = 1;
            this.label2.Text = "注  册";
            this.label2.Click += new System.EventHandler(this.panelReg_Click);
            // 
            // panelLogin
            // 
            this.panelLogin.Controls.Add(this.label1);
            this.panelLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelLogin.Location = new System.Drawing.Point(1, 29);
            this.panelLogin.Name = "panelLogin";
            this.panelLogin.Size = new System.Drawing.Size(234, 45);
            this.panelLogin.TabIndex = 1;
            this.panelLogin.Click += new System.EventHandler(this.panelLogin_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label1.Location = new System.Drawing.Point(85, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "登  录";
            this.label1.Click += new System.EventHandler(this.panelLogin_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(34, 181, 191);
            this.panel1.Controls.Add(this.myButtons1);
            this.panel1.Controls.Add(this.brnClose);
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(468, 28);
            this.panel1.TabIndex = 2;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            // 
            // myButtons1
            // 
            this.myButtons1.ImageClick = global::dd盯梢.Properties.Resources.最小化悬停图标21x20;
            this.myButtons1.ImageMove = global::dd盯梢.Properties.Resources.找人特效最小化悬停图标21x20;
            this.myButtons1.Location = new System.Drawing.Point(415, 4);
            this.myButtons1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.myButtons1.MyButtonText = null;
            this.myButtons1.Name = "myButtons1";
            this.myButtons1.NormalImage = global::dd盯梢.Properties.Resources.最小化图标21x20;
            this.myButtons1.Size = new System.Drawing.Size(21, 20);
            this.myButtons1.TabIndex = 23;
            this.myButtons1.ImageButtonClick += new e.控件.MyButtons.BtnClickHandle(this.myButtons1_ImageButtonClick);
            // 
            // brnClose
            // 
            this.brnClose.ImageClick = global::dd盯梢.Properties.Resources.关闭悬停图标21x20;
            this.brnClose.ImageMove = global::dd盯梢.Properties.Resources.关闭_悬停;
            this.brnClose.Location = new System.Drawing.Point(442, 4);
            this.brnClose.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.brnClose.MyButtonText = null;
            this.brnClose.Name = "brnClose";
            this.brnClose.NormalImage = global::dd盯梢.Properties.Resources.关闭图标21x20;
            this.brnClose.Size = new System.Drawing.Size(21, 20);
            this.brnClose.TabIndex = 22;
            this.brnClose.ImageButtonClick += new e.控件.MyButtons.BtnClickHandle(this.brnClose_ImageButtonClick);
            // 
            // frmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(470, 310);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelLogin);
            this.Controls.Add(this.panelReg);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "frmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.Load += new System.EventHandler(this.frmLogin_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmLogin_Paint);
            this.panelReg.ResumeLayout(false);
            this.panelReg.PerformLayout();
            this.panelLogin.ResumeLayout(false);
            this.panelLogin.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelReg;
        private System.Windows.Forms.Panel panelLogin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private e.控件.MyButtons myButtons1;
        private e.控件.MyButtons brnClose;
    }
}
