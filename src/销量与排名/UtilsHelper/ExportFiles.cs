/*
 * Exports data to files in three ways. ExportToExcel starts Excel through COM, writes each search
 * key's ranking rows to its own worksheet under a merged title row, and saves a copy to the path
 * given to the constructor. ExportToExcelOF writes the first table of a DataSet as tab-separated
 * Unicode text to that same path. u_DataTableToExcel2 fills one or more sheets from a DataTable in
 * bulk through string arrays, splitting the rows into pages of SheetRows, and saves to a path and
 * format passed in as arguments. Both Excel methods call Quit in a finally block, whether or not
 * writing succeeded.
 */
using BabyInfoHelper.Domain;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;

namespace 销量与排名.UtilsHelper
{

    /// <summary>
    /// 导出Excel的方法归纳
    /// </summary>
    class ExportFiles
    {
        /// <summary>
        /// The stored path is used by ExportToExcel and ExportToExcelOF; u_DataTableToExcel2
        /// ignores it and takes its own path argument.
        /// </summary>
        public ExportFiles(string excel_path)
        {
            filePath = excel_path;
        }

        //路径名称
        private string filePath = "";

        /// <summary>
        /// ES:将关键词排名数据通过Excel实例方式导出 Excel
        /// </summary>
        /// <param name="searchKeys"></param>
        /// <param name="ReportName"></param>
        /// <returns></returns>
        public bool ExportToExcel(List<SearchKey> searchKeys, string ReportName)
        {
            // Excel is created as a COM object from a fixed CLSID, and alerts are not turned off
            // here. Exceptions inside the try are not caught, so they reach the caller after Quit,
            // and true is returned only when every step succeeded.
            Excel.Application excel = (Excel.Application)System.Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new System.Guid("00024500-0000-0000-C000-000000000046")));

            try
            {
                Excel.Workbook workbook = excel.Workbooks.Add(true);//新建一个workbooke
                for (int i=0;i<searchKeys.Count;i++)
                {
                    SearchKey searchKey = searchKeys[i];
                    List<BabyOrder> babyOrders = searchKey.babyOrders;

                    // Keys with null babyOrders get no content, and the loop index still advances,
                    // so an existing sheet that matches such a key's index is left blank.
                    if (babyOrders != null)
                    {
                        // Key i goes on worksheet i + 1. A new workbook may hold fewer sheets than
                        // there are search keys, so a missing sheet is added after the last one.
                        Excel.Worksheet worksheet = (Excel.Worksheet)(i < workbook.Worksheets.Count ? workbook.Worksheets[i + 1] : workbook.Worksheets.Add(System.Reflection.Missing.Value, workbook.Worksheets[workbook.Worksheets.Count], System.Reflection.Missing.Value, System.Reflection.Missing.Value));
                        // Row 1, columns A to E, is merged into one title cell spanning the five
                        // data columns written below.
                        Excel.Range range = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[1, 5]);
                        range.MergeCells = true;
                        // The title is written to the merged range of this sheet.
                        range.FormulaR1C1 = ReportName;
                        range.Font.Size = 20;
                        range.Font.Bold = true;
                        range.HorizontalAlignment = Excel.Constants.xlCenter;
                        // count tracks the header column and row tracks the sheet row; data starts
                        // at row 3 because row 1 holds the title and row 2 the headers.
                        int count = 0, row = 2;
                        // Only columns 1 to 4 of row 2 get the header text 标题; column 5 gets no
                        // header.
                        for (int c = 0; c < 4; c++)
                        {
                            count++;
                            worksheet.Cells[row, count] = "标题";
                        }
                        // Each order adds one row: the key's babyID, name and sort repeat on every
                        // row, with that order's ranking and rankDate in columns 4 and 5.
                        foreach (BabyOrder workOrder in babyOrders)
                        {
                            row++;
                            worksheet.Cells[row, 1] = searchKey.babyID;
                            // Each width goes to the column of the value just written.
                            worksheet.Cells[row, 1].EntireColumn.ColumnWidth = searchKey.babyID.Length;

                            worksheet.Cells[row, 2] = searchKey.name;
                            worksheet.Cells[row, 2].EntireColumn.ColumnWidth = searchKey.name.Length;

                            worksheet.Cells[row, 3] = searchKey.sort;
                            worksheet.Cells[row, 3].EntireColumn.ColumnWidth = searchKey.sort.ToString().Length;

                            worksheet.Cells[row, 4] = workOrder.ranking;
                            worksheet.Cells[row, 4].EntireColumn.ColumnWidth = workOrder.ranking.ToString().Length;

                            // Because the widths are reset on every row, each column ends at the
                            // character length of the last order's value, not the longest one.
                            worksheet.Cells[row, 5] = workOrder.rankDate;
                            worksheet.Cells[row, 5].EntireColumn.ColumnWidth = workOrder.rankDate.Length;
                        }
                    }
                }
                // Marking the workbook saved keeps Quit from prompting about unsaved changes;
                // SaveCopyAs does not change that flag.
                workbook.Saved = true;
                // SaveCopyAs writes to the path this instance was created with.
                workbook.SaveCopyAs(filePath);
            }
            finally
            {
                // Quit is called even when writing throws, and GC.Collect then lets the runtime
                // collect COM wrappers that are no longer referenced.
                excel.Quit();
                GC.Collect();//GC提醒SYSTEM擦屁股
            }
            return true;
        }

        /// <summary>
        /// Es:将dataset 数据以制表符分隔的文本方式导出
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="ReportName"></param>
        /// <returns></returns>
        public bool ExportToExcelOF(DataSet ds, string ReportName)
        {
            string path = filePath;
            // FileMode.Create replaces any existing file at the path, and Encoding.Unicode makes
            // the writer emit UTF-16 little-endian with a byte order mark.
            FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, Encoding.Unicode);

            try
            {
                string strln = "";
                strln = ReportName;  //表名
                sw.WriteLine(strln);
                strln = "";
                for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
                {//列名
                    strln = strln + ds.Tables[0].Columns[j].ColumnName.ToString() + "          " + Convert.ToChar(9);
                }
                sw.WriteLine(strln);
                strln = "";

                // Each data line starts with a 1-based row number instead of the value of column
                // 0, and ends with a trailing tab.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    //添加行序号
                    strln = strln + (i + 1) + Convert.ToChar(9);

                    // Starting at j = 1 skips column 0, whose slot the row number fills; with
                    // three columns, row 0 becomes "1", tab, column 1, tab, column 2, tab.
                    for (int j = 1; j < ds.Tables[0].Columns.Count; j++)
                    {//行数据  Convert.ToChar(9) 是制表符
                        strln = strln + ds.Tables[0].Rows[i][j].ToString() + Convert.ToChar(9);
                    }
                    sw.WriteLine(strln);
                    strln = "";
                }
            }
            finally
            {
                // The writer and stream are closed even when writing throws, so the file is
                // not left open.
                sw.Close();
                fs.Close();
            }
            return true;
        }

        /// <summary>
        /// U_DataTableToExcel
        /// </summary>
        /// <param name="tempDataTable"></param>
        /// <param name="PathFileName"></param>
        /// <param name="SheetRows"></param>
        /// <param name="ExcelVersion"></param>
        public void u_DataTableToExcel2(System.Data.DataTable tempDataTable, string PathFileName, long SheetRows, string ExcelVersion)
        {
            // A null table returns before Excel is started, so nothing is written.
            if (tempDataTable == null)
                return;
            long rowNum = tempDataTable.Rows.Count;
            int colNum = tempDataTable.Columns.Count;
            int s = 0;
            long r = 0;
            int i;
            int j;
            int currpage;
            object missing = System.Reflection.Missing.Value;

            Microsoft.Office.Interop.Excel.Application excelApp = (Microsoft.Office.Interop.Excel.Application)System.Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new System.Guid("00024500-0000-0000-C000-000000000046")));

            // With alerts off, SaveAs does not stop on a confirmation dialog, such as when the
            // target file already exists.
            excelApp.DisplayAlerts = false;
            excelApp.Visible = false;

            Microsoft.Office.Interop.Excel.Workbooks workbooks = excelApp.Workbooks;
            // xlWBATWorksheet creates a workbook with a single sheet, which is why every page
            // after the first adds a sheet.
            Microsoft.Office.Interop.Excel.Workbook workbook = workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);
            Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[1];
            try
            {
                // Paging happens only when rows exceed SheetRows; an equal count fits on one
                // sheet. Example: 250 rows with SheetRows 100 gives 250/100 = 2, then 2*100 = 200
                // < 250, so 3 pages.
                if (rowNum > SheetRows)
                {
                    currpage = (int)(rowNum / SheetRows);
                    long temp = currpage * SheetRows;
                    if ((temp) < rowNum)
                        currpage++;
                    for (int p = 1; p <= currpage; p++)
                    {
                        if (p > 1)
                        {
                            // Each added sheet goes after the last one, so the pages keep their order.
                            worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets.Add(missing, workbook.Worksheets[workbook.Worksheets.Count], missing, missing);
                        }
                        else
                        {
                            worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[p];
                        }

                        // The page buffer holds a header row plus SheetRows data rows as strings,
                        // and it is sent to Excel in one Value2 assignment instead of cell by
                        // cell.
                        string[,] datas = new string[SheetRows + 1, colNum];

                        for (i = 0; i < colNum; i++) //写入字段
                            datas[0, i] = tempDataTable.Columns[i].Caption;
                        Microsoft.Office.Interop.Excel.Range range = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[1, colNum]);
                        range.Interior.ColorIndex = 15;//15代表灰色
                        range.Font.Bold = true;
                        range.Font.Size = 9;
                        //行数比SheetRows小，每行都有数据；大于SheetRows时，分页
                        //指定的行范围
                        r = (p - 1) * SheetRows;
                        int r1 = (int)r;
                        s = 0;
                        // The upper bound is SheetRows*p capped at rowNum; with 250 rows and
                        // SheetRows 100, page 3 copies indexes 200 to 249 and s ends at 50.
                        for (i = r1; i < (SheetRows * p >= rowNum ? rowNum : SheetRows * p); i++)
                        {
                            s++;
                            for (j = 0; j < colNum; j++)
                            {
                                object ft = tempDataTable.Rows[i][j];//去首尾空格
                                // Values are trimmed and given a leading apostrophe, so Excel
                                // stores them as text and does not turn, for example, long IDs or
                                // leading zeros into numbers.
                                datas[s, j] = (ft == null ? "" : "'" + ft.ToString().Trim());
                            }
                            // DoEvents lets the form process pending messages between rows, so the
                            // UI keeps responding during long fills.
                            Application.DoEvents();
                        }

                        // The target range is the header plus the s filled rows, so a short last
                        // page writes only the part of the buffer it used.
                        Microsoft.Office.Interop.Excel.Range fchR = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[s + 1, colNum]);
                        fchR.Value2 = datas;
                        worksheet.Columns.EntireColumn.AutoFit();//自动调整列宽
                        excelApp.WindowState = Microsoft.Office.Interop.Excel.XlWindowState.xlMaximized;
                        // Formatting covers the same rows as the data: 9-point font, fixed row
                        // height, borders and alignment.
                        Microsoft.Office.Interop.Excel.Range Rc = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[s + 1, colNum]);
                        Rc.Font.Size = 9;
                        Rc.RowHeight = 14.25;
                        Rc.Borders.LineStyle = 1; //单元格边框
                        Rc.HorizontalAlignment = 1;
                    }
                }
                else
                {
                    // On a single sheet the buffer holds the header plus every row, so table row i
                    // goes to buffer row i + 1.
                    string[,] datas = new string[rowNum + 1, colNum];

                    for (i = 0; i < colNum; i++) //写入字段
                        datas[0, i] = tempDataTable.Columns[i].Caption;
                    Microsoft.Office.Interop.Excel.Range range = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[1, colNum]);
                    range.Interior.ColorIndex = 15;//15代表灰色
                    range.Font.Bold = true;
                    range.Font.Size = 9;
                    for (i = 0; i < rowNum; i++)
                    {
                        for (j = 0; j < colNum; j++)
                        {
                            object ft = tempDataTable.Rows[i][j];//去首尾空格
                            datas[i + 1, j] = (ft == null ? "" : "'" + ft.ToString().Trim());
                        }
                        Application.DoEvents();
                    }

                    Microsoft.Office.Interop.Excel.Range fchR = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[rowNum + 1, colNum]);
                    fchR.Value2 = datas;
                    worksheet.Columns.EntireColumn.AutoFit();//自动调整列宽
                    excelApp.WindowState = Microsoft.Office.Interop.Excel.XlWindowState.xlMaximized;
                    Microsoft.Office.Interop.Excel.Range Rc = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[rowNum + 1, colNum]);
                    Rc.Font.Size = 9;
                    Rc.RowHeight = 14.25;
                    Rc.Borders.LineStyle = 1; //单元格边框
                    Rc.HorizontalAlignment = 1;
                }

                //保存工作簿
                workbook.Saved = true;
                // The extension is added here, so PathFileName is passed without one. "2003" saves
                // an .xls through SaveAs with xlExcel8, "2007" writes a copy ending in .xlsx, and
                // "2010" or any other value writes no file.
                switch (ExcelVersion)
                {
                    case "2003":
                        string excel_path = PathFileName + ".xls";
                        workbook.SaveAs(excel_path, Microsoft.Office.Interop.Excel.XlFileFormat.xlExcel8, missing, missing, missing, missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, missing, missing, missing, missing, missing);
                        break;
                    case "2007":
                        string excel_path2007 = PathFileName + ".xlsx";
                        workbook.SaveCopyAs(excel_path2007);
                        break;
                    case "2010":
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, including one while saving, is shown in a message box and not
                // rethrown; the method then returns normally after Quit.
                MessageBox.Show("导出Excel失败：" + ex.Message);
            }
            finally
            {
                // Quit runs on both the success and failure paths, and with DisplayAlerts off it
                // does not stop on a save prompt.
                excelApp.Quit();
                GC.Collect();
            }
        }
    }
}
