using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Configuration;
using System.Text.RegularExpressions;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.CalviMex.Events;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.SELRIVANSetting;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;
using SELRIVAN.Applications.ERP.Common.GarriVo.Common;
using SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.IMP;

namespace SELRIVAN.Applications.ERP.Common.GarriVo.Mail
{
	/// <summary>
	///		SELRIVAN_MAIL_MailListテーブルアダプタです。
	/// </summary>
	public class MailListRule : SELRIVAN.Applications.ERP.Common.GarriVo.Mail.MailListDataSetTableAdapters.SELRIVAN_MAIL_MailListTableAdapter, IBusinessRule
	{
		#region プロパティ
		/// <summary>
		///		連番管理のコード属性です。
		/// </summary>
		public const string SEQUENCE_CODE = "SELRIVAN_MAIL_MailList";

		/// <summary>
		///		連番管理のフォーマット属性です。
		/// </summary>
		public const string SEQUENCE_FORMAT = "";

		/// <summary>
		///		連番管理のルール属性です。
		/// </summary>
		public const string SEQUENCE_RULE = "";

		/// <summary>
		///		業務コード属性です。
		/// </summary>
		public const string APPLICATION_CODE = "MAIL";

		/// <summary>
		///		置換アドインのクラス識別子属性です。
		/// </summary>
		public const string REPLACE_CLASS_FIELD = "SELRIVAN_MAIL_MailList";

		/// <summary>
		///		置換アドインのクラス２識別子属性です。
		/// </summary>
		public const string REPLACE_CLASS2_FIELD = "Replace";

		/// <summary>
		///		インポートアドインのクラス識別子属性です。
		/// </summary>
		public const string IMPORT_CLASS_FIELD = "SELRIVAN_MAIL_MailList";

		/// <summary>
		///		インポートアドインのクラス２識別子属性です。
		/// </summary>
		public const string IMPORT_CLASS2_FIELD = "Import";

		/// <summary>
		///		リストのコードの名称属性です。
		/// </summary>
		public const string CODE_FIELD = "MailListCode";

		/// <summary>
		///		テーブル名属性です。
		/// </summary>
		public const string TABLE_NAME = "SELRIVAN_MAIL_MailList";
		#endregion
		#region メソッド
		#region CSV操作

		///		<summary>
		///		キャッシュデータテーブルに蓄えたデータからインポートする。
		///		</summary>
		///		<param name="cacheDataTable">
		///		キャッシュデータテーブル(ImportDataCacheDataTable型)。
		///		</param>
		///		<param name="groupDataSet">
		///		グループに割り当てるデータセット。
		///		</param>
		///		<param name="overrideData">
		///		データを上書きする場合はTrue。
		///		</param>
		///		<returns>
		///		インポートしたテーブル(SELRIVAN_MAIL_MailListDataTable型)。
		///		登録に成功した場合は、IsSucceeded列にtrueをセットする。
		///		失敗した場合はIsSucceeded列にfalseをセットして、
		///		その理由はStatus列に格納する。
		///		</returns>
		public DataTable ImportFromCacheData(object cacheDataTable, object groupDataSet, bool overrideData)
		{
			// A non-null argument of any other type is treated like null: no rows are processed
			// and an empty table is returned.
			ImportDataCacheDataSet.ImportDataCacheDataTable cacheTable = null;
			if (cacheDataTable is ImportDataCacheDataSet.ImportDataCacheDataTable)
			{
				cacheTable = (ImportDataCacheDataSet.ImportDataCacheDataTable)cacheDataTable;
			}

			// Three tables are used. table collects the per-row results that are returned, tableb
			// gives new rows a schema and owns added rows, and tablec only owns failure rows. This
			// lets each result be copied into table with ImportRow.
			MailListDataSet ds = (MailListDataSet)CalviMex.CreateInstance("MailListDataSet");
			MailListDataSet.SELRIVAN_MAIL_MailListDataTable table = ds.SELRIVAN_MAIL_MailList;

			MailListDataSet dsb = (MailListDataSet)CalviMex.CreateInstance("MailListDataSet");
			MailListDataSet.SELRIVAN_MAIL_MailListDataTable tableb = dsb.SELRIVAN_MAIL_MailList;

			MailListDataSet dsc = (MailListDataSet)CalviMex.CreateInstance("MailListDataSet");
			MailListDataSet.SELRIVAN_MAIL_MailListDataTable tablec = dsc.SELRIVAN_MAIL_MailList;

			if (cacheTable != null)
			{
				foreach (ImportDataCacheDataSet.ImportDataCacheRow cacheRow in cacheTable.Rows)
				{
					MailListDataSet.SELRIVAN_MAIL_MailListRow row = tableb.NewSELRIVAN_MAIL_MailListRow();
					CalviMex.ConvertDataRow(cacheRow, row, true);

					// インポート実行
					try
					{
						// 置換列設定
						if (!row.IsMailAddressNull())
						{
							// Duplicate detection is by MailAddress only, against active records.
							// When several match, only the first one returned is used.
							MailListDataSet.SELRIVAN_MAIL_MailListDataTable dataTable = GetDataByActiveMailAddress(row.MailAddress);

							// すでに登録されている場合
							if (dataTable.Count > 0)
							{
								MailListDataSet.SELRIVAN_MAIL_MailListRow row2 = dataTable[0];

								// When overwriting, only the non-null name, company and remark
								// fields from the cache replace the stored values. A null field in
								// the cache leaves the stored value unchanged, so a blank column
								// can never clear data.
								if (overrideData)
								{
									if (!row.IsLastNameNull())
										row2.LastName = row.LastName;
									if (!row.IsFirstNameNull())
										row2.FirstName = row.FirstName;
									if (!row.IsLastNameYomiNull())
										row2.LastNameYomi = row.LastNameYomi;
									if (!row.IsFirstNameYomiNull())
										row2.FirstNameYomi = row.FirstNameYomi;
									if (!row.IsNameNull())
										row2.Name = row.Name;
									if (!row.IsCompanyNameNull())
										row2.CompanyName = row.CompanyName;
									if (!row.IsRemarkNull())
										row2.Remark = row.Remark;

									row2 = (MailListDataSet.SELRIVAN_MAIL_MailListRow)MBCDBCommon.SetCommonFieldDataForUpdate(row2);

									// From here on row refers to the stored record. The group
									// assignment and the result line therefore report the existing
									// MailListCode, not anything from the cache row.
									row = row2;

									// IsValid never returns false. It throws when the address
									// fails a pattern, and the catch below turns that into a
									// failed result row.
									if (IsValid(row))
									{
										DataUpdate(row);
									}
								}
								else
								{
									// When overwriting is off, an existing address counts as a
									// success. It is reported with the stored values and still
									// goes through group assignment.
									row = row2;
								}
							}
							else
							{
								// A MailListCode supplied in the cache is kept. A new sequence
								// number is issued only when the column is DBNull.
								if (row[tableb.MailListCodeColumn] == DBNull.Value)
								{
									row.MailListCode = GetNewNumber();
								}
								// Name is built as last name then first name, joined by SetSpace.
								// If both parts are null, name stays empty and Name stays null.
								if (row.IsNameNull())
								{
									string name = String.Empty;
									if (!row.IsLastNameNull()) name = row.LastName;
									if (!row.IsFirstNameNull()) name = CalviMex.SetSpace(name, row.FirstName);
									if (!String.IsNullOrEmpty(name))
										row.Name = name;
								}
								// Splitting Name fills in the missing parts. For example, "Yamada
								// Taro" gives LastName "Yamada" and FirstName "Taro". Only the
								// single-space character is a separator, so a full-width space or
								// a leading space yields a different split.
								if (row.IsLastNameNull() && !row.IsNameNull())
								{
									string[] names = row.Name.Split(' ');
									if (names.Length >= 1)
									{
										row.LastName = names[0];
									}
								}
								if (row.IsFirstNameNull() && !row.IsNameNull())
								{
									string[] names = row.Name.Split(' ');
									if (names.Length >= 2)
									{
										row.FirstName = names[1];
									}
								}

								// The row is added to tableb before validation. The later
								// ImportRow into table needs a row that belongs to a table.
								row = (MailListDataSet.SELRIVAN_MAIL_MailListRow)MBCDBCommon.SetCommonFieldDataForAdd(row);
								tableb.Rows.Add(row);

								if (IsValid(row))
								{
									DataAdd(row);
								}
							}

							// 所属グループ設定
							if (groupDataSet != null)
							{
								// This runs for new, overwritten and skipped rows alike. Any
								// exception here marks the row failed even when the add or update
								// already succeeded.
								MailListGroupRule mailListGroup = (MailListGroupRule)CalviMex.CreateInstance("MailListGroupRule");
								mailListGroup.AssignGroups(row.MailListCode, groupDataSet, false);
							}
						}

						// インポート成功行にマーキング
						try
						{
							// The inner catch ignores any failure to set the flag or copy the row.
							// In that case the row silently disappears from the result.
							row.IsSucceeded = true;
							table.ImportRow(row);
						}
						catch (Exception ex) { }
					}
					catch (Exception ex)
					{
						// Failed rows are copied with the exception message in Status. If the
						// failure happened after row was replaced by the stored record, the copy
						// shows the stored values.
						MailListDataSet.SELRIVAN_MAIL_MailListRow rowb = tablec.NewSELRIVAN_MAIL_MailListRow();
						CalviMex.ConvertDataRow(row, rowb, true);
						rowb.IsSucceeded = false;
						rowb.Status = ex.Message;
						tablec.Rows.Add(rowb);

						table.ImportRow(rowb);
					}
				}
			}

			return table;
		}
		#endregion

		#region 送信対象取得
		/// <summary>
		///	指定したfuctionLabelが設定されたクラスからそれぞれ有効データを取得します。
		/// </summary>
		/// <param name="groupDataSet">
		///	取得対象のデータセット。
		/// </param>
		/// <param name="dataSet">
		///		SELRIVANQueryDataSetを指定した場合は、データ取得後に条件フィルタリングを行います。
		/// </param>
		/// <returns>
		///	取得条件の有効データ(MailListDataTable型)。
		///	該当するデータが無い場合は空のテーブルを戻す。
		/// </returns>
		public DataTable GetActiveDataByGroupCodeForSending(object groupDataSet, DataSet dataSet)
		{
			// Returns null, not an empty table, when groupDataSet is null, is not a ClassDataSet,
			// or has no rows.
			DataTable merged = null;
			if (groupDataSet != null)
			{
				if (groupDataSet is ClassDataSet)
				{
					ClassDataSet classDataSet = (ClassDataSet)groupDataSet;
					foreach (ClassDataSet.SELRIVAN_APB_ClassRow row in classDataSet.SELRIVAN_APB_Class)
					{
						// Each ClassName is used as the group code, one query per class row.
						MailListDataSet.SELRIVAN_MAIL_MailListDataTable table = GetDataByActiveGroupCode(row.ClassName);
						// 受信承諾
						if (dataSet is SELRIVANQueryDataSet)
						{
							SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
							// The IsRejected = false filter is added again on every pass to the
							// same query dataset. Later passes therefore carry one more copy of
							// the same condition, along with any filters the caller already set.
							queryDataSet.AddFilter(table.IsRejectedColumn.ColumnName, CalviMex.FilterMethodEnum.EqualTo, false, true);
							table = (MailListDataSet.SELRIVAN_MAIL_MailListDataTable)queryDataSet.FilterData(table);
						}

						if (merged != null)
						{
							// Merge combines the rows by primary key. A recipient in several
							// groups therefore appears once in the result.
							merged.Merge(table);
						}
						else
						{
							merged = table;
						}
					}
				}
			}

			return merged;
		}

		/// <summary>
		///	指定したグループコードの取得条件で有効データを取得します。
		/// </summary>
		/// <param name="groupCode">
		///		取得条件のグループコード。
		/// </param>
		/// <param name="dataSet">
		///		SELRIVANQueryDataSetを指定した場合は、データ取得後に条件フィルタリングを行います。
		/// </param>
		/// <returns>
		///	取得条件の有効データ(MailListDataTable型)。
		///	該当するデータが無い場合は空のテーブルを戻す。
		/// </returns>
		public DataTable GetActiveDataByGroupCode(string groupCode, DataSet dataSet)
		{
			DataTable dataTable = GetDataByActiveGroupCode(groupCode);

			if (dataSet is SELRIVANQueryDataSet)
			{
				SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
				dataTable = queryDataSet.FilterData(dataTable);
			}

			return dataTable;
		}

		/// <summary>
		///	送信画面で使用する有効データを取得します。
		/// </summary>
		/// <returns>
		///	有効データテーブル(MailListDataTable型)。
		///	該当するデータが無い場合は空のテーブルを戻す。
		/// </returns>
		public DataTable GetActiveDataForSending()
		{
			DataTable table = GetActiveData();

			// 受信承諾
			SELRIVANQueryDataSet dataSet = new SELRIVANQueryDataSet();
			// The cast assumes GetActiveData returns the typed mail list table. The column name is
			// taken from the typed table so it follows the schema.
			MailListDataSet.SELRIVAN_MAIL_MailListDataTable dataTable = (MailListDataSet.SELRIVAN_MAIL_MailListDataTable)table;
			dataSet.AddFilter(dataTable.IsRejectedColumn.ColumnName, CalviMex.FilterMethodEnum.EqualTo, false, true);
			table = dataSet.FilterData(table);

			return table;
		}
		#endregion



		/// <summary>
		///		データセットを更新する。
		/// </summary>
		/// <param name="dataSet">
		///		更新対象のデータセット。
		/// </param>
		/// <returns>
		///		更新されたデータセット。
		/// </returns>
		public DataSet UpdateListData(DataSet dataSet)
		{
			// The same DataSet instance is returned, not a copy.
			DataSet newDataSet = dataSet;

			DbConnection conn = Connection;
			conn.Open();
			DbTransaction trans = conn.BeginTransaction();

			try
			{
				// 接続を操作する
				foreach (DbCommand command in CommandCollection)
				{
					// Every adapter command is bound to this transaction, so all adds and updates
					// commit together or roll back together.
					command.Connection = conn;
					command.Transaction = trans;
				}
				// データセットを順に見ていく
				foreach (DataTable table in dataSet.Tables)
				{
					// A copy of the rows is walked, because a deleted row leaves the table once it
					// is written.
					foreach (DataRow row in new System.Collections.ArrayList(table.Rows))
					{
						// Rows are routed by RowState. Only Added, Detached, Modified and Deleted
						// rows are written, and unchanged rows are skipped.
						if (row.RowState == DataRowState.Added
							|| row.RowState == DataRowState.Detached)
						{
							DataAdd(conn, trans, row);
						}
						else if (row.RowState == DataRowState.Modified)
						{
							DataUpdate(conn, trans, row);
						}
						else if(row.RowState == DataRowState.Deleted)
						{
							DataDelete(conn, trans, row);
						}
					}
				}

				trans.Commit();
				conn.Close();
			}
			catch (Exception ex)
			{
				trans.Rollback();
				conn.Close();
				// Rethrowing with "throw ex" resets the stack trace to this method.
				throw ex;
			}

			return newDataSet;
		}

		/// <summary>
		///	実行時に次の連番を発行し、引数の行の連番コードに指定する。
		/// </summary>
		/// <param name="row">
		///	連番コードを指定する行。</param>
		///	<returns>
		/// 連続番号を指定した引数の行。
		///	</returns>
		public DataRow SetNewNumber(DataRow row)
		{
			DbConnection conn = Connection;
			DbTransaction trans = null;

			MailListDataSet.SELRIVAN_MAIL_MailListRow r = (MailListDataSet.SELRIVAN_MAIL_MailListRow)row;

			string code = GetNewNumber(conn, trans);
			r.MailListCode = code;

			return row;
		}

		/// <summary>
		///	引数の行の全ての項目の有効をチェックする。
		/// </summary>
		/// <param name="row">
		///	チェックの対象の行。</param>
		///	<returns>
		///	True：有効、
		///	False：無効。
		///	</returns>
		public bool IsValid(DataRow row)
		{
			bool isValid = false;
			MailListDataSet.SELRIVAN_MAIL_MailListRow r = (MailListDataSet.SELRIVAN_MAIL_MailListRow)row;

			// The setting holds comma-separated patterns, and the address must match every one of
			// them. A null MailAddress fails before any pattern is tried.
			string[] regEss = Settings.MailAddress_RegEs.Split(',');
			foreach (string regEs in regEss)
			{
				if (!Regex.IsMatch(r.MailAddress, regEs)) throw new Exception(String.Format(SELRIVANMessage.ERR_REGEXERROR, SELRIVANMessage.ITEM_MAILADDRESS));
			}

			isValid = true;

			return isValid;
		}
		#region GetNewNumber
		/// <summary>
		///		実行時に次の連番を発行する。
		/// </summary>
		/// <returns>
		///		発行された次の連番。
		///	</returns>
		public string GetNewNumber()
		{
			// Passing a null transaction lets numbering run outside any caller transaction.
			return GetNewNumber(Connection, null);
		}
		/// <summary>
		///		接続と連携を指定し実行時に次の連番を発行する。
		/// </summary>
		///	<param name="connection">
		///		使用する接続。
		///	</param>
		///	<param name="transaction">
		///		使用する連携。
		///	</param>
		/// <returns>
		///		発行された次の連番。
		///	</returns>
		public string GetNewNumber(DbConnection connection, DbTransaction transaction)
		{
			// The format and rule constants are empty, so SequenceRule decides numbering from the
			// code alone.
			return GetNewNumber(connection, transaction, SEQUENCE_CODE, SEQUENCE_FORMAT, SEQUENCE_RULE);
		}
		/// <summary>
		///		コード、書式、ルールを指定し、実行時に次の連番を発行する。
		/// </summary>
		///	<param name="sequenceCode">
		///		使用するコード。
		///	</param>
		///	<param name="sequenceFormat">
		///		使用する書式。
		///	</param>
		///	<param name="sequenceRule">
		///		使用するルール。
		///	</param>
		/// <returns>
		///		発行された次の連番。
		///	</returns>
		public string GetNewNumber(string sequenceCode, string sequenceFormat, string sequenceRule)
		{
			return GetNewNumber(Connection, null, sequenceCode, sequenceFormat, sequenceRule);
		}
		/// <summary>
		///		接続、連携、コード、書式、ルールを指定し実行時に次の連番を発行する。
		/// </summary>
		///	<param name="connection">
		///		使用する接続。
		///	</param>
		///	<param name="transaction">
		///		使用する連携。
		///	</param>
		///	<param name="sequenceCode">
		///		使用するコード。
		///	</param>
		///	<param name="sequenceFormat">
		///		使用する書式。
		///	</param>
		///	<param name="sequenceRule">
		///		使用するルール。
		///	</param>
		/// <returns>
		///		発行された次の連番。
		///	</returns>
		public string GetNewNumber(DbConnection connection, DbTransaction transaction,
			string sequenceCode, string sequenceFormat, string sequenceRule)
		{
			try
			{
				SequenceRule rule = (SequenceRule)CalviMex.CreateInstance("SequenceRule");
				return rule.GetNewNumber(connection, transaction, sequenceCode, sequenceFormat, sequenceRule);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion
		#region GetActiveData
		/// <summary>
		///		有効データを取得する。
		/// </summary>
		/// <param name="dataSet">
		///		SELRIVANQueryDataSetを指定した場合は、データ取得後に条件フィルタリングを行います。
		/// </param>
		///	<returns>
		///		取得した有効データ(該当なしの場合は空)。
		///	</returns>
		public DataTable GetActiveData(DataSet dataSet)
		{
			DataTable dataTable = GetDataByActive();

			// データセットで絞り込む
			if (dataSet is SELRIVANQueryDataSet)
			{
				SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
				dataTable = queryDataSet.FilterData(dataTable);
			}

			return dataTable;
		}
		/// <summary>
		///		有効データを取得する。
		/// </summary>
		///	<returns>
		///		取得した有効データ(該当なしの場合は空)。
		///	</returns>
		public DataTable GetActiveData()
		{
			return GetActiveData(Connection, null);
		}
		/// <summary>
		/// 接続と連携を使用して、「データ取得」を実行する。
		/// </summary>
		///	<param name="connection">
		///		使用する接続。
		///	</param>
		///	<param name="transaction">
		///		使用する連携。
		///	</param>
		///	<returns>
		///		取得した有効データ(該当なしの場合は空)。
		///	</returns>
		public DataTable GetActiveData(DbConnection connection, DbTransaction transaction)
		{
			// 接続を操作する
			foreach (DbCommand command in CommandCollection)
			{
				command.Connection = connection;
				if (transaction != null) { command.Transaction = transaction; }
			}

			return GetDataByActive();
		}
		#endregion
		#region GetActiveDataByCode
		/// <summary>
		/// データ行オブジェクトとデータセットオブジェクトを使用して、「コードを指定して有効データを取得」を実行する。
		/// </summary>
		///	<param name="row">
		///		取得のキーとなるパラメータのデータ行。
		///	</param>
		/// <param name="dataSet">
		///		DataTableSetかMBCQueryDataSetを指定します。
		/// </param>
		///	<returns>
		///		取得結果のデータ行。
		///	</returns>
		public DataRow GetActiveDataByCode(DataRow row, DataSet dataSet)
		{
			try
			{
				DataRow dataRow = null;

				// データを取得する
				DataRow fromDataRow = GetActiveDataByCode(row);
				// 取得が成功したら
				if (fromDataRow != null)
				{
					DataTable dataTable = fromDataRow.Table;

					// データセットで絞り込む
					if (dataSet is SELRIVANQueryDataSet)
					{
						SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
						dataTable = queryDataSet.FilterData(dataTable);
					}

					// １行データであれば
					if (dataTable.Rows.Count == 1)
					{
						dataRow = dataTable.Rows[0];
					}
				}

				return dataRow;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// データ行オブジェクトを使用して、「コードを指定して有効データを取得」を実行する。
		/// </summary>
		///	<param name="row">
		///		取得のキーとなるパラメータのデータ行。
		///	</param>
		///	<returns>
		///		取得結果のデータ行。
		///	</returns>
		public DataRow GetActiveDataByCode(DataRow row)
		{
			return GetActiveDataByCode(Connection, null, row);
		}
		/// <summary>
		/// 接続と連携とデータ行オブジェクトを使用して、「コードを指定して有効データを取得」を実行する。
		/// </summary>
		///	<param name="connection">
		///		使用する接続。
		///	</param>
		///	<param name="transaction">
		///		使用する連携。
		///	</param>
		///	<param name="row">
		///		取得のキーとなるパラメータのデータ行。
		///	</param>
		///	<returns>
		///		取得結果のデータ行。
		///	</returns>
		public DataRow GetActiveDataByCode(DbConnection connection, DbTransaction transaction, DataRow row)
		{
			// The cast throws when MailListCode is DBNull.
			string code = (string)row[CODE_FIELD];

			// 接続を操作する
			foreach (DbCommand command in CommandCollection)
			{
				command.Connection = connection;
				if (transaction != null) { command.Transaction = transaction; }
			}

			DataRow dataRow = null;
			DataTable dataTable = GetDataByActiveCode(code);
			if (dataTable != null)
			{
				// A result of zero rows, or more than one row, is reported as not found (null).
				if (dataTable.Rows.Count == 1)
				{
					dataRow = dataTable.Rows[0];
				}
			}

			return dataRow;
		}
		#endregion
		#region データ追加
		/// <summary>
		///		データセットを追加する。
		///	</summary>
		///	<param name="dataSet">
		///		追加するデータセット。
		///	</param>
		///	<returns>
		///		追加件数。
		///	</returns>
		public int DataAdd(DataSet dataSet)
		{
			int count = 0;

			foreach (DataTable dataTable in dataSet.Tables)
			{
				foreach (DataRow row in dataTable.Rows)
				{
					int rows = DataAdd(row);
					count = count + rows;
				}
			}

			return count;
		}
		#endregion
		#region データ更新
		/// <summary>
		///		データセットを更新する。
		///	</summary>
		///	<param name="dataSet">
		///		更新するデータセット。
		///	</param>
		///	<returns>
		///		更新件数。
		///	</returns>
		public int DataUpdate(DataSet dataSet)
		{
			return DataUpdate(dataSet, false);
		}

		/// <summary>
		///		データセットを強制フラグを指定して更新する。
		///	</summary>
		///	<param name="dataSet">
		///		更新するデータセット。
		///	</param>
		///	<param name="isOverride">
		///		True：楽観的チェックせずに強制的に更新。
		///		False：楽観的チェックを行い更新。
		///	</param>
		///	<returns>
		///		更新件数。
		///	</returns>
		public int DataUpdate(DataSet dataSet, bool isOverride)
		{
			int count = 0;

			if (dataSet.Tables.Contains(TABLE_NAME))
			{
				DataTable dataTable = dataSet.Tables[TABLE_NAME];
				foreach (DataRow row in dataTable.Rows)
				{
					// isOverride is passed on, so a confirmed override skips the optimistic
					// check. Only rows of the TABLE_NAME table are processed, and other tables are
					// ignored.
					int rows = DataUpdate(row, isOverride);
					count = count + rows;
				}
			}

			return count;
		}
		#endregion
		#region データ削除
		/// <summary>
		///		データセットを削除する。
		///	</summary>
		///	<param name="dataSet">
		///		削除するデータセット。
		///	</param>
		///	<returns>
		///		削除件数。
		///	</returns>
		public int DataDelete(DataSet dataSet)
		{
			return DataDelete(dataSet, false);
		}

		/// <summary>
		///		データセットを強制フラグを指定して削除する。
		///	</summary>
		///	<param name="dataSet">
		///		削除するデータセット。
		///	</param>
		///	<param name="isOverride">
		///		True：楽観的チェックせずに強制的に削除。
		///		False：楽観的チェックを行い削除。
		///	</param>
		///	<returns>
		///		削除件数。
		///	</returns>
		public int DataDelete(DataSet dataSet, bool isOverride)
		{
			int count = 0;

			if (dataSet.Tables.Contains(TABLE_NAME))
			{
				DataTable dataTable = dataSet.Tables[TABLE_NAME];
				foreach (DataRow row in dataTable.Rows)
				{
					// As with updates, isOverride is passed on to the per-row delete.
					int rows = DataDelete(row, isOverride);
					count = count + rows;
				}
			}

			return count;
		}
		#endregion
		#region 個別
		#region データ追加
		/// <summary>
		/// データ行を使用して、「データ追加」を実行する。
		/// </summary>
		///	<param name="row">
		///		追加するデータ行。
		///	</param>
		///	<returns>
		///		追加件数。
		///	</returns>
		public int DataAdd(DataRow row)
		{
			int count = 0;

			count = DataAdd(Connection, null, row);

			return count;
		}

		/// <summary>
		/// 接続と連携とデータ行を使用して、「データ追加」を実行する。
		/// </summary>
		///	<param name="connection">
		///		使用する接続。
		///	</param>
		///	<param name="transaction">
		///		使用する連携。
		///	</param>
		///	<param name="row">
		///		追加するデータ行。
		///	</param>
		///	<returns>
		///		追加件数。
		///	</returns>
		public int DataAdd(DbConnection connection, DbTransaction transaction, DataRow row)
		{
			int count = 0;

			// The connection string named "ConnectionStringForUpdate" must exist in configuration;
			// otherwise this line throws NullReferenceException. Its ProviderName selects the SQL
			// dialect used by the shared helper.
			ConnectionStringSettings conSetting = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
			string providerName = conSetting.ProviderName;

			// The first adapter command's text is the base statement that the helper builds from.
			count = MBCDBCommon.DataAddRow(this, connection, transaction, providerName, CommandCollection[0].CommandText, row);
			return count;
		}
		#endregion
		#region データ更新
		/// <summary>
		/// データ行オブジェクトを使用して、「データ更新」を実行する。
		/// </summary>
		///	<param name="row">
		///		更新するデータ行。
		///	</param>
		///	<returns>
		///		更新件数。
		///	</returns>
		public int DataUpdate(DataRow row)
		{
			return DataUpdate(row, false);
		}

		/// <summary>
		/// データ行オブジェクトと強制フラグを使用して、「データ更新」を実行する。
		/// </summary>
		///	<param name="row">
		///		更新するデータ行。
		///	</param>
		/// <param name="isOverride">
		///		True：楽観的チェックせずに強制的に更新。
		///		False：楽観的チェックを行い更新。
		///	</param>
		///	<returns>
		///		更新件数。
		///	</returns>
		public int DataUpdate(DataRow row, bool isOverride)
		{
			return DataUpdate(Connection, null, row, isOverride);
		}

		/// <summary>
		/// 接続と連携とデータ行オブジェクトを使用して、「データ更新」を実行する。
		/// </summary>
		///	<param name="connection">
		///		使用する接続。
		///	</param>
		///	<param name="transaction">
		///		使用する連携。
		///	</param>
		///	<param name="row">
		///		更新するデータ行。
		///	</param>
		///	<returns>
		///		更新件数。
		///	</returns>
		public int DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row)
		{
			return DataUpdate(connection, transaction, row, false);
		}

		/// <summary>
		/// 接続と連携とデータ行オブジェクトと強制フラグを使用して、「データ更新」を実行する。
		/// </summary>
		///	<param name="connection">
		///		使用する接続。
		///	</param>
		///	<param name="transaction">
		///		使用する連携。
		///	</param>
		///	<param name="row">
		///		更新するデータ行。
		///	</param>
		///		<param name="isOverride">
		///		True：楽観的チェックせずに強制的に更新。
		///		False：楽観的チェックを行い更新。
		///	</param>
		///	<returns>
		///		更新件数。
		///	</returns>
		public int DataUpdate(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
		{
			int count = 0;

			ConnectionStringSettings conSetting = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
			string providerName = conSetting.ProviderName;

			count = MBCDBCommon.DataUpdateRow(this, connection, transaction, providerName, CommandCollection[0].CommandText, row, isOverride);
			return count;
		}
		#endregion
		#region データ削除
		/// <summary>
		/// データ行オブジェクトを使用して、「データ削除」を実行する。
		/// </summary>
		///	<param name="row">
		///		削除するデータ行。
		///	</param>
		///	<returns>
		///		削除件数。
		///	</returns>
		public int DataDelete(DataRow row)
		{
			return DataDelete(row, false);
		}

		/// <summary>
		/// データ行オブジェクトと強制フラグを使用して、「データ削除」を実行する。
		/// </summary>
		///	<param name="row">
		///		削除するデータ行。
		///	</param>
		/// 	<param name="isOverride">
		///		True：楽観的チェックせずに強制的に削除。
		///		False：楽観的チェックを行い削除。
		///	</param>
		///	<returns>
		///		削除件数。
		///	</returns>
		public int DataDelete(DataRow row, bool isOverride)
		{
			return DataDelete(Connection, null, row, isOverride);
		}

		/// <summary>
		/// 接続と連携とデータ行オブジェクトを使用して、「データ削除」を実行する。
		/// </summary>
		///	<param name="connection">
		///		使用する接続。
		///	</param>
		///	<param name="transaction">
		///		使用する連携。
		///	</param>
		///	<param name="row">
		///		削除するデータ行。
		///	</param>
		///	<returns>
		///		削除件数。
		///	</returns>
		public int DataDelete(DbConnection connection, DbTransaction transaction, DataRow row)
		{
			return DataDelete(connection, transaction, row, false);
		}

		/// <summary>
		/// 接続と連携とデータ行オブジェクトと強制フラグを使用して、「データ削除」を実行する。
		/// </summary>
		///	<param name="connection">
		///		使用する接続。
		///	</param>
		///	<param name="transaction">
		///		使用する連携。
		///	</param>
		///	<param name="row">
		///		削除するデータ行。
		///	</param>
		/// 	<param name="isOverride">
		///		True：楽観的チェックせずに強制的に削除。
		///		False：楽観的チェックを行い削除。
		///	</param>
		///	<returns>
		///		削除件数。
		///	</returns>
		public int DataDelete(DbConnection connection, DbTransaction transaction, DataRow row, bool isOverride)
		{
			int count = 0;

			ConnectionStringSettings conSetting = ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
			string providerName = conSetting.ProviderName;

			count = MBCDBCommon.DataDeleteRow(this, connection, transaction, providerName, CommandCollection[0].CommandText, row, isOverride);
			return count;
		}
		#endregion
		#endregion
		#endregion
		#region チェック
		#region GetUpdateDateByCode 存在する場合は最終更新時刻を取得する
		/// <summary>
		/// データ行オブジェクトを使用して、「存在する場合は最終更新時刻を取得する」を実行する。
		///		テーブルの一意(PK、IDX)のキー列の値を指定して、例外は出さず対象レコードの更新処理日時列の値を返します。
		///		同一キー値のレコードが存在しない場合は、処理日時を最小値で返します。
		/// </summary>
		///	<param name="row">
		///		取得のキーとなる行。
		///	</param>
		///	<returns>
		///		取得結果の日時。
		///		無い場合は、日時の最小値を返します。
		///	</returns>
		public DateTime GetUpdateDateByCode(DataRow row)
		{
			return GetUpdateDateByCode(Connection, null, row);
		}
		/// <summary>
		/// 接続と連携とデータ行オブジェクトを使用して、「存在する場合は最終更新時刻を取得する」を実行する。
		///		テーブルの一意(PK、IDX)のキー列の値を指定して、例外は出さず対象レコードの更新処理日時列の値を返します。
		///		同一キー値のレコードが存在しない場合は、処理日時を最小値で返します。
		/// </summary>
		///	<param name="connection">
		///		使用する接続。
		///	</param>
		///	<param name="transaction">
		///		使用する連携。
		///	</param>
		///	<param name="row">
		///		取得のキーとなる行。
		///	</param>
		///	<returns>
		///		取得結果の日時。
		///		無い場合は、日時の最小値を返します。
		///	</returns>
		public DateTime GetUpdateDateByCode(DbConnection connection, DbTransaction transaction, DataRow row)
		{
			// 接続を操作する
			foreach (DbCommand command in CommandCollection)
			{
				command.Connection = connection;
				if (transaction != null) { command.Transaction = transaction; }
			}

			DateTime date = DateTime.MinValue;
			string idValue = string.Empty;

			// 現在値の取得
			if (row.HasVersion(DataRowVersion.Original))
			{
				idValue = (string)row[CODE_FIELD, DataRowVersion.Original];
			}
			// 未編集行
			else
			{
				idValue = (string)row[CODE_FIELD];
			}

			// A code with no stored date gives DateTime.MinValue.
			date = GetUpdateDate(idValue) ?? DateTime.MinValue;

			return date;
		}
		#endregion

		#region 存在する場合はデータは最新か
		/// <summary>
		/// データセットを使用して、「存在する場合はデータは最新か」を実行する。
		///		データセット内のレコードと同一キーのレコードが処理中に変更されていないかを確認します。
		///		存在しない場合は（削除されている場合は）、true（最新）を返します。
		/// </summary>
		///	<param name="dataSet">
		///		更新する対象のDataSetオブジェクト。
		///		ただし、SELRIVAN_[TABLE1]_[TABLE2]Tableが対象の時のみ。
		///	</param>
		///	<returns>
		///		True：最新、
		///		False：最新ではない。
		///	</returns>
		public bool IsLatest(DataSet dataSet)
		{
			bool value = true;

			// The dataset created here is never used.
			ClassSettingDataSet classSettingDataSet = new ClassSettingDataSet();

			if (dataSet.Tables.Contains(TABLE_NAME))
			{
				DataTable table = dataSet.Tables[TABLE_NAME];
				foreach (DataRow row in table.Rows)
				{
					// The check stops at the first stale row, so one conflict fails the whole set.
					value = IsLatest(row);
					if (!value) break;
				}
			}

			return value;
		}

		#region IsLatest 存在する場合はデータは最新か
		/// <summary>
		/// データ行を使用して、「存在する場合はデータは最新か」を実行する。
		///		引数の行(更新対象)と同一キーのレコードが処理中に変更されていないかを確認します。
		///		存在しない場合は（削除されている場合は）、true（最新）を返します。
		/// </summary>
		///	<param name="row">
		///		更新する対象。
		///	</param>
		///	<returns>
		///		True：最新、
		///		False：最新ではない。
		///	</returns>
		public bool IsLatest(DataRow row)
		{
			return IsLatest(Connection, null, row);
		}
		/// <summary>
		/// 接続と連携とデータ行を使用して、「存在する場合はデータは最新か」を実行する。
		///		引数の行(更新対象)と同一キーのレコードが処理中に変更されていないかを確認します。
		///		存在しない場合は（削除されている場合は）、true（最新）を返します。
		/// </summary>
		///	<param name="connection">
		///		使用する接続。
		///	</param>
		///	<param name="transaction">
		///		使用する連携。
		///	</param>
		///	<param name="row">
		///		更新する対象。
		///	</param>
		///	<returns>
		///		True：最新、
		///		False：最新ではない。
		///	</returns>
		public bool IsLatest(DbConnection connection, DbTransaction transaction, DataRow row)
		{
			// 接続を操作する
			foreach (DbCommand command in CommandCollection)
			{
				command.Connection = connection;
				if (transaction != null) { command.Transaction = transaction; }
			}

			bool value = true;

			// A row without an UpdateDate column, or whose table has no primary key, is always
			// treated as current.
			if (row.Table.Columns.Contains("UpdateDate"))
			{
				if (row.Table.PrimaryKey.Length > 0)
				{
					// 現在のレコードの処理日時の取得
					object receiveUpdateDate = GetUpdateDateByCode(connection, transaction, row);
					// receiveUpdateDate is a boxed DateTime and is never null, so the test depends
					// only on the row. The row's UpdateDate is read from the original version when
					// one exists. If that value is DBNull, no comparison is made and the row
					// counts as current.
					if ((receiveUpdateDate != null && row.HasVersion(DataRowVersion.Original) && row["UpdateDate", DataRowVersion.Original] != DBNull.Value)
						|| (!row.HasVersion(DataRowVersion.Original) && row["UpdateDate"] != DBNull.Value))
					{
						value = false;
						DateTime ddate = (DateTime)receiveUpdateDate;
						DateTime date = row.HasVersion(DataRowVersion.Original) ? (DateTime)row["UpdateDate", DataRowVersion.Original] : (DateTime)row["UpdateDate"];
						// Only an exact match with the stored timestamp counts as current. Any
						// difference, even in milliseconds, marks the row stale.
						if (ddate.Equals(date))
						{
							value = true;
						}
					}
				}
			}

			return value;
		}
		#endregion
		#endregion
		#region イベント処理
		#region 追加
		/// <summary>
		///		追加前に発生するイベント。
		/// </summary>
		public void OnBeforeAddRow(object sender, MBCDBBeforeActionEventArgs e)
		{
			MailListDataSet.SELRIVAN_MAIL_MailListRow row = (MailListDataSet.SELRIVAN_MAIL_MailListRow)e.Row;

			// 必須チェック
			if (row.IsMailAddressNull()) throw new Exception(String.Format(SELRIVANMessage.ERR_REQUIREDTOINPUT, MailMessage.ITEM_MAILADDRESS));
			// 重複チェック
			if (GetDataByActiveMailAddress(row.MailAddress).Count > 0)
			{
				throw new Exception(String.Format(MailMessage.ERR_DUPLICATEMAILADDRESS, row.MailAddress));
			}
		}
		/// <summary>
		///		追加後に発生するイベント。
		/// </summary>
		public void OnAfterAddRow(object sender, MBCDBAfterActionEventArgs e)
		{
		}
		#endregion
		#region 更新
		/// <summary>
		///		更新前に発生するイベント。
		/// </summary>
		public void OnBeforeUpdateRow(object sender, MBCDBBeforeActionEventArgs e)
		{
		}
		/// <summary>
		///		更新後に発生するイベント。
		/// </summary>
		public void OnAfterUpdateRow(object sender, MBCDBAfterActionEventArgs e)
		{
		}
		#endregion
		#region 削除
		/// <summary>
		///		削除前に発生するイベント。
		/// </summary>
		public void OnBeforeDeleteRow(object sender, MBCDBBeforeActionEventArgs e)
		{
		}
		/// <summary>
		///		削除後に発生するイベント。
		/// </summary>
		public void OnAfterDeleteRow(object sender, MBCDBAfterActionEventArgs e)
		{
		}
		#endregion
		#endregion
		#endregion
	}
}
