/*
 * Reads rows from the named sheets of an Excel workbook into an import cache table, pairing each
 * configured field with a positional raw-value column. The import definition's field list and
 * first primary key set the columns and the key column. Reading starts at the definition's start
 * row, and on each sheet it stops at the first checked row whose key cell is empty. Rows are
 * buffered in groups of RowGroupCount and copied to the result only when a group is complete;
 * PrimaryKeyCheckRow picks which row of a group has its key tested. Excel COM objects are released
 * in finally blocks as they are used.
 */
using System;

using SELRIVAN.Common.ValmeRix;
using SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.IMP;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SELRIVAN.Common;
using CalviMex = SELRIVAN.Common.CalviMex;
using SELRIVAN.Applications.ERP.Common;

namespace SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.IMP
{
	/// <summary>
	/// <B>Title : 标准数据导入Excel处理规则(IMP.ImportExcelRule)</B>
	/// <P>Function Desc : 将Excel中的内容进行导入处理
	/// 1、Data检查：
	///         1.1、首先检查primarykey，如果有static里的主键，直接检查（单主键）。
	///         1.2、非primarykey检查
	/// </P>
	/// </summary>
	public class ImportExcelRule : ImportDataRule
	{
		/// <summary>
		/// Number of consecutive sheet rows treated as one record group; a subclass can override it
		/// so that several physical rows share one RowGroupNo.
		/// </summary>
		protected virtual int RowGroupCount
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// 1-based position within a group of the row whose key cell decides whether reading
		/// continues; the group's other rows are read without any check.
		/// </summary>
		protected virtual int PrimaryKeyCheckRow
		{
			get
			{
				return 1;
			}
		}

		#region About the implemented methods

		/// <summary>
		/// <B>Method Desc : 按照一定规则，从当前导入数据源生成导入缓存数据记录。</B>
		/// </summary>
		/// <param name="row">当前的导入数据对象</param>
		/// <param name="fileName">Excel文件名</param>
		/// <param name="sheetNames">Sheet名称的列表</param>
		/// <returns>生成后的导入缓存数据对象（Excel中的数据）</returns>
		public ImportDataCacheDataSet.ImportDataCacheDataTable GenerateImportCacheDataSet(ImportDataDataSet.SELRIVAN_IMP_ImportDataRow row, string fileName, string[] sheetNames)
		{
            // When the definition has no field list, this table is returned with no columns and no
            // rows, and Excel is never opened.
            ImportDataCacheDataSet.ImportDataCacheDataTable returnValue = new ImportDataCacheDataSet.ImportDataCacheDataTable();

            try
            {

                int m = 1, n; // m:字段序数的默认值和步骤；n:当前的主键列
                if (!row.IsFieldNameListNull())
                {
                    m = 1;
                    n = 1;

                    string fieldNameList = row.FieldNameList;
                    string[] fieldNames = fieldNameList.Split(',');
                    string key = string.Empty;

                    // 此部分可以确定主键在Excel中所要存储的列位置。
                    if (!row.IsPrimaryKeyListNull())
                    {
                        string primaryKeyList = row.PrimaryKeyList;
                        string[] primaryKeys = primaryKeyList.Split(',');
                        if (primaryKeys.Length > 0)
                        {
                            // Only the first listed key is used to locate the key column.
                            key = primaryKeys[0];
                            // 设置主键的存储位置
                            foreach (string fieldName in fieldNames)
                            {
                                if (fieldName == key)
                                {
                                    break;
                                }
                                // n ends as the 1-based position of the key among the fields. For
                                // example, fields "A,B,C" with key "B" give n = 2. If the key is
                                // not listed, n becomes one past the last field (4 here), and if
                                // there is no key list n stays 1.
                                n++;
                            }
                        }
                    }


                    m = 1;
                    // 组成所接收的数据列（“原始行_”前缀） + 数据列
                    foreach (string name in fieldNames)
                    {
                        // Each field gets a positional column, named the prefix plus its 1-based
                        // ordinal, that holds the raw cell value, followed by the named column.
                        // The Contains checks skip names already present, so a repeated field adds
                        // no second column.
                        string fieldName = IMPORTFIELD_PREFIX + m.ToString();
                        if (!returnValue.Columns.Contains(fieldName))
                        {
                            returnValue.Columns.Add(fieldName);
                        }

                        m++;

                        if (!returnValue.Columns.Contains(name))
                        {
                            returnValue.Columns.Add(name);
                        }
                    }

                    m = fieldNames.Length;
                    // Clone copies only the schema, so tempDataTable buffers the current group's
                    // rows with the same columns before they are moved into the result.
                    ImportDataCacheDataSet.ImportDataCacheDataTable tempDataTable = (ImportDataCacheDataSet.ImportDataCacheDataTable)returnValue.Clone();
                    // 打开Excel数据文件
                    MBCMSExcel excel = new MBCMSExcel();
                    Object xlApp = excel.CreateExcelObject();
                    Object xlBook = null;
                    try
                    {
                        xlBook = excel.OpenWorkbook(xlApp, fileName, true);
                        // The group counter is not reset between sheets, so group numbers keep
                        // rising across every sheet of the file.
                        int rowGroup = 0;
                        // 遍历在Excel每个Sheet
                        foreach (string sheetName in sheetNames)
                        {
                            Object xlSheet = null;
                            try
                            {
                                xlSheet = excel.GetWorksheet(xlBook, sheetName);

                                // 开始行号
                                int z = Convert.ToInt32(row.StartRow);
                                // 组的行数（一组的行数从1计数）
                                int rowGroupCount = 1;

                                // Collects the row's cell texts joined through CalviMex.SetTab;
                                // the result is stored as RowData.
                                string sTemp = string.Empty;

                                // The loop ends only through the break below, reached when the key
                                // cell of a check row is empty.
                                while (true)
                                {

                                    // 取得行、列在Excel的主键值
                                    Object xlRange = null;
                                    Object xlData = null;
                                    try
                                    {
                                        // The key cell is read from column n of the current row,
                                        // and its range object is released as soon as the value is
                                        // taken.
                                        xlRange = excel.GetCells(xlSheet, z, n);
                                        xlData = excel.GetValueFromCell(xlRange);
                                    }
                                    finally
                                    {
                                        if (xlRange != null)
                                        {
                                            // 释放 Cell 对象
                                            if (Marshal.IsComObject(xlRange)) Marshal.ReleaseComObject(xlRange);
                                        }
                                    }

                                    // && binds tighter than ||, so a row is read when its key cell
                                    // is non-empty or when it is not the check row of its group.
                                    // With RowGroupCount 3 and PrimaryKeyCheckRow 1, only the rows
                                    // at offsets 0, 3, 6 and so on from the start row have their
                                    // key tested.
                                    if (xlData != null && xlData.ToString() != "" || rowGroupCount != PrimaryKeyCheckRow)
                                    {
                                        sTemp = string.Empty;
                                        ImportDataCacheDataSet.ImportDataCacheRow rowCache = tempDataTable.NewImportDataCacheRow();
                                        m = 1;
                                        foreach (string name in fieldNames)
                                        {
                                            string fieldName = IMPORTFIELD_PREFIX + m.ToString();

                                            xlRange = null;
                                            xlData = null;
                                            try
                                            {
                                                // Columns are read by ordinal m from 1 up to the
                                                // number of fields, so the sheet's columns must
                                                // follow the field list order.
                                                xlRange = excel.GetCells(xlSheet, z, m);
                                                xlData = excel.GetValueFromCell(xlRange);
                                            }
                                            finally
                                            {
                                                if (xlRange != null)
                                                {
                                                    // 释放 Cell 对象
                                                    if (Marshal.IsComObject(xlRange)) Marshal.ReleaseComObject(xlRange);
                                                }
                                            }

                                            if (xlData == null)
                                            {
                                                // An empty cell becomes an empty string, so ToString
                                                // and the positional column never see null.
                                                xlData = string.Empty;
                                            }
                                            sTemp = CalviMex.CalviMex.SetTab(sTemp, xlData.ToString());
                                            rowCache[fieldName] = xlData;
                                            // The named column gets the value only when it is
                                            // non-empty and is otherwise left unset. The
                                            // positional column always receives the value.
                                            if (rowCache.Table.Columns.Contains(name)
                                                && !string.IsNullOrEmpty(Convert.ToString(xlData)))
                                            {
                                                rowCache[name] = xlData;
                                            }
                                            m++;
                                        }

                                        rowCache.RowData = sTemp;
                                        // RowNo is zero-based from the start row; for example,
                                        // StartRow 3 and z = 5 give RowNo 2.
                                        rowCache.RowNo = z - Convert.ToInt32(row.StartRow);
                                        rowCache.RowGroupNo = rowGroup;
                                        rowCache.SheetName = sheetName;
                                        rowCache.FileName = fileName;
                                        tempDataTable.Rows.Add(rowCache);
                                        // 迭代选择下一行
                                        z++;
                                    }
                                    else
                                    {
                                        // Rows already buffered for an unfinished group are
                                        // discarded, so a group cut off by an empty key cell never
                                        // reaches the result.
                                        tempDataTable.Clear();
                                        break;
                                    }


                                    rowGroupCount++;
                                    // When the group is full, its buffered rows are copied into
                                    // the result with ImportRow and the buffer is emptied for the
                                    // next group.
                                    if (rowGroupCount > RowGroupCount)
                                    {
                                        rowGroupCount = 1;
                                        rowGroup++;
                                        foreach (ImportDataCacheDataSet.ImportDataCacheRow row1 in tempDataTable.Rows)
                                        {
                                            returnValue.ImportRow(row1);
                                        }
                                        tempDataTable.Clear();
                                    }                                   
                                }
                            }
                            finally
                            {
                                // Releasing the sheet here frees it even when reading a cell
                                // throws.
                                if (xlSheet != null)
                                {
                                    // 释放 sheet 对象
                                    if (Marshal.IsComObject(xlSheet)) Marshal.ReleaseComObject(xlSheet);
                                }
                            }
                        }
                    }
                    finally
                    {
                        // This block runs after all sheets or on failure, so in both cases the
                        // workbook is closed and the Excel application is quit.
                        if (xlBook != null)
                        {
                            // 关闭工作表（不保存），释放工作表 COM 对象
                            excel.CloseWorkbookForce(xlBook);
                            if (Marshal.IsComObject(xlBook)) Marshal.ReleaseComObject(xlBook);
                        }

                        // 退出当前使用的Excel进程，释放进程对象
                        excel.QuitExcelObject(xlApp);
                        if (Marshal.IsComObject(xlApp)) Marshal.ReleaseComObject(xlApp);
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }

			// Rows come out in the order of sheetNames, then in row order within each sheet.
			return returnValue;
		}

		#endregion
	}
}
