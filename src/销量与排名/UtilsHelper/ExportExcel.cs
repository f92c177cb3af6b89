/*
 * Exports rank data to .xls files by driving Excel through COM interop, after the user chooses a
 * path in a SaveFileDialog. OutToExcelByList packs the chosen path and the RankInfo list into a
 * one-entry dictionary and hands it to DownLoad on a background thread, which writes a header row
 * and one row per item. OutToExcel runs on the caller's thread and builds one worksheet per PC
 * keyword, pairing PC and phone rankings by index. It writes each sheet in one range assignment
 * and quits Excel in finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using BabyInfoHelper.Domain;
using System.Reflection;
using System.Threading;

namespace 销量与排名.UtilsHelper
{
    class ExportExcel
    {
        /// <summary>
        /// window上传一个list集合
        /// </summary>     
        /// <param name="_rankList">原来定义是list类型现在换成Object类型</param>
        public static void OutToExcelByList(Object _rankList)
        {
            if (_rankList == null) return;
            // The argument must be a List<RankInfo>; any other type throws InvalidCastException
            // here.
            List<dd盯梢.RankInfo> rankList = (List<dd盯梢.RankInfo>)_rankList;
            String name = "";
            if (rankList.Count > 0)
            {
                // The default file name comes from the first item, so BabyId 123 and KeyWord
                // "shoes" give "123_shoes". An empty list returns before any dialog opens.
                name = rankList[0].BabyId + "_" + rankList[0].KeyWord;
            }
            else
            {
                return;
            }

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "导出Excel(*.xls)|*.xls";
            saveFileDialog1.FileName = name;
            string excelpath = "";
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                excelpath = saveFileDialog1.FileName;
                Dictionary<string, List<dd盯梢.RankInfo>> param = new Dictionary<string, List<dd盯梢.RankInfo>>();
                param.Add(excelpath, rankList);

                // ParameterizedThreadStart accepts a single object, hence the dictionary.
                // IsBackground lets the process exit without waiting for the export.
                new Thread(new ParameterizedThreadStart(DownLoad))
                {
                    IsBackground = true,
                }.Start(param);
            }
        }
        public static void DownLoad(Object param)
        {
            Dictionary<string, List<dd盯梢.RankInfo>> paramsDic = (Dictionary<string, List<dd盯梢.RankInfo>>)param;

            // The dictionary built by OutToExcelByList has exactly one entry, so Last() yields its
            // path.
            string excelpath = paramsDic.Keys.Last();
            List<dd盯梢.RankInfo> rankList = paramsDic[excelpath];

            object missing = System.Reflection.Missing.Value;
            Excel.Application excel = new Excel.Application();
            Excel.Workbook currWorkbook = excel.Workbooks.Add(missing);
            Excel.Worksheet currSheet = (Excel.Worksheet)currWorkbook.Worksheets[1];
            //对第一行title进行赋值
            List<string> titleList = new List<string>() { "宝贝ID", "关键词", "排名类型", "PC排名", "手机排名", "抓取时间" };
            for (int i = 0; i < titleList.Count; i++)
            {
                // Excel cells are 1-based, so headers fill row 1, columns 1 to 6.
                currSheet.Cells[1, i + 1] = titleList[i];
            }
            for (int x = 0; x < rankList.Count; x++)
            {
                // Item x goes to row x + 2. Columns follow the header order, and column 3 always
                // gets the fixed ranking label.
                currSheet.Cells[x + 2, 5] = rankList[x].PhoneRank;
                currSheet.Cells[x + 2, 4] = rankList[x].PCRank;
                currSheet.Cells[x + 2, 6] = rankList[x].Time;
                currSheet.Cells[x + 2, 2] = rankList[x].KeyWord;
                currSheet.Cells[x + 2, 1] = rankList[x].BabyId;
                // Format "0" shows the id as a plain integer rather than in scientific notation.
                currSheet.Cells[x + 2, 1].NumberFormatLocal = "0";
                currSheet.Cells[x + 2, 3] = "综合排名";
            }

            try
            {
                currSheet.Columns.EntireColumn.AutoFit();
                currWorkbook.SaveAs(excelpath, Excel.XlFileFormat.xlWorkbookNormal, missing,
                missing, missing, missing, Excel.XlSaveAsAccessMode.xlExclusive,
                missing, missing, missing, missing, missing);
                currWorkbook.Close(true, missing, missing);
                excel.Quit();
            }
            catch (Exception ex)
            {
                // On failure Excel is quit and the message is shown from the worker thread; the
                // error is not rethrown.
                excel.Quit();
                MessageBox.Show("导出Excel失败：" + ex.Message);
            }
        }


        /// <summary>
        /// window导出为excel
        /// </summary>
        /// <param name="title">宝贝的名称</param>
        /// <param name="searchKeys">key 关键词</param>
        /// <param name="searchPhone"></param>
        /// <param name="isShowExcel"></param>
        /// <returns></returns>
        public static bool OutToExcel(string title, List<SearchKey> searchKeys, List<SearchKey> searchPhone, bool isShowExcel)
        {

            // ct is the column count for every sheet: id, keyword, sort, PC rank, phone rank and
            // time.
            int ct = 6;

            String filePath = "";

            // With no PC keywords there is no dialog and the result is false; searchPhone is not
            // checked here.
            if (searchKeys == null || searchKeys.Count == 0)
            {
                return false;
            }

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "导出Excel(*.xls)|*.xls";
            saveFileDialog1.FileName = title + DateTime.Now.ToString("yyyyMMddhhmmss");
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                filePath = saveFileDialog1.FileName;


                Microsoft.Office.Interop.Excel.Application excel;
                excel = new Microsoft.Office.Interop.Excel.Application();
                if (excel == null)
                {
                    MessageBox.Show("无法创建Excel对象,可能您的计算机未安装Excel!");
                    return false;
                }
                try
                {
                    excel.DisplayAlerts = false;//不显示覆盖保存提示对话框
                    excel.Visible = false;
                    Microsoft.Office.Interop.Excel.Workbooks workbooks = excel.Workbooks;

                    // The single-worksheet template gives a workbook that starts with exactly one
                    // sheet, which is reused for the first keyword.
                    Microsoft.Office.Interop.Excel.Workbook workbook = workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);

                    //定义excel页面
                    var worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[1];

                    for (int j = 0; j < searchKeys.Count; j++)
                    {
                        SearchKey search = searchKeys[j];
                        List<BabyOrder> orders = search.babyOrders;


                        Console.WriteLine(j + "----------" + search.name);
                        if (j + 1 > 1)
                        {

                            //创建新sheet
                            object Nothing = System.Reflection.Missing.Value;

                            // Add with every argument missing inserts the new sheet before the
                            // active one, so later keywords' sheets appear to the left of earlier
                            // ones.
                            worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets.Add(Nothing, Nothing, Nothing, Nothing);
                        }
                        else
                        {
                            worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[1];
                        }
                        //创建缓存数据
                        string[,] datas = new string[orders.Count + 2, ct];

                        datas[0, 0] = title;
                        int currow = 1;
                        // totalcount is the zero-based index of the last row. The range below
                        // spans rows 1 to totalcount + 1, e.g. A1:F5 for 3 orders, matching the
                        // array size.
                        int totalcount = orders.Count + 1;
                        datas[currow, 0] = "宝贝ID";
                        datas[currow, 1] = "关键词";
                        datas[currow, 2] = "排序类型";
                        datas[currow, 3] = "PC排名";
                        datas[currow, 4] = "手机排名";
                        datas[currow, 5] = "抓取时间";
                        for (int i = 0; i < orders.Count; i++)
                        {
                            currow++;

                            datas[currow, 0] = search.babyID;
                            datas[currow, 1] = search.name;
                            String sort = "综合排序";
                            // Any sort value other than the three names keeps the 综合排序 label set
                            // above.
                            if (search.sort.ToString().Equals("sortDefault"))
                            {
                                sort = "综合排序";
                            }
                            else if (search.sort.ToString().Equals("sortRenqi"))
                            {
                                sort = "人气排序";
                            }
                            else if (search.sort.ToString().Equals("sortSale"))
                            {
                                sort = "销量排序";
                            }
                            datas[currow, 2] = sort;
                            datas[currow, 3] = orders[i].ranking.ToString();
                            // searchPhone must line up index by index with searchKeys and have at
                            // least as many orders. Otherwise this throws, and the catch reports the
                            // failure without saving.
                            datas[currow, 4] = searchPhone[j].babyOrders[i].ranking.ToString();
                            // The capture time comes from the PC order, not the phone order.
                            datas[currow, 5] = orders[i].rankDate;

                        }

                        Excel.Range range = worksheet.Range[worksheet.Cells[1, 1], worksheet.Cells[totalcount + 1, ct]];
                        // Assigning the 2D array writes the whole block in one interop call
                        // instead of cell by cell.
                        range.Value = datas;
                        worksheet.Columns.EntireColumn.AutoFit();//列宽自适应
                        excel.WindowState = Excel.XlWindowState.xlMaximized;
                    }

                    workbook.Saved = true;
                    object missing = System.Reflection.Missing.Value;

                    // xlExcel8 is the Excel 97–2003 .xls format, which matches the dialog filter.
                    workbook.SaveAs(filePath, XlFileFormat.xlExcel8, missing,
                        missing, missing, missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
                        missing, missing, missing, missing, missing);
                }
                catch (Exception exp)
                {
                    Console.WriteLine(exp.ToString());
                    MessageBox.Show("导出Excel失败：" + exp.Message);
                    return false;
                }
                finally
                {
                    // Quit runs on both success and failure. Dropping the reference and calling
                    // GC.Collect lets the runtime release the COM wrappers.
                    excel.Quit();
                    excel = null;
                    GC.Collect(); //垃圾回收
                }
                // True is returned only after SaveAs finished; a cancelled dialog falls through to
                // false.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 关闭一个Excel进程
        /// </summary>
        /// <param name="processName">进程名称</param>
        private static void KillProcess(string processName)
        {
            System.Diagnostics.Process myproc = new System.Diagnostics.Process();
            //得到所有打开的进程 
            try
            {
                foreach (Process thisproc in Process.GetProcessesByName(processName))
                {
                    // CloseMainWindow returns false when no close message could be sent to a main
                    // window, and only then is the process killed. A true result only requests
                    // closing and does not wait for it.
                    if (!thisproc.CloseMainWindow())
                    {
                        thisproc.Kill();
                    }
                }
            }
            catch (Exception Exc)
            {
                // Any failure is rethrown wrapped with an empty message, with the original kept as
                // InnerException.
                throw new Exception("", Exc);
            }
        }
    }
}
