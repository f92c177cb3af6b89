namespace dd盯梢
{
    partial class frmdddingshaoMain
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labTitle = new System.Windows.Forms.Label();
            this.myButtons1 = new e.控件.MyButtons();
            this.brnClose = new e.控件.MyButtons();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBabyUrl = new System.Windows.Forms.TextBox();
            this.btnAddBaby = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbBaby = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtKeyWord = new System.Windows.Forms.TextBox();
            this.cmbSort = new System.Windows.Forms.ComboBox();
            this.btnAddKey = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.labProgress = new System.Windows.Forms.Label();
            this.btnExportList = new System.Windows.Forms.Button();
            this.btnExportBaby = new System.Windows.Forms.Button();
            this.btnDeleteAll = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.colBabyId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKeyWord = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPCRank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhoneRank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuShow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.progressTimer = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(34, 181, 191);
            this.panel1.Controls.Add(this.labTitle);
            this.panel1.Controls.Add(this.myButtons1);
            this.panel1.Controls.Add(this.brnClose);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Size = new System.Drawing.Size(820, 28);
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.ForeColor = System.Drawing.Color.White;
            this.labTitle.Location = new System.Drawing.Point(8, 8);
            this.labTitle.Text = "dd盯梢";
            // 
            // myButtons1
            // 
            this.myButtons1.ImageClick = global::dd盯梢.Properties.Resources.最小化悬停图标21x20;
            this.myButtons1.ImageMove = global::dd盯梢.Properties.Resources.找人特效最小化悬停图标21x20;
            this.myButtons1.Location = new System.Drawing.Point(765, 4);
            this.myButtons1.NormalImage = global::dd盯梢.Properties.Resources.最小化图标21x20;
            this.myButtons1.Size = new System.Drawing.Size(21, 20);
            this.myButtons1.ImageButtonClick += new e.控件.MyButtons.BtnClickHandle(this.myButtons1_ImageButtonClick);
            // 
            // brnClose
            // 
            this.brnClose.ImageClick = global::dd盯梢.Properties.Resources.关闭悬停图标21x20;
            this.brnClose.ImageMove = global::dd盯梢.Properties.Resources.关闭_悬停;
            this.brnClose.Location = new System.Drawing.Point(792, 4);
            this.brnClose.NormalImage = global::dd盯梢.Properties.Resources.关闭图标21x20;
            this.brnClose.Size = new System.Drawing.Size(21, 20);
            this.brnClose.ImageButtonClick += new e.控件.MyButtons.BtnClickHandle(this.brnClose_ImageButtonClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 44);
            this.label1.Text = "宝贝地址";
            // 
            // txtBabyUrl
            // 
            this.txtBabyUrl.Location = new System.Drawing.Point(80, 40);
            this.txtBabyUrl.Size = new System.Drawing.Size(600, 21);
            // 
            // btnAddBaby
            // 
            this.btnAddBaby.Location = new System.Drawing.Point(690, 38);
            this.btnAddBaby.Size = new System.Drawing.Size(118, 25);
            this.btnAddBaby.Text = "添加宝贝";
            this.btnAddBaby.Click += new System.EventHandler(this.btnAddBaby_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 79);
            this.label2.Text = "宝贝";
            // 
            // cmbBaby
            // 
            this.cmbBaby.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaby.Location = new System.Drawing.Point(80, 75);
            this.cmbBaby.Size = new System.Drawing.Size(330, 20);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(420, 79);
            this.label3.Text = "关键词";
            // 
            // txtKeyWord
            // 
            this.txtKeyWord.Location = new System.Drawing.Point(470, 75);
            this.txtKeyWord.Size = new System.Drawing.Size(130, 21);
            // 
            // cmbSort
            // 
            this.cmbSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSort.Items.AddRange(new object[] { "综合", "人气", "销量" });
            this.cmbSort.Location = new System.Drawing.Point(610, 75);
            this.cmbSort.Size = new System.Drawing.Size(70, 20);
            // 
            // btnAddKey
            // 
            this.btnAddKey.Location = new System.Drawing.Point(690, 73);
            this.btnAddKey.Size = new System.Drawing.Size(118, 25);
            this.btnAddKey.Text = "添加关键词";
            this.btnAddKey.Click += new System.EventHandler(this.btnAddKey_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(12, 110);
            this.btnRefresh.Size = new System.Drawing.Size(100, 25);
            this.btnRefresh.Text = "全部刷新";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // labProgress
            // 
            this.labProgress.AutoSize = true;
            this.labProgress.Location = new System.Drawing.Point(120, 116);
            // 
            // btnExportList
            // 
            this.btnExportList.Location = new System.Drawing.Point(450, 110);
            this.btnExportList.Size = new System.Drawing.Size(110, 25);
            this.btnExportList.Text = "导出列表";
            this.btnExportList.Click += new System.EventHandler(this.btnExportList_Click);
            // 
            // btnExportBaby
            // 
            this.btnExportBaby.Location = new System.Drawing.Point(570, 110);
            this.btnExportBaby.Size = new System.Drawing.Size(110, 25);
            this.btnExportBaby.Text = "导出宝贝历史";
            this.btnExportBaby.Click += new System.EventHandler(this.btnExportBaby_Click);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Location = new System.Drawing.Point(690, 110);
            this.btnDeleteAll.Size = new System.Drawing.Size(118, 25);
            this.btnDeleteAll.Text = "删除全部关键词";
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colBabyId, this.colKeyWord, this.colPCRank, this.colPhoneRank, this.colTime });
            this.dataGridView1.Location = new System.Drawing.Point(12, 145);
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(796, 363);
            this.colBabyId.DataPropertyName = "BabyId";
            this.colBabyId.HeaderText = "宝贝ID";
            this.colKeyWord.DataPropertyName = "KeyWord";
            this.colKeyWord.HeaderText = "关键词";
            this.colPCRank.DataPropertyName = "PCRank";
            this.colPCRank.HeaderText = "PC排名";
            this.colPhoneRank.DataPropertyName = "PhoneRank";
            this.colPhoneRank.HeaderText = "手机排名";
            this.colTime.DataPropertyName = "Time";
            this.colTime.HeaderText = "抓取时间";
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Text = "dd盯梢";
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.ShowMain);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuShow, this.menuExit });
            this.menuShow.Text = "显示主窗口";
            this.menuShow.Click += new System.EventHandler(this.ShowMain);
            this.menuExit.Text = "退出程序";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // progressTimer
            // 
            this.progressTimer.Interval = 500;
            this.progressTimer.Tick += new System.EventHandler(this.progressTimer_Tick);
            // 
            // frmdddingshaoMain
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(820, 520);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtBabyUrl);
            this.Controls.Add(this.btnAddBaby);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbBaby);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtKeyWord);
            this.Controls.Add(this.cmbSort);
            this.Controls.Add(this.btnAddKey);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.labProgress);
            this.Controls.Add(this.btnExportList);
            this.Controls.Add(this.btnExportBaby);
            this.Controls.Add(this.btnDeleteAll);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "dd盯梢";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labTitle;
        private e.控件.MyButtons myButtons1;
        private e.控件.MyButtons brnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBabyUrl;
        private System.Windows.Forms.Button btnAddBaby;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbBaby;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtKeyWord;
        private System.Windows.Forms.ComboBox cmbSort;
        private System.Windows.Forms.Button btnAddKey;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label labProgress;
        private System.Windows.Forms.Button btnExportList;
        private System.Windows.Forms.Button btnExportBaby;
        private System.Windows.Forms.Button btnDeleteAll;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBabyId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKeyWord;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPCRank;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhoneRank;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTime;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuShow;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.Timer progressTimer;
    }
}
