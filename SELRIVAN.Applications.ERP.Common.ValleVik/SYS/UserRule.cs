/*
 * Maintains the user master: registering users with hashed passwords, issuing user codes, changing
 * passwords and per-application roles, detaching employee codes, and reading or writing user rows.
 * It extends the typed user table adapter, so the adapter's queries (GetDataByActiveCode,
 * GetDataByActiveUserName, GetDataByActiveEmployeeCD, GetDataByActive, GetUpdateDate) supply every
 * lookup. Writes go through the DataAdd, DataUpdate and DataDelete overloads, which hand the row
 * to MBCDBCommon along with the provider name from the "ConnectionStringForUpdate" setting and the
 * first command's text. The before-add and before-update handlers keep the newline-separated
 * password history and reject an employee code already held by another active user. Overloads that
 * take a connection and transaction rebind every command in CommandCollection, so that binding is
 * shared state that later calls on the same instance inherit.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Configuration;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.CalviMex.Events;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.SELRIVANSetting;
using SELRIVAN.Applications.ERP.Common.ValleVik.APB;

namespace SELRIVAN.Applications.ERP.Common.ValleVik.SYS
{
	/// <summary>
	/// クラス名 : ユーザマスタ
	/// </summary>
    public class UserRule : UserDataSetTableAdapters.SELRIVAN_SYS_UserTableAdapter, IBusinessRule
    {
        /// <summary>
        /// シーケンスコード
        /// </summary>
        public const string SEQUENCE_CODE = "SELRIVAN_SYS_User";
        /// <summary>
        /// シーケンスフォーマット
        /// </summary>
        public const string SEQUENCE_FORMAT = "";
        /// <summary>
        /// シーケンスルール
        /// </summary>
        public const string SEQUENCE_RULE = "";

        // クラス名（クラスフィールド）
        /// <summary>
        /// ユーザ権限マスタクラス名クラスフィールド名
        /// </summary>
        public const string USERROLES_CLASS_FIELD = "SELRIVAN_SYS_User";
        /// <summary>
        /// ユーザ権限マスタクラス名クラス名２フィールド名
        /// </summary>
        public const string USERROLES_CLASS2_FIELD = "UserRoles";
        /// <summary>
        /// アプリケーションマスタクラス名フィールド名
        /// </summary>
        public const string APPLICATION_CLASS_FIELD = "SELRIVAN_SYS_Application";
        /// <summary>
        /// アプリケーションマスタクラス名クラス名２フィールド名
        /// </summary>
        public const string APPLICATION_CLASS2_FIELD = "ApplicationCode";

        // アプリケーションコード
        /// <summary>
        /// アプリケーションコード
        /// </summary>
        public const string APPLICATION_CODE = "SYS";

        // パスワード履歴 区切り文字
        /// <summary>
        /// パスワード履歴 区切り文字
        /// </summary>
        public const char PASSWORDHISTORY_DELIMITER = '\n';

        // テーブル定義
        /// <summary>
        /// コードフィールド
        /// </summary>
        public const string CODE_FIELD = "UserCode";
        /// <summary>
        /// テーブル名称
        /// </summary>
        public const string TABLE_NAME = "SELRIVAN_SYS_User";

        /// <summary>
        /// パスワード変更処理
        /// </summary>
        /// <param name="userCode">ユーザコード</param>
        /// <param name="oldPassword">変更前パスワード</param>
        /// <param name="newPassword">変更後パスワード</param>
        public void ChangePassword(string userCode, string oldPassword, string newPassword)
        {
            // Looks up the active user by code and takes the first row returned; the password
            // check and the write both work on that row.
            try
            {
                UserDataSet.SELRIVAN_SYS_UserDataTable table = GetDataByActiveCode(userCode);
                UserDataSet.SELRIVAN_SYS_UserRow row = null;

                if (table.Count > 0)
                {
                    row = table[0];
                }

                if (row != null)
                {
                    // No hashing happens here: oldPassword is compared with the stored string
                    // exactly as given, and newPassword is stored exactly as given. RegistData
                    // stores the output of GetPasswordString, so callers pass values in that same
                    // form.
                    if (row.Password != oldPassword)
                    {
                        throw new System.Exception(SELRIVANMessage.ERR_INVALIDOLDPASSWORD);
                    }
                }

                row.Password = newPassword;
                // Records when the password was changed, next to the new value.
                row.LastPasswordChangeDate = System.DateTime.Now;
                row.ItemArray = row.ItemArray;

                // Common update fields are filled before the write. DataUpdate(row) then uses the
                // default connection, no transaction and isOverride false.
                row = (UserDataSet.SELRIVAN_SYS_UserRow)(MBCDBCommon.SetCommonFieldDataForUpdate(row));
                DataUpdate(row);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// アプリケーションユーザー権限の変更
        /// </summary>
        /// <param name="applicationCode">アプリケーションコード</param>
        /// <param name="code">ユーザコード</param>
        /// <param name="userRole">ユーザ権限</param>
        public void ChangeApplicationUserRoles(string applicationCode, string code, string userRole)
        {
            try
            {
                // If no active user has this code, nothing below runs and the method returns
                // without writing.
                UserDataSet.SELRIVAN_SYS_UserDataTable table = GetDataByActiveCode(code);
                UserDataSet.SELRIVAN_SYS_UserRow row = null;

                if (table.Count > 0)
                {
                    row = table[0];
                }

                if (row != null)
                {
                    // A database null in UserRoles reaches RefreshApplicationRole as a C# null,
                    // not as DBNull.
                    string userRoles = null;
                    if (!row.IsUserRolesNull())
                    {
                        userRoles = row.UserRoles;
                    }

                    // CalviMex.RefreshApplicationRole builds the complete new roles string from
                    // the current string, the application code and the role for that application.
                    userRoles = CalviMex.RefreshApplicationRole(applicationCode, userRoles, userRole);

                    // An empty or null result is stored as a database null instead of an empty
                    // string.
                    if (String.IsNullOrEmpty(userRoles))
                    {
                        row.SetUserRolesNull();
                    }
                    else
                    {
                        row.UserRoles = userRoles;
                    }

                    row = (UserDataSet.SELRIVAN_SYS_UserRow)(MBCDBCommon.SetCommonFieldDataForUpdate(row));
                    row.ItemArray = row.ItemArray;
                    // Uses the adapter's own Update instead of DataUpdate, so this write does not
                    // pass through MBCDBCommon.DataUpdateRow.
                    this.Update(row);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// システム管理者ユーザ登録処理
        /// </summary>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <returns>ユーザ行</returns>
        public UserDataSet.SELRIVAN_SYS_UserRow RegistFirstData(string userName, string password)
        {
            // Registers the user with the role name CalviMex returns for "admin", with license
            // assignment turned on.
            return RegistData(userName, password, CalviMex.GetRoleName("admin"), true);
        }

        /// <summary>
        /// ユーザ登録処理
        /// </summary>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <param name="userRoles">ユーザ権限</param>
		/// <param name="withLicense">ライセンス登録の有無</param>
        /// <returns>ユーザ行</returns>
        public UserDataSet.SELRIVAN_SYS_UserRow RegistData(string userName, string password, string userRoles, bool withLicense)
        {
            UserDataSet.SELRIVAN_SYS_UserRow row = null;

            try
            {
                // The name is lowercased before both the hash and the duplicate lookup, so "Admin"
                // and "admin" count as the same user name.
                userName = userName.ToLower();
                // The plain password is replaced by its hash, salted with the lowercased name (see
                // GetPasswordString). Only the hash is stored.
                password = GetPasswordString(userName, password);

                UserDataSet.SELRIVAN_SYS_UserDataTable table = GetDataByActiveUserName(userName);
                // Registration is refused when the active-name lookup returns exactly one row.
                if (table.Count == 1)
                {
                    throw new System.Exception(SELRIVANMessage.ERR_EXISTSUSERNAME);
                }

                row = table.NewSELRIVAN_SYS_UserRow();
                // The user code comes from the shared sequence (GetNewNumber with SEQUENCE_CODE),
                // not from the caller.
                row.UserCode = this.GetNewNumber();
                row.UserName = userName;
                row.Password = password;
                row.UserRoles = userRoles;

                // 共通フィールドへのデータセット
                row = (UserDataSet.SELRIVAN_SYS_UserRow)(MBCDBCommon.SetCommonFieldDataForAdd(row));
                // The row is attached to the typed table before DataAdd sends it to the database
                // through MBCDBCommon.DataAddRow.
                table.Rows.Add(row);
                DataAdd(row);

				// ライセンスの登録（ライセンスの有無が「有り」の場合）
				if (withLicense)
				{
					// License assignment runs only after the user row has been written, so the new
					// UserCode exists when AssignUser receives it. If CalviMex returns no license
					// rule, this step is skipped.
					AppLicenseBaseRule licenseRule = (AppLicenseBaseRule)CalviMex.CreateInstance("AppLicenseRule");
					if (licenseRule != null)
					{
						AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable licenseTable =
								(AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable)licenseRule.GetActiveData();
						// Holds the application codes already assigned during this call, so each
						// application is assigned at most once.
						Hashtable appCodeTable = new Hashtable();

						foreach (AppLicenseDataSet.SELRIVAN_SYS_AppLicenseRow licenseRow in licenseTable.Rows)
						{
							// A license row counts only if its application has not been handled
							// yet and IsValidLicense accepts it at the current time. For example,
							// rows A (valid), A (valid) and B (expired) give one assignment, for
							// A.
							if (!appCodeTable.ContainsKey(licenseRow.ApplicationCode)
									&& licenseRule.IsValidLicense(licenseRow, System.DateTime.Now, true))
							{
								UserLicenseRule userLicenseRule = (UserLicenseRule)CalviMex.CreateInstance("UserLicenseRule");
								if (userLicenseRule != null)
								{
									userLicenseRule.AssignUser(row.UserCode, licenseRow.ApplicationCode);
									// The code is recorded only after a successful assignment. If
									// no UserLicenseRule instance was created, a later row with
									// the same code is tried again.
									appCodeTable.Add(licenseRow.ApplicationCode, licenseRow.ApplicationCode);
								}
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				throw ex;
			}

			return row;
		}

		/// <summary>
		/// 社員の割当て解除
		/// </summary>
		/// <param name="employeeCode"></param>
		public void UnAssigenEmployee(string employeeCode)
		{
			try
			{
				// Finds every active user linked to this employee code and clears the link on each
				// one, one update per row.
				UserDataSet.SELRIVAN_SYS_UserDataTable dataTable = GetDataByActiveEmployeeCD(employeeCode);

				if (dataTable.Count > 0)
				{
					foreach (UserDataSet.SELRIVAN_SYS_UserRow unAssginRow in dataTable.Rows)
					{
						UserDataSet.SELRIVAN_SYS_UserRow row = unAssginRow;
						// Sets EmployeeCD to database null. The row then gets common update fields
						// and is written through DataUpdate with the default connection.
						row.SetEmployeeCDNull();
						row.ItemArray = row.ItemArray;

						row = (UserDataSet.SELRIVAN_SYS_UserRow)(MBCDBCommon.SetCommonFieldDataForUpdate(row));
						this.DataUpdate(row);
					}
				}
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}

        /// <summary>
        /// パスワード文字列取得処理
        /// </summary>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <returns>ハッシュ化されたパスワード文字列</returns>
        public string GetPasswordString(string userName, string password)
        {
            // Lowercasing here makes the hash independent of how the caller typed the name's case.
            userName = userName.ToLower();
            // The hash input is the lowercased name followed by the password. For example,
            // ("Alice", "pw") hashes "alicepw", so the same password yields different hashes for
            // different users.
            password = CalviMex.GetHashHexString(userName + password);

            return password;
        }

        /// <summary>
        /// 利用者コードを比較する。
        /// 指定のユーザ以外に指定の利用者コードを利用しているユーザが存在するかを確認する。
        /// </summary>
        /// <param name="employeeCode">利用者コード</param>
        /// <param name="userCode">ユーザコード</param>
        /// <returns>利用者コード重複かどうか</returns>
        public bool HasSameEmployeeCode(string employeeCode, string userCode)
        {
            bool result = false;

            try
            {
                // Each active user with the employee code is checked, and the first one whose
                // UserCode differs from userCode makes the result true.
                UserDataSet.SELRIVAN_SYS_UserDataTable table = GetDataByActiveEmployeeCD(employeeCode);
                if (table.Count > 0)
                {
                    foreach (UserDataSet.SELRIVAN_SYS_UserRow row in table.Rows)
                    {
                        // The user being saved is excluded, so a row that keeps its own employee
                        // code is not reported as a duplicate. For example, E5 held only by U1
                        // gives false for (E5, U1) and true for (E5, U2).
                        if (row.UserCode != userCode)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// パスワードが直近何世代のパスワード履歴に含まれていないかを調べる。
        /// </summary>
        /// <param name="password">新しいパスワード</param>
        /// <param name="passwordHistory">パスワード履歴(改行区切りの世代パスワード)</param>
        /// <param name="passwordHistoryCount">直近何世代を確認するかの世代数</param>
        /// <returns>パスワードが世代パスワードに含まれていないかどうか</returns>
        public bool CanChange(string password, string passwordHistory, int passwordHistoryCount)
        {
            // Returns true unless the password equals one of the first passwordHistoryCount
            // entries. A null or empty history always allows the change, and a count of zero or
            // less checks no entries.
            bool resultState = true;

            if (!String.IsNullOrEmpty(passwordHistory))
            {
                // Entries are newest first, because GetPasswordHistory puts the new password at
                // the head. The first N entries are therefore the N most recent.
                string[] passwordList = passwordHistory.Split(PASSWORDHISTORY_DELIMITER);
                int count = 1;
                foreach (string pass in passwordList)
                {
                    // 直近指定世代を超えたら抜ける。
                    if (count > passwordHistoryCount)
                    {
                        break;
                    }
                    // For example, with history "c\nb\na" and count 2, only c and b are compared,
                    // so "a" is allowed and "b" is refused.
                    if (password == pass)
                    {
                        resultState = false;
                        break;
                    }
                    count++;
                }
            }
            else
            {
                // 履歴がnullの場合、変更可能
                resultState = true;
            }

            return resultState;
        }

        /// <summary>
        /// パスワードに改行区切りで直近世代数のパスワード履歴を付けた文字列を取得する。
        /// </summary>
        /// <param name="password">新しいパスワード</param>
        /// <param name="passwordHistory">パスワード履歴(改行区切りの世代パスワード)</param>
        /// <param name="passwordHistoryCount">直近何世代を確認するかの世代数</param>
        /// <returns>改行区切りの世代パスワード</returns>
        public string GetPasswordHistory(string password, string passwordHistory, int passwordHistoryCount)
        {
            // A count of zero or less returns an empty string, so no history is kept.
            string resultHistory = string.Empty;

            if (passwordHistoryCount > 0)
            {
                if (String.IsNullOrEmpty(passwordHistory))
                {
                    passwordHistory = string.Empty;
                }
                // A null history becomes empty before Split, which yields a single empty entry.
                string[] passwordList = passwordHistory.Split(PASSWORDHISTORY_DELIMITER);
                resultHistory = password;

                // The new password takes the first slot and at most count - 1 old entries follow
                // it. For example, new "d", history "c\nb\na" and count 3 give "d\nc\nb", while
                // count 1 gives just "d".
                for (int count = 1; passwordList.Length >= count; count++)
                {
                    // 直近指定世代に記録できる件数を超えたら抜ける。
                    if (count + 1 > passwordHistoryCount)
                    {
                        break;
                    }
                    string history = passwordList[count - 1];
                    resultHistory += PASSWORDHISTORY_DELIMITER + history;
                }
            }

            return resultHistory;
        }

        /// <summary>
        /// ユーザコードを新規発行する。
        /// </summary>
        /// <returns>ユーザコード</returns>
        public string GetNewNumber()
        {
            // Uses the adapter's current Connection with no transaction.
            return this.GetNewNumber(Connection, null);
        }

        /// <summary>
        /// ユーザコードを新規発行する。
        /// </summary>
        /// <param name="connection">データベースコネクション</param>
        /// <param name="transaction">データベーストランザクション</param>
        /// <returns>ユーザコード</returns>
        public string GetNewNumber(DbConnection connection, System.Data.Common.DbTransaction transaction)
        {
            // Supplies this table's sequence code and the format and rule constants.
            return this.GetNewNumber(connection, transaction, SEQUENCE_CODE, SEQUENCE_FORMAT, SEQUENCE_RULE);
        }

        /// <summary>
        /// ユーザコードを新規発行する。
        /// </summary>
        /// <param name="sequenceCode">シーケンスコード</param>
        /// <param name="sequenceFormat">シーケンスフォーマット</param>
        /// <param name="sequenceRule">シーケンスルール</param>
        /// <returns>ユーザコード</returns>
        public string GetNewNumber(string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            return this.GetNewNumber(Connection, null, sequenceCode, sequenceFormat, sequenceRule);
        }

        /// <summary>
        /// ユーザコードを新規発行する。
        /// </summary>
        /// <param name="connection">データベースコネクション</param>
        /// <param name="transaction">データベーストランザクション</param>
        /// <param name="sequenceCode">シーケンスコード</param>
        /// <param name="sequenceFormat">シーケンスフォーマット</param>
        /// <param name="sequenceRule">シーケンスルール</param>
        /// <returns>ユーザコード</returns>
        public string GetNewNumber(DbConnection connection, System.Data.Common.DbTransaction transaction, string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            try
            {
                // Numbering is handed to a SequenceRule instance that CalviMex creates. Its result
                // is returned unchanged.
                SequenceRule rule = (SequenceRule)CalviMex.CreateInstance("SequenceRule");
                return rule.GetNewNumber(connection, transaction, sequenceCode, sequenceFormat, sequenceRule);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 有効なユーザマスタのデータを取得する
        /// </summary>
        /// <param name="dataSet">データセット</param>
        /// <returns>データテーブル<br />
        /// 引数に指定したデータセットがMBCQueryDataSetの場合、指定された検索条件で絞り込んだデータテーブル</returns>
        public System.Data.DataTable GetActiveData(DataSet dataSet)
        {
            // All active users are fetched first, and any filter is then applied in memory.
            System.Data.DataTable dataTable = GetDataByActive();
            // Only a SELRIVANQueryDataSet narrows the result. Any other DataSet, or null, returns
            // every active row.
            if (dataSet is SELRIVANQueryDataSet)
            {
                SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
                dataTable = queryDataSet.FilterData(dataTable);
            }

            return dataTable;
        }

        /// <summary>
        /// 有効なユーザマスタを取得する
        /// </summary>
        /// <returns>フィルタ後のデータテーブル</returns>
        public System.Data.DataTable GetActiveData()
        {
            // Reads on the adapter's current Connection with no transaction.
            return this.GetActiveData(this.Connection, null);
        }

        /// <summary>
        /// 有効なユーザマスタを取得する
        /// </summary>
        /// <param name="connection">DBコネクション</param>
        /// <param name="transaction">トランザクション</param>
        /// <returns></returns>
        public System.Data.DataTable GetActiveData(DbConnection connection, DbTransaction transaction)
        {
            //コネクションとトランザクションを各コネクションにセット
            foreach (DbCommand command in this.CommandCollection)
            {
                // Every command is pointed at the given connection.
                command.Connection = connection;
                // A transaction is assigned only when one is given. With null, each command keeps
                // whatever transaction an earlier call left on it.
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
            }

            return this.GetDataByActive();
        }

        /// <summary>
        /// 有効データ後のデータテーブルから、指定した行と同じ文書番号を持っている世代管理データを取得する
        /// </summary>
        /// <param name="row">検索条件に利用する行</param>
        /// <param name="dataSet">検索データテーブル判定用のDataSet</param>
        /// <returns>指定した行と同じ文書番号を持っている世代管理データ<br />該当データが存在しない場合はnull</returns>
        public System.Data.DataRow GetActiveDataByCode(System.Data.DataRow row, DataSet dataSet)
        {
            try
            {
                // Returns a row only when the code lookup finds one and, after any query filter,
                // exactly one row is left. Otherwise it returns null.
                System.Data.DataRow result = null;
                System.Data.DataRow currentRow = GetActiveDataByCode(row);
                if (currentRow != null)
                {
                    System.Data.DataTable dataTable = currentRow.Table;
                    // The filter is applied to the table that holds the row just read. If the
                    // filter excludes that row, the result is null.
                    if (dataSet is SELRIVANQueryDataSet)
                    {
                        SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
                        dataTable = queryDataSet.FilterData(dataTable);
                    }

                    if (dataTable.Rows.Count == 1)
                    {
                        result = dataTable.Rows[0];
                    }
                }

                return result;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 指定した行と同じコードのデータを、有効なデータから取得する
        /// </summary>
        /// <param name="row">検索条件に利用する行</param>
        /// <returns>指定した行と同じコードの有効なデータを持つデータテーブル<br />該当データが存在しない場合はnull</returns>
        public System.Data.DataRow GetActiveDataByCode(System.Data.DataRow row)
        {
            return this.GetActiveDataByCode(this.Connection, null, row);
        }

        /// <summary>
        /// 指定した行と同じコードのデータを、有効なデータから取得する
        /// </summary>
        /// <param name="connection">DBコネクション</param>
        /// <param name="transaction">トランザクション</param>
        /// <param name="row">検索条件に利用する行</param>
        /// <returns>指定した行と同じコードの有効なデータを持つデータテーブル<br />該当データが存在しない場合はnull</returns>
        public System.Data.DataRow GetActiveDataByCode(DbConnection connection, DbTransaction transaction, System.Data.DataRow row)
        {
            // キー取得
            String key = (string)(row[CODE_FIELD]);

            // 各コネクションにトランザクションをセット
            foreach (DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
            }

            // 取得データ実施
            System.Data.DataRow result = null;
            // The key is the current UserCode of the given row. Unlike GetUpdateDateByCode, it
            // does not use the original version.
            UserDataSet.SELRIVAN_SYS_UserDataTable dataTable = GetDataByActiveCode(key);
            if (dataTable != null)
            {
                // Only a single match is returned. Zero matches or several both give null.
                if (dataTable.Rows.Count == 1)
                {
                    result = dataTable.Rows[0];
                }
            }

            return result;
        }

        /// <summary>
        /// データベースにデータを追加する
        /// （DataSet対応）
        /// </summary>
        /// <param name="dataSet">追加するデータ</param>
        /// <returns>追加件数</returns>
        public int DataAdd(System.Data.DataSet dataSet)
        {
            int result = 0;

            foreach (System.Data.DataTable dataTable in dataSet.Tables)
            {
                foreach (System.Data.DataRow dataRow in dataTable.Rows)
                {
                    // Every table in the DataSet is walked and every row is added. The update and
                    // delete overloads, by contrast, process only the TABLE_NAME table.
                    int addCount = DataAdd(dataRow);
                    result += addCount;
                }
            }

            return result;
        }

        /// <summary>
        /// データベースのデータに差分を加える
        /// （DataSet対応）
        /// </summary>
        /// <param name="dataSet">ディファレンスデータセット</param>
        /// <returns>変更件数</returns>
        public int DataUpdate(System.Data.DataSet dataSet)
        {
            return this.DataUpdate(dataSet, false);
        }

        /// <summary>
        /// データベースのデータに差分を加える
        /// （DataSet対応）
        /// </summary>
        /// <param name="dataSet">ディファレンスデータセット</param>
        /// <param name="isOverride">フェールセーフを無視するフラグ</param>
        /// <returns>変更件数</returns>
        public int DataUpdate(System.Data.DataSet dataSet, bool isOverride)
        {
            int result = 0;

            // A DataSet without the user table changes nothing and returns 0.
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                System.Data.DataTable dataTable = dataSet.Tables[TABLE_NAME];
                foreach (System.Data.DataRow dataRow in dataTable.Rows)
                {
                    int updateCount = DataUpdate(dataRow, isOverride);
                    result += updateCount;
                }
            }

            return result;
        }

        /// <summary>
        /// データベースのデータを削除する
        /// （DataSet対応）
        /// </summary>
        /// <param name="dataSet">削除するデータ</param>
        /// <returns>削除件数</returns>
        public int DataDelete(System.Data.DataSet dataSet)
        {
            return this.DataDelete(dataSet, false);
        }

        /// <summary>
        /// データベースのデータを削除する
        /// （DataSet対応）
        /// </summary>
        /// <param name="dataSet">削除するデータ</param>
        /// <param name="isOverride">フェールセーフを無視するフラグ</param>
        /// <returns>削除件数</returns>
        public int DataDelete(System.Data.DataSet dataSet, bool isOverride)
        {
            int result = 0;

            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                System.Data.DataTable dataTable = dataSet.Tables[TABLE_NAME];
                foreach (System.Data.DataRow dataRow in dataTable.Rows)
                {
                    int deleteCount = DataDelete(dataRow, isOverride);
                    result += deleteCount;
                }
            }

            return result;
        }

        /// <summary>
        /// データベースにデータを追加する
        /// </summary>
        /// <param name="row">追加する行</param>
        /// <returns>追加件数</returns>
        public int DataAdd(System.Data.DataRow row)
        {
            int result = 0;
            result = this.DataAdd(Connection, null, row);

            return result;
        }

        /// <summary>
        /// データベースにデータを追加する
        /// </summary>
        /// <param name="connection">DBコネクション</param>
        /// <param name="transaction">トランザクション</param>
        /// <param name="row">追加する行</param>
        /// <returns>追加件数</returns>
        public int DataAdd(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, System.Data.DataRow row)
        {
            int result = 0;
            // The provider name comes from the "ConnectionStringForUpdate" entry in configuration,
            // not from the connection passed in.
            System.Configuration.ConnectionStringSettings updateConnection = System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = updateConnection.ProviderName;
            // The adapter itself, the first command's SQL text and the row go to
            // MBCDBCommon.DataAddRow, and its count is returned.
            result = MBCDBCommon.DataAddRow(this, connection, transaction, providerName, CommandCollection[0].CommandText, row);

            return result;
        }

        /// <summary>
        /// データベースのデータに差分を加える
        /// </summary>
        /// <param name="row">ディファレンスデータ</param>
        /// <returns>変更件数</returns>
        public int DataUpdate(System.Data.DataRow row)
        {
            return this.DataUpdate(row, false);
        }

        /// <summary>
        /// データベースのデータに差分を加える
        /// </summary>
        /// <param name="row">ディファレンスデータ</param>
        /// <param name="isOverride">フェールセーフを無視するフラグ</param>
        /// <returns>変更件数</returns>
        public int DataUpdate(System.Data.DataRow row, bool isOverride)
        {
            return this.DataUpdate(Connection, null, row, isOverride);
        }

        /// <summary>
        /// データベースのデータに差分を加える
        /// </summary>
        /// <param name="connection">DBコネクション</param>
        /// <param name="transaction">トランザクション</param>
        /// <param name="row">ディファレンスデータ</param>
        /// <returns>変更件数</returns>
        public int DataUpdate(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, System.Data.DataRow row)
        {
            return DataUpdate(connection, transaction, row, false);
        }

        /// <summary>
        /// データベースのデータに差分を加える
        /// </summary>
        /// <param name="connection">DBコネクション</param>
        /// <param name="transaction">トランザクション</param>
        /// <param name="row">ディファレンスデータ</param>
        /// <param name="isOverride">フェールセーフを無視するフラグ</param>
        /// <returns>変更件数</returns>
        public int DataUpdate(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, System.Data.DataRow row, bool isOverride)
        {
            int result = 0;
            System.Configuration.ConnectionStringSettings updateConnection = System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = updateConnection.ProviderName;
            // Same pattern as DataAdd. isOverride is passed through to MBCDBCommon.DataUpdateRow.
            result = MBCDBCommon.DataUpdateRow(this, connection, transaction, providerName, CommandCollection[0].CommandText, row, isOverride);

            return result;
        }

        /// <summary>
        /// データベースのデータを削除する
        /// </summary>
        /// <param name="row">削除する行</param>
        /// <returns>削除件数</returns>
        public int DataDelete(System.Data.DataRow row)
        {
            return this.DataDelete(row, false);
        }

        /// <summary>
        /// データベースのデータを削除する
        /// </summary>
        /// <param name="row">削除する行</param>
        /// <param name="isOverride">フェールセーフを無視するフラグ</param>
        /// <returns>削除件数</returns>
        public int DataDelete(System.Data.DataRow row, bool isOverride)
        {
            return this.DataDelete(Connection, null, row, isOverride);
        }

        /// <summary>
        /// データベースのデータを削除する
        /// </summary>
        /// <param name="connection">DBコネクション</param>
        /// <param name="transaction">トランザクション</param>
        /// <param name="row">削除する行</param>
        /// <returns>削除件数</returns>
        public int DataDelete(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, System.Data.DataRow row)
        {
            return DataDelete(connection, transaction, row, false);
        }

        /// <summary>
        /// データベースのデータを削除する
        /// </summary>
        /// <param name="connection">DBコネクション</param>
        /// <param name="transaction">トランザクション</param>
        /// <param name="row">削除する行</param>
        /// <param name="isOverride">フェールセーフを無視するフラグ</param>
        /// <returns>削除件数</returns>
        public int DataDelete(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, System.Data.DataRow row, bool isOverride)
        {
            int result = 0;
            System.Configuration.ConnectionStringSettings updateConnection = System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string providerName = updateConnection.ProviderName;
            // Same pattern as DataAdd. isOverride is passed through to MBCDBCommon.DataDeleteRow.
            result = MBCDBCommon.DataDeleteRow(this, connection, transaction, providerName, CommandCollection[0].CommandText, row, isOverride);

            return result;
        }

        /// <summary>
        /// 指定した行のユーザコードに紐づく更新日付を取得する
        /// </summary>
        /// <param name="row">検索条件に利用する行</param>
        /// <returns>更新日付</returns>
        public System.DateTime GetUpdateDateByCode(System.Data.DataRow row)
        {
            return this.GetUpdateDateByCode(Connection, null, row);
        }

        /// <summary>
        /// 指定した行のユーザコードに紐づく更新日付を取得する
        /// </summary>
        /// <param name="connection">DBコネクション</param>
        /// <param name="transaction">トランザクション</param>
        /// <param name="row">検索条件に利用する行</param>
        /// <returns>更新日付</returns>
        public System.DateTime GetUpdateDateByCode(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, System.Data.DataRow row)
        {
            // 各コネクションにトランザクションをセットする
            foreach (DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
            }

            // キー取得
            System.DateTime result = System.DateTime.MinValue;
            string key = string.Empty;
            // The original UserCode is preferred, so a row whose code was edited in memory still
            // finds its stored record.
            if (row.HasVersion(System.Data.DataRowVersion.Original))
            {
                key = (string)(row[CODE_FIELD, System.Data.DataRowVersion.Original]);
            }
            else
            {
                key = (string)(row[CODE_FIELD]);
            }

            // A missing record or a null update date comes back as DateTime.MinValue.
            result = GetUpdateDate(key) ?? DateTime.MinValue;

            return result;
        }

        /// <summary>
        /// 指定したデータがデータベースのデータより新しいかどうかを判定する。
        /// </summary>
        /// <param name="dataSet">チェックするデータ</param>
        /// <returns>true:データベースより新しい false:データベースより古い</returns>
        public bool IsLatest(System.Data.DataSet dataSet)
        {
            bool result = true;

            // Returns true when the user table is absent or every row passes. The first stale row
            // stops the loop and returns false.
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                System.Data.DataTable dataTable = dataSet.Tables[TABLE_NAME];
                foreach (System.Data.DataRow dataRow in dataTable.Rows)
                {
                    // Each row is checked through the default-connection overload.
                    result = this.IsLatest(dataRow);
                    if (!result)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 指定したデータがデータベースのデータより新しいかどうかを判定する。
        /// </summary>
        /// <param name="row">チェックするデータ</param>
        /// <returns>true:データベースより新しい false:データベースより古い</returns>
        public bool IsLatest(System.Data.DataRow row)
        {
            return this.IsLatest(this.Connection, null, row);
        }

        /// <summary>
        /// 指定したデータがデータベースのデータより新しいかどうかを判定する。
        /// </summary>
        /// <param name="connection">DBコネクション</param>
        /// <param name="transaction">トランザクション</param>
        /// <param name="row">チェックするデータ</param>
        /// <returns>true:データベースより新しい false:データベースより古い</returns>
        public bool IsLatest(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, System.Data.DataRow row)
        {
            // 各コネクションにトランザクションをセットする
            foreach (DbCommand command in this.CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
            }

            // 上書きチェック
            bool result = true;

            // 更新日付のフィールドが存在するか
            if (row.Table.Columns.Contains("UpdateDate"))
            {
                // 主キーが存在するかどうか
                if (row.Table.PrimaryKey.Length > 0)
                {
                    // 新規追加データは判定をしない。
                    object obj = GetUpdateDateByCode(connection, transaction, row);
                    // Effectively, the check uses the original UpdateDate when the row has an
                    // original version and the current one otherwise. If that value is DBNull, as
                    // for new rows, the check is skipped and the row counts as latest.
                    if (!((obj == null || !row.HasVersion(System.Data.DataRowVersion.Original) || row["UpdateDate", System.Data.DataRowVersion.Original] == System.DBNull.Value)
                               && (row.HasVersion(System.Data.DataRowVersion.Original) || row["UpdateDate"] == System.DBNull.Value)))
                    {
                        // 初期値以外はデータベースの更新日付と比較し、古かった場合はfalseをセットする。
                        result = false;

                        // GetUpdateDateByCode returns a DateTime, so this cast never sees null. A
                        // record missing from the database appears here as MinValue.
                        System.DateTime dbDate = (System.DateTime)obj;
                        System.DateTime rowDate = row.HasVersion(System.Data.DataRowVersion.Original) ? (System.DateTime)row["UpdateDate", System.Data.DataRowVersion.Original] : (System.DateTime)row["UpdateDate"];
                        // Only an exact match counts as latest; any difference means someone else
                        // saved the record. For example, a row read with 10:00 against a database
                        // value of 10:05 gives false, and so does a deleted record (MinValue).
                        if (dbDate == rowDate)
                        {
                            result = true;
                        }
                    }
                }
            }
            
            return result;
        }

        /// <summary>
        /// データ追加時イベントハンドラ
        /// InsertCommand.ExecuteNonQueryの直前に呼ばれます。
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">パラメータ</param>
        public void OnBeforeAddRow(Object sender, MBCDBBeforeActionEventArgs e)
        {
            // A history count other than zero, including a negative one, seeds the history below.
            int passwordHistoryCount = Settings.RecordPasswordHistoryCount;
            UserDataSet.SELRIVAN_SYS_UserRow row = (UserDataSet.SELRIVAN_SYS_UserRow)e.Row;

            // パスワード履歴記録世代数が0ではない場合、初期パスワードをパスワード履歴に格納する。
            if (passwordHistoryCount != 0 && row.IsPasswordHistoryNull())
            {
                // The first history entry is the stored password itself, so CanChange later counts
                // the current password as one of the N generations.
                row.PasswordHistory = row.Password;
            }

            // A caller-supplied change date is kept. Only a missing one is set to now.
            if (row.IsLastPasswordChangeDateNull())
            {
                row.LastPasswordChangeDate = System.DateTime.Now;
            }

            // 利用者コードの重複チェック
            if (!row.IsEmployeeCDNull())
            {
                // A new row's UserCode matches no existing user, so any active user already
                // holding this employee code blocks the insert.
                if (HasSameEmployeeCode(row.EmployeeCD, row.UserCode))
                {
                    throw new System.Exception(SELRIVANMessage.ERR_ALREADYASSIGNEDEMPLOYEE);
                }
            }
        }

        /// <summary>
        /// データ追加後イベントハンドラ
        /// InsertCommand.ExecuteNonQueryの直後に呼ばれます。
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">パラメータ</param>
        public void OnAfterAddRow(Object sender, MBCDBAfterActionEventArgs e)
        {
        }

        /// <summary>
        /// データ変更前イベントハンドラ
        /// UpdateCommand.ExecuteNonQueryの直前に呼ばれます。
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">パラメータ</param>
        public void OnBeforeUpdateRow(Object sender, MBCDBBeforeActionEventArgs e)
        {
            UserDataSet.SELRIVAN_SYS_UserRow row = (UserDataSet.SELRIVAN_SYS_UserRow)e.Row;
            // The stored row is looked up by the row's current UserCode. If no active row matches,
            // no password or employee check runs.
            UserDataSet.SELRIVAN_SYS_UserRow dbRow = (UserDataSet.SELRIVAN_SYS_UserRow)this.GetActiveDataByCode(row);

            // データベースに存在する場合
            if (dbRow != null)
            {
                // 詳細画面にて変更前パスワードと変更後パスワードが異なる場合、パスワード履歴のチェック処理を行う。
                if (row.Password != dbRow.Password)
                {
                    // The history is read from the database row, not the incoming row, so edits
                    // made to the history in memory are ignored here.
                    string passwordHistory = dbRow.IsPasswordHistoryNull() ? null : dbRow.PasswordHistory;
                    int passwordHistoryCount = Settings.RecordPasswordHistoryCount;
                    // For example, with count 2 and a stored history of "c\nb\na", new password
                    // "b" is refused and "a" is accepted.
                    if (!CanChange(row.Password, passwordHistory, passwordHistoryCount))
                    {
                        throw new System.Exception(SELRIVANMessage.ERR_SAMEPASSWORDINHISTORY);
                    }
                    else
                    {
                        string dbPasswordHistory = string.Empty;
                        if (!dbRow.IsPasswordHistoryNull())
                        {
                            dbPasswordHistory = dbRow.PasswordHistory;
                        }
                        // The incoming row's history is rebuilt with the new password first. With
                        // the example above it becomes "a\nc".
                        row.PasswordHistory = GetPasswordHistory(row.Password, dbPasswordHistory, passwordHistoryCount);
                    }
                }

                // 利用者コードの重複チェック
                if (!row.IsEmployeeCDNull())
                {
                    // The employee code is checked even when the password did not change,
                    // excluding this user's own row.
                    if (HasSameEmployeeCode(row.EmployeeCD, row.UserCode))
                    {
                        throw new System.Exception(SELRIVANMessage.ERR_ALREADYASSIGNEDEMPLOYEE);
                    }
                }
            }
        }

        /// <summary>
        /// データ変更後イベントハンドラ
        /// UpdateCommand.ExecuteNonQueryの直後に呼ばれます。
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">パラメータ</param>
        public void OnAfterUpdateRow(Object sender, MBCDBAfterActionEventArgs e)
        {
        }

        /// <summary>
        /// データ削除前イベントハンドラ
        /// DeleteCommand.ExecuteNonQueryの直前に呼ばれます。
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">パラメータ</param>
        public void OnBeforeDeleteRow(Object sender, MBCDBBeforeActionEventArgs e)
        {
        }

        /// <summary>
        /// データ削除後イベントハンドラ
        /// DeleteCommand.ExecuteNonQueryの直後に呼ばれます。
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">パラメータ</param>
        public void OnAfterDeleteRow(Object sender, MBCDBAfterActionEventArgs e)
        {
        }
    }
}
