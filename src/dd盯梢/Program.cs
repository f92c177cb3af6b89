/*
 * Startup sequence: it records the install folder in the user data folder, refuses to run under
 * another process name or as a second instance, and then shows a loading dialog while a background
 * thread asks the server for newer release files. The worker stores its verdict in the static
 * loadFormName and closes the dialog; only after ShowDialog returns does Run read that verdict and
 * start either the update form or the login form, so the worker must finish its write before
 * closing the dialog.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using UtilsHelper;
using 销量与排名;

namespace dd盯梢
{
    static class Program
    {
        /// <summary>
        /// Written only by the worker thread in getLastRelease and read by Run after the dialog
        /// closes. If the server reply parses to null it stays empty, and Run then starts the login
        /// form.
        /// </summary>
        private static string loadFormName = "";

        /// <summary>
        /// Set first thing in Main; Run uses it afterwards to delete update.exe and hands it to the
        /// update form.
        /// </summary>
        private static string personalPath = "";

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            personalPath = Utility.getPersonalPath();
            //将安装路径写入用户数据目录下
            try
            {
                // Written when the file is absent or holds another folder, so it always names the
                // current install. Any I/O failure is ignored and startup goes on.
                var path = personalPath + "\\path";
                if (!File.Exists(path) || File.ReadAllText(path) != Application.StartupPath)
                {
                    var fileStream = new FileStream(path, FileMode.Create);
                    var streamWriter = new StreamWriter(fileStream);
                    streamWriter.Write(Application.StartupPath);
                    streamWriter.Close();
                    fileStream.Close();
                }
            }
            catch (Exception){ }

            // Accepts the plain process name and its ".vshost" form; any other name shows an error
            // and exits before the single-instance mutex is taken.
            if("dd盯梢" != System.Diagnostics.Process.GetCurrentProcess().ProcessName
                && "dd盯梢.vshost" != System.Diagnostics.Process.GetCurrentProcess().ProcessName)
            {
                MessageBox.Show("[dd盯梢]程序名称不能修改成["+ System.Diagnostics.Process.GetCurrentProcess().ProcessName + "]！" , "退出程序", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            //防止程序多次运行
            var ret = false;
            // The mutex is requested as initially owned and named after the product; ret is true
            // only for the process that created it. The using block keeps it alive until Run
            // returns, so it is held for the whole session.
            using (Mutex mutex = new Mutex(true, Application.ProductName,out ret))
            {
                if (ret) //第一次运行
                {
                    Run(args);
                }
                else
                {
                    MessageBox.Show("程序已经运行!");
                }
            }
        }

        private static void Run(string[] args)
        {
            try
            {
                // Any leftover update.exe in the user data folder is removed; an exception here is
                // ignored.
                File.Delete(personalPath + "\\update.exe");
            }
            catch (Exception) { }
            var frm = new frmUpdating();
            var loadingForm = new FormUpdateLoading();
            frm.setPersonalPath(personalPath);

            // Both forms travel to the worker in one object array. ShowDialog below blocks the
            // main thread until the worker closes the loading form.
            var thread = new Thread(getLastRelease);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start(new object[] { frm, loadingForm });
            loadingForm.ShowDialog();

            if (loadFormName == "formUpdating")
                Application.Run(frm);
            else
                Application.Run(new frmLogin(args));
        }

        /// <summary>
        /// The current version is appended to the release query. On a "success" result each entry
        /// of the data array is queued on the update form and the update form is chosen; any other
        /// result or any exception chooses login.
        /// </summary>
        static void getLastRelease(object args)
        {
            var stopWatchTime = new Stopwatch();
            stopWatchTime.Start();
            var formDownLoading = (frmUpdating)((object[])args)[0];
            var formLoading = (FormUpdateLoading)((object[])args)[1];

            try
            {
                var curPaht = Utility.urlPath + "/common_api/getLastRelease.jhtml?appName=dddingshao&appType=pc&appVersion=";
                var http = new HttpConnection();
                var result = http.HttpGet(curPaht + Utility.curVersion, "");

                var converter = new JSONConvert();
                var jsonObj = converter.DeserializeObject(result);

                if (jsonObj != null)
                {
                    if (jsonObj["result"].ToString() == "success")
                    {
                        for (var i = 0; i < ((JSONArray)jsonObj["data"]).Count; i++)
                        {
                            formDownLoading.addDownFile(((JSONArray)jsonObj["data"])[i].ToString());
                        }
                        loadFormName = "formUpdating";
                    }
                    else
                        loadFormName = "frmLogin";
                }
            }
            catch (Exception)
            {
                loadFormName = "frmLogin";
            }

            stopWatchTime.Stop();
            // Keeps the dialog visible a little longer on quick replies: a 300 ms reply sleeps
            // another 1000 ms before closing, while a 2500 ms reply closes at once.
            if (stopWatchTime.ElapsedMilliseconds < 2000)
            {
                System.Threading.Thread.Sleep(1000);
            }
            // The loading form belongs to the main thread, so it is closed through Invoke when
            // called from this worker.
            if (formLoading.InvokeRequired)
            {
                formLoading.Invoke((Action)(() => { formLoading.Close(); }));
            }
            else
            {
                formLoading.Close();
            }
        }
    }

}
