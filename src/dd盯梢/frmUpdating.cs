/*
 * The caller sets the target folder and adds URLs through the two public methods before showing
 * the form. Shown then starts a background thread that downloads the URLs in order, moves the
 * progress bar after each one through BeginInvoke, runs update.exe from the folder, and closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using dd盯梢.UtilsHelper;

namespace dd盯梢
{
    /// <summary>
    /// 下载新版本：把服务器列出的每个文件下载到个人目录，然后启动下载的update.exe并关闭。
    /// </summary>
    public partial class frmUpdating : Form
    {
        private string personalPath = "";

        private List<string> downFiles = new List<string>();

        public frmUpdating()
        {
            InitializeComponent();
        }

        public void setPersonalPath(string path)
        {
            personalPath = path;
        }

        public void addDownFile(string url)
        {
            downFiles.Add(url);
        }

        private void frmUpdating_Shown(object sender, EventArgs e)
        {
            new Thread(DownLoad) { IsBackground = true }.Start();
        }

        private void DownLoad()
        {
            try
            {
                for (int i = 0; i < downFiles.Count; i++)
                {
                    string url = downFiles[i];
                    using (WebClient client = new WebClient())
                    {
                        // The file name is the text after the last '/', and it is joined to
                        // personalPath by plain concatenation, so a URL ending in /update.exe
                        // lands at personalPath + "update.exe".
                        client.DownloadFile(url, personalPath + url.Substring(url.LastIndexOf('/') + 1));
                    }
                    // Integer percent after each finished file: with 3 URLs the bar shows 33, 66,
                    // then 100.
                    int percent = (i + 1) * 100 / downFiles.Count;
                    BeginInvoke((Action)(() =>
                    {
                        progressBar1.Value = percent;
                        labProgress.Text = "已下载 " + percent + "%";
                    }));
                }
                Process.Start(personalPath + "update.exe");
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining downloads and skips starting update.exe, but
                // the form is still closed below.
                WriteLog.writeLog("下载更新失败！" + ex.ToString());
            }
            BeginInvoke((Action)Close);
        }
    }
}
