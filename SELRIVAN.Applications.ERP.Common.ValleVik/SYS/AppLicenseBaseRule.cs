/*
 * Decides which stored license rows count for an application, and wraps the inherited table
 * adapter's queries and row writes. GetValidLicenseData loads active rows, keeps those that pass
 * IsValidLicense, drops trial rows when paid rows also exist, and keeps only the rows of the
 * greatest edition; GetLicenseCount sums the user counts of that result. IsGreaterEdition and
 * GetGreatestEdition share one edition order, LGT < STD < PRO < ENT, with any other code lowest.
 * Overloads without a connection use the adapter's Connection and no transaction; overloads that
 * take a connection rebind every command in CommandCollection first, and that binding stays on the
 * adapter for later calls. OnBeforeAddRow deactivates active lower editions of the same
 * application, or rejects the new row if it is not higher than them.
 */
using System;
using System.Data;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.CalviMex.Events;
using SELRIVAN.Common.EvtaRen;

namespace SELRIVAN.Applications.ERP.Common.ValleVik.SYS
{
    /// <summary>
    /// Derives from the typed license table adapter, so Connection, CommandCollection, Update and
    /// the GetDataBy… queries used below are the adapter's own members; it also implements
    /// IBusinessRule.
    /// </summary>
    public class AppLicenseBaseRule : 
        SELRIVAN.Applications.ERP.Common.ValleVik.SYS.AppLicenseDataSetTableAdapters.SELRIVAN_SYS_AppLicenseTableAdapter, 
        IBusinessRule
    {
        #region ComboBox

        #endregion

        #region DateTime

        /// <summary>
        /// IsValidLicense uses this format both to build the hash key and to produce the date
        /// strings it compares, so changing it makes rows whose codes were built with the old
        /// format stop matching. In a .NET custom format "/" is the culture's date separator, not a
        /// literal slash.
        /// </summary>
        public const string DATE_FORMAT = "yyyy/MM/dd";

        #endregion

        #region Code Sequence

        /// <summary>
        /// These are the default sequence code, format and rule that the shorter GetNewNumber
        /// overloads pass on to SequenceRule.
        /// </summary>
        public const string SEQUENCE_CODE = "SELRIVAN_SYS_AppLicense";
        public const string SEQUENCE_FORMAT = "";
        public const string SEQUENCE_RULE = "";

        #endregion

        #region Constant

        public const int TRIALDAIES = 90;
        public const string APPLICATION_CLASS_FIELD = "SELRIVAN_SYS_Application";
        public const string APPLICATION_CLASS2_FIELD = "ApplicationCode";
        public const string APPLICATIONCODE_ICODE = "ApplicationCode";
        public const string VERSION_ICODE = "Version";
        public const string EDITIONCODE_ICODE = "EditionCode";
        public const string SEQUENCESTRING_ICODE = "SequenceString";
        public const string AVAILABLEUSERCOUNTSTRING_ICODE = "AvailableUserCountString";
        public const string INSTALLEDVERSION_ICODE = "InstallCodeVersion";
        public const string EDITIONCODE_HASH = "EditionCodeHash";
        public const string SEQUENCESTRING_HASH = "SequenceHash";
        public const string AVAILABLEUSERCOUNTSTRING_HASH = "AvailableUserCountStringHash";

        public const string SEQUENCE_ICODE = "Sequence";
        public const string AVAILABLEUSERCOUNT_ICODE = "AvailableUserCount";
        public const string VALIDHASH_ICODE = "ValidHash";

        public const string ORGANIZATION_LICENSETYPE_VALUE = "ORGANIZATION";
        public const string PERSON_LICENSETYPE_VALUE = "PERSON";

        /// <summary>
        /// These are the edition codes that IsGreaterEdition and GetGreatestEdition rank. TRY is
        /// not in either ranking, so it sits below LGT together with any unknown code.
        /// </summary>
        public const string TRIAL_EDITION = "TRY";
        public const string LIGHT_EDITION = "LGT";
        public const string STANDARD_EDITION = "STD";
        public const string PROFESSIONAL_EDITION = "PRO";
        public const string ENTERPRISE_EDITION = "ENT";

        /// <summary>
        /// IsValidLicense uses this as the AES key that decrypts ActivationCode, and as the prefix
        /// of the string hashed into the value the decrypted activation code must equal.
        /// </summary>
        private const string LICENSE_AES_KEY = "LICENSE_AES_KEY_PLACEHOLDER";
        #endregion

        #region Code Settings

        /// <summary>
        /// CODE_FIELD names the column read as a string by the by-code lookups. TABLE_NAME picks
        /// the only DataSet table that DataUpdate, DataDelete and IsLatest process.
        /// </summary>
        public const string CODE_FIELD = "AppLicenseCode";
        public const string TABLE_NAME = "SELRIVAN_SYS_AppLicense";

        #endregion

        #region Common Functions

        /// <summary>
        /// Returns the total user count of the rows GetValidLicenseData keeps, with the date window
        /// checked against now. For example, two kept PRO rows with counts 5 and 10 give 15.
        /// </summary>
        public decimal GetLicenseCount(string appliationCode)
        {
            try
            {
                AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable table = GetValidLicenseData(appliationCode);
                // Compute returns DBNull when the table has no rows, so that case is caught on the
                // next line.
                Object numAvailableUserCount = table.Compute("SUM(" + table.AvailableUserCountColumn.ColumnName + ")", null);
                // An empty result (no valid license) yields 0 rather than an exception.
                decimal intAvailableUserCount = (numAvailableUserCount != null && numAvailableUserCount != DBNull.Value)?Convert.ToDecimal(numAvailableUserCount):0;

                return intAvailableUserCount;
            }
            catch (System.Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Ranks both codes LGT=1, STD=2, PRO=3, ENT=4, with any other code, including TRY and
        /// null, ranked 0. It returns true only when edition1 ranks strictly higher. So
        /// ("PRO","STD") gives true, ("STD","STD") gives false, and ("TRY","LGT") gives false.
        /// </summary>
        public bool IsGreaterEdition(string edition1, string edition2)
        {
            bool result = false;
            int edition1Sequence = 0;
            int edition2Sequence = 0;

            switch (edition1)
            {
                case LIGHT_EDITION:
                    edition1Sequence = 1;
                    break;
                case STANDARD_EDITION:
                    edition1Sequence = 2;
                    break;
                case PROFESSIONAL_EDITION:
                    edition1Sequence = 3;
                    break;
                case ENTERPRISE_EDITION:
                    edition1Sequence = 4;
                    break;

            }
            switch (edition2)
            {
                case LIGHT_EDITION:
                    edition2Sequence = 1;
                    break;
                case STANDARD_EDITION:
                    edition2Sequence = 2;
                    break;
                case PROFESSIONAL_EDITION:
                    edition2Sequence = 3;
                    break;
                case ENTERPRISE_EDITION:
                    edition2Sequence = 4;
                    break;

            }
            // The comparison is strict, so two equal or two unknown codes give false.
            if (edition1Sequence > edition2Sequence)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Checks the date window against the current time.
        /// </summary>
        public AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable GetValidLicenseData(string applicationCode)
        {
            return GetValidLicenseData(applicationCode,true);
        }
        /// <summary>
        /// Builds the set of license rows that count for the application. It keeps rows passing
        /// IsValidLicense, keeps paid rows over trial rows when both exist, and among paid rows
        /// keeps only those of the greatest edition. For example, valid rows trial STD, paid STD
        /// and paid PRO give only the paid PRO row. If no row is valid, it returns an empty table
        /// with the typed schema.
        /// </summary>
        public AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable GetValidLicenseData(string applicationCode, bool checkTime)
        {
            AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable result = new AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable(); ;
            try
            {
                // A single timestamp is taken so the query and every per-row check in
                // IsValidLicense judge the same moment.
                System.DateTime now = System.DateTime.Now;                        
                AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable table;

                if (checkTime)
                {
                    // With checkTime the query is given the same moment for both of its time
                    // parameters; without it, every active row of the application is loaded.
                    table = GetDataByActiveApplicationCodeTime(applicationCode, now, now);
                }
                else
                {
                    table = GetDataByActiveApplicationCode(applicationCode);
                }

                // Clone copies only the schema, so validTable starts empty; ImportRow then copies
                // each row that passes.
                AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable validTable = (AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable)table.Clone();

                if (table.Count > 0)
                {
                    foreach (AppLicenseDataSet.SELRIVAN_SYS_AppLicenseRow row in table.Rows)
                    {
                        if (IsValidLicense(row,now,checkTime))
                        {
                            validTable.ImportRow(row);
                        }
                    }

                    // These flags record whether the valid rows include trial rows, paid rows, or
                    // both, and they choose the path below.
                    bool isExistTry = false;
                    bool notTry = false;

                    foreach (AppLicenseDataSet.SELRIVAN_SYS_AppLicenseRow validRow in validTable.Rows)
                    {
                        if (validRow.IsTrial)
                        {
                            isExistTry = true;
                        }
                        else
                        {
                            notTry = true;
                        }
                    }

                    // removeTable holds all valid rows unless both kinds are present, in which
                    // case it holds only the paid ones.
                    AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable removeTable = (AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable)validTable.Clone();
                    foreach (AppLicenseDataSet.SELRIVAN_SYS_AppLicenseRow validRow in validTable.Rows)
                    {
                        if (!isExistTry || !notTry)
                        {
                            removeTable.ImportRow(validRow);
                        }
                        else
                        {
                            if (!validRow.IsTrial)
                            {
                                removeTable.ImportRow(validRow);
                            }
                        }
                    }

                    // When any paid row exists, only the rows of the greatest edition survive.
                    // Rows with a null EditionCode are dropped. If no paid row carries a known
                    // edition, GetGreatestEdition returns TRY, and only rows coded TRY are kept.
                    if (notTry)
                    {
                        string greatestEdition = GetGreatestEdition(removeTable);
                        foreach (AppLicenseDataSet.SELRIVAN_SYS_AppLicenseRow validRow in removeTable.Rows)
                        {
                            if (!validRow.IsEditionCodeNull())
                            {
                                if (validRow.EditionCode == greatestEdition)
                                {
                                    result.ImportRow(validRow);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Only trial rows are valid, so every one of them is returned, whatever
                        // its edition.
                        if (isExistTry && !notTry)
                        {
                            foreach (AppLicenseDataSet.SELRIVAN_SYS_AppLicenseRow validRow in removeTable.Rows)
                            {
                                result.ImportRow(validRow);
                            }
                        }
                    }
                }
            }
            catch (System.Exception error)
            {
                throw error;
            }
            return result;
        }

        /// <summary>
        /// A row is valid only when all four date columns are set, the time lies in the window (or
        /// checkTime is false), and every encrypted code column decrypts to the matching plain
        /// value. Any exception, such as a null column read through the typed row or a failed
        /// decryption, turns the result into false instead of propagating.
        /// </summary>
        public bool IsValidLicense(AppLicenseDataSet.SELRIVAN_SYS_AppLicenseRow row, DateTime time,bool checkTime)
        {
            bool result = false;
            try
            {
                if (!row.IsStartDateNull() && !row.IsEndDateNull() && !row.IsStartDateCodeNull() && !row.IsEndDateCodeNull())
                {
                    // This writes the upper-cased install code back into the caller's row, so the
                    // row passed in is changed even when the check then fails.
                    row.InstallCode = row.InstallCode.ToUpper();
                    // Both bounds are inclusive: a time equal to StartDate or EndDate passes.
                    if ((row.StartDate <= time && row.EndDate >= time) || !checkTime)
                    {
                        string installCode = row.InstallCode;
                        string applicationCode = row.ApplicationCode;
                        string installDate = row.InstallDate.ToString(DATE_FORMAT);
                        // The per-row key is application code, install code and install date
                        // joined by tabs and then hashed. This ties the row's encrypted columns to
                        // those three values, so editing any of them makes decryption or the
                        // comparisons fail.
                        string hashKey = applicationCode + "\t" + installCode + "\t" + installDate;
                        hashKey = CalviMex.GetHashString(hashKey);

                        // ActivationCode is decrypted with the class key; all the other code
                        // columns are decrypted with the per-row hash key.
                        string hasActivationCode = CalviMex.GetAESDecryptedString(LICENSE_AES_KEY, row.ActivationCode);
                        string hashInstallDateCode = CalviMex.GetAESDecryptedString(hashKey, row.InstallDateCode);
                        string hashStartDateCode = CalviMex.GetAESDecryptedString(hashKey, row.StartDateCode);
                        string hashEndDateCode = CalviMex.GetAESDecryptedString(hashKey, row.EndDateCode);
                        string hashAvailableUserCount = CalviMex.GetAESDecryptedString(hashKey, row.AvailableUserCountCode);
                        string hashIsTrial = CalviMex.GetAESDecryptedString(hashKey, row.IsTrialCode);

                        // The decrypted activation code must equal this hex hash of the class key
                        // followed by the row's hash key.
                        string hashCode = CalviMex.GetHashHexString(LICENSE_AES_KEY + hashKey);

                        // Each plain column is turned into a string the same way it was expected
                        // to be encrypted: dates with DATE_FORMAT, the user count with ToString,
                        // and IsTrial as "True" or "False". A single mismatch leaves the result
                        // false.
                        if (hasActivationCode == hashCode &&
                             row.InstallDate.ToString(DATE_FORMAT) == hashInstallDateCode &&
                             row.StartDate.ToString(DATE_FORMAT) == hashStartDateCode &&
                             row.EndDate.ToString(DATE_FORMAT) == hashEndDateCode &&
                             row.AvailableUserCount.ToString() == hashAvailableUserCount &&
                             row.IsTrial.ToString() == hashIsTrial)
                        {
                            result = true;
                        }
                    }
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns the highest known edition present in the table, checked in the order ENT, PRO,
        /// STD, LGT. Rows with a null or unknown EditionCode are ignored. For example, {STD, LGT,
        /// null} gives STD.
        /// </summary>
        public string GetGreatestEdition(AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable table)
        {
            // This default is returned when no row has a known edition, including for an empty
            // table.
            string edition = TRIAL_EDITION;
            try
            {
                bool isLightExist = false;
                bool isStandardExist = false;
                bool isProfessionalExist = false;
                bool isEnterpriseExist = false;

                foreach (AppLicenseDataSet.SELRIVAN_SYS_AppLicenseRow row in table.Rows)
                {
                    if (!row.IsEditionCodeNull())
                    {
                        if (row.EditionCode == LIGHT_EDITION)
                        {
                            isLightExist = true;
                        }
                        else if (row.EditionCode == STANDARD_EDITION)
                        {
                            isStandardExist = true;
                        }
                        else if (row.EditionCode == PROFESSIONAL_EDITION)
                        {
                            isProfessionalExist = true;
                        }
                        else if (row.EditionCode == ENTERPRISE_EDITION)
                        {
                            isEnterpriseExist = true;
                        }
                    }

                }

                // Precedence comes from the order of this chain, not from row order, so a single
                // ENT row outranks any number of lower ones.
                if (isEnterpriseExist)
                {
                    edition = ENTERPRISE_EDITION;
                }
                else if (isProfessionalExist)
                {
                    edition = PROFESSIONAL_EDITION;
                }
                else if (isStandardExist)
                {
                    edition = STANDARD_EDITION;
                }
                else if (isLightExist)
                {
                    edition = LIGHT_EDITION;
                }
            }
            catch (System.Exception error)
            {
                throw error;
            }
            return edition;
        }

        /// <summary>
        /// Runs before a license row is added. It casts the row to the typed license row, so
        /// another row type throws InvalidCastException. A row with a null EditionCode is let
        /// through without any check.
        /// </summary>
        public void LogicalDeleteLowerEdition(DataRow row)
        {
            AppLicenseDataSet.SELRIVAN_SYS_AppLicenseRow licenseRow = (AppLicenseDataSet.SELRIVAN_SYS_AppLicenseRow)row;
            if (!licenseRow.IsEditionCodeNull())
            {
                // Loads every active row of the same application, without a date filter, so
                // expired but still-active rows are compared too.
                AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable table = GetDataByActiveApplicationCode(licenseRow.ApplicationCode);
                foreach (AppLicenseDataSet.SELRIVAN_SYS_AppLicenseRow activeRow in table.Rows)
                {
                    if (!activeRow.IsEditionCodeNull())
                    {
                        // Rows of the same edition are left alone, so adding a second STD next to
                        // an active STD changes nothing.
                        if (licenseRow.EditionCode != activeRow.EditionCode)
                        {
                            // Only rows that carry an ActivationCode are compared; rows without
                            // one are neither deactivated nor a cause for rejection.
                            if (!activeRow.IsActivationCodeNull())
                            {
                                // For example, adding PRO while STD and LGT are active deactivates
                                // both, while adding STD while PRO is active throws. Rows already
                                // set inactive earlier in this loop have already been written by
                                // Update when a later row throws.
                                if (IsGreaterEdition(licenseRow.EditionCode, activeRow.EditionCode))
                                {
                                    // The lower edition is switched off and written straight away
                                    // through the adapter's Update, so the row is kept but no
                                    // longer returned by the active queries.
                                    activeRow.Active = false;
                                    activeRow.ItemArray = activeRow.ItemArray;
                                    Update(activeRow);
                                }
                                else
                                {
                                    // Aborts the add when the new edition is not higher than an
                                    // activated active edition; TRY or an unknown code is rejected
                                    // against any known edition.
                                    throw new Exception(SELRIVANMessage.ERR_NOREGISTLOWEREDITION);
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region User Rule Functions

        #region Get NewNumber Function

        /// <summary>
        /// Gets the new number.
        /// </summary>
        /// <returns></returns>
        public string GetNewNumber()
        {
            // Uses the adapter's connection, no transaction, and the class sequence defaults.
            return GetNewNumber(Connection, null);
        }

        /// <summary>
        /// Gets the new number.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <returns></returns>
        public string GetNewNumber(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction)
        {
            // Supplies this table's sequence constants for a caller-provided connection and
            // transaction.
            return GetNewNumber(connection, transaction, SEQUENCE_CODE, SEQUENCE_FORMAT, SEQUENCE_RULE);
        }

        /// <summary>
        /// Gets the new number.
        /// </summary>
        /// <param name="sequenceCode">The sequence code.</param>
        /// <param name="sequenceFormat">The sequence format.</param>
        /// <param name="sequenceRule">The sequence rule.</param>
        /// <returns></returns>
        public string GetNewNumber(string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            // Uses the adapter's connection with no transaction and the caller's sequence
            // settings.
            return GetNewNumber(Connection, null, sequenceCode, sequenceFormat, sequenceRule);
        }

        /// <summary>
        /// Gets the new number.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="sequenceCode">The sequence code.</param>
        /// <param name="sequenceFormat">The sequence format.</param>
        /// <param name="sequenceRule">The sequence rule.</param>
        /// <returns></returns>
        public string GetNewNumber(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, string sequenceCode, string sequenceFormat, string sequenceRule)
        {
            try
            {
                // The sequence rule object is created by name through CalviMex.CreateInstance
                // and cast to the concrete type, so a registration of another type fails the cast
                // here.
                SELRIVAN.Applications.ERP.Common.ValleVik.APB.SequenceRule sequenceRuleName = (SELRIVAN.Applications.ERP.Common.ValleVik.APB.SequenceRule)
                    CalviMex.CreateInstance("SequenceRule");
                // The connection and transaction go to SequenceRule unchanged, so the number is
                // drawn inside the caller's transaction when one is given.
                return sequenceRuleName.GetNewNumber(connection, transaction, sequenceCode, sequenceFormat, sequenceRule);

            }
            catch (System.Exception error)
            {
                throw error;
            }
        }
        #endregion

        #region Get Active Settings
        /// <summary>
        /// Gets the active data.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <returns></returns>
        public System.Data.DataTable GetActiveData(DataSet dataSet)
        {
            // Runs GetDataByActive on whatever connection the commands are currently bound to.
            System.Data.DataTable activeTable = GetDataByActive();
            // Only a SELRIVANQueryDataSet applies its FilterData; any other DataSet is ignored and
            // all active rows are returned.
            if (dataSet is SELRIVANQueryDataSet)
            {
                SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
                activeTable = queryDataSet.FilterData(activeTable);
            }
            return activeTable;
        }

        /// <summary>
        /// Gets the active data.
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetActiveData()
        {
            // Rebinds the commands to the adapter's own Connection before querying.
            return GetActiveData(Connection, null);
        }

        /// <summary>
        /// Gets the active data.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <returns></returns>
        public System.Data.DataTable GetActiveData(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction)
        {
            // Every command is rebound, not only the one used here, and the binding stays on the
            // adapter. A null transaction leaves any earlier command transaction in place.
            foreach (System.Data.Common.DbCommand command in CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
            }

            // GetDataByActive takes no arguments, so the result is every active row of the table.
            return GetDataByActive();
        }

        /// <summary>
        /// Gets the active data by code.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="dataSet">The data set.</param>
        /// <returns></returns>
        public DataRow GetActiveDataByCode(DataRow row, DataSet dataSet)
        {
            try
            {
                DataRow activeRow = null;
                // This uses the adapter's own Connection, not a connection passed in by the
                // caller.
                DataRow findRow = GetActiveDataByCode(row);
                if (findRow != null)
                {
                    System.Data.DataTable findTable = findRow.Table;
                    if (dataSet is SELRIVANQueryDataSet)
                    {
                        SELRIVANQueryDataSet queryDataSet = (SELRIVANQueryDataSet)dataSet;
                        findTable = queryDataSet.FilterData(findTable);
                    }

                    // A row is returned only when exactly one row survives the filter; zero or
                    // several give null.
                    if (findTable.Rows.Count == 1)
                    {
                        activeRow = findTable.Rows[0];
                    }
                }
                return activeRow;

            }
            catch (System.Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Gets the active data by code.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        public DataRow GetActiveDataByCode(DataRow row)
        {
            return GetActiveDataByCode(Connection, null, row);
        }

        /// <summary>
        /// Gets the active data by code.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        public DataRow GetActiveDataByCode(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, DataRow row)
        {
            // The cast requires the code column to hold a string, so a DBNull code throws
            // InvalidCastException.
            string code = (string)row[CODE_FIELD];

            foreach (System.Data.Common.DbCommand command in CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
            }

            DataRow activeRow = null;
            // The lookup uses the row's current code value; compare GetUpdateDateByCode, which
            // prefers the original value.
            DataTable findTable = GetDataByActiveCode(code);
            if (findTable != null)
            {
                // Duplicate active codes give null, the same as no match.
                if (findTable.Rows.Count == 1)
                {
                    activeRow = findTable.Rows[0];
                }
            }

            return activeRow;
        }
        #endregion

        #region DataAdd

        /// <summary>
        /// Datas the add.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <returns></returns>
        public int DataAdd(DataSet dataSet)
        {
            int change = 0;
            foreach (DataTable table in dataSet.Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    int result = DataAdd(row);
                    change+=result;
                }
            }

            return change;
        }

        /// <summary>
        /// Datas the update.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <returns></returns>
        public int DataUpdate(DataSet dataSet)
        {
            return DataUpdate(dataSet, false);
        }

        /// <summary>
        /// Datas the update.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="isOverride">if set to <c>true</c> [is override].</param>
        /// <returns></returns>
        public int DataUpdate(DataSet dataSet, bool isOverride)
        {
            int change = 0;
            // Only the TABLE_NAME table is processed; a DataSet without it returns 0.
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                DataTable table = dataSet.Tables[TABLE_NAME];
                foreach (DataRow row in table.Rows)
                {
                    int result = DataUpdate(row);
                    change += result;
                }
            }
            return change;
        }

        /// <summary>
        /// Datas the delete.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <returns></returns>
        public int DataDelete(DataSet dataSet)
        {
            return DataDelete(dataSet, false);
        }

        /// <summary>
        /// Datas the delete.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="isOverride">if set to <c>true</c> [is override].</param>
        /// <returns></returns>
        public int DataDelete(DataSet dataSet, bool isOverride)
        {
            int change = 0;
            // As with DataUpdate, only the TABLE_NAME table is processed, and a missing table
            // gives 0.
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                DataTable table = dataSet.Tables[TABLE_NAME];
                foreach (DataRow row in table.Rows)
                {
                    int result = DataDelete(row);
                    change += result;
                }
            }
            return change;
        }



        /// <summary>
        /// Datas the add.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        public int DataAdd(DataRow row)
        {
            int change = 0;
            change = DataAdd(Connection, null, row);
            return change;
        }

        /// <summary>
        /// Datas the add.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        public int DataAdd(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, DataRow row)
        {
            int change = 0;
            // The provider name comes from the ConnectionStringForUpdate configuration entry, so
            // that entry must exist or reading ProviderName throws NullReferenceException.
            System.Configuration.ConnectionStringSettings updateConnection = System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string connectionName = updateConnection.ProviderName;
            // The SQL text of the adapter's first command is handed to MBCDBCommon together with
            // this rule object, and MBCDBCommon writes the row.
            change = MBCDBCommon.DataAddRow(this, connection, transaction, connectionName, CommandCollection[0].CommandText, row);
            return change;
        }

        #endregion

        #region Data Update

        /// <summary>
        /// Datas the update.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        public int DataUpdate(DataRow row)
        {
            return DataUpdate(row, false);
        }

        /// <summary>
        /// Datas the update.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="isOverride">if set to <c>true</c> [is override].</param>
        /// <returns></returns>
        public int DataUpdate(DataRow row, bool isOverride)
        {
            return DataUpdate(Connection, null, row, isOverride);
        }

        /// <summary>
        /// Datas the update.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        public int DataUpdate(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, DataRow row)
        {
            return DataUpdate(connection, transaction, row, false);
        }

        /// <summary>
        /// Datas the update.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="row">The row.</param>
        /// <param name="isOverride">if set to <c>true</c> [is override].</param>
        /// <returns></returns>
        public int DataUpdate(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, DataRow row, bool isOverride)
        {
            int change = 0;
            System.Configuration.ConnectionStringSettings updateConnection = System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string connectionName = updateConnection.ProviderName;
            // Works like DataAdd, but also passes isOverride on to MBCDBCommon.DataUpdateRow.
            change = MBCDBCommon.DataUpdateRow(this, connection, transaction, connectionName, CommandCollection[0].CommandText, row, isOverride);
            return change;
        }

        #endregion

        #region DataDelete

        /// <summary>
        /// Datas the delete.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        public int DataDelete(DataRow row)
        {
            return DataDelete(row, false);
        }

        /// <summary>
        /// Datas the delete.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="isOverride">if set to <c>true</c> [is override].</param>
        /// <returns></returns>
        public int DataDelete(DataRow row, bool isOverride)
        {
            return DataDelete(Connection, null, row, isOverride);
        }

        /// <summary>
        /// Datas the delete.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        public int DataDelete(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, DataRow row)
        {
            return DataDelete(connection, transaction, row, false);
        }

        /// <summary>
        /// Datas the delete.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="row">The row.</param>
        /// <param name="isOverride">if set to <c>true</c> [is override].</param>
        /// <returns></returns>
        public int DataDelete(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, DataRow row, bool isOverride)
        {
            int change = 0;
            System.Configuration.ConnectionStringSettings updateConnection = System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionStringForUpdate"];
            string connectionName = updateConnection.ProviderName;
            // Works like DataAdd, but also passes isOverride on to MBCDBCommon.DataDeleteRow.
            change = MBCDBCommon.DataDeleteRow(this, connection, transaction, connectionName, CommandCollection[0].CommandText, row, isOverride);
            return change;
        }
        #endregion

        #region IsLatest
        /// <summary>
        /// Gets the update date by code.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        public System.DateTime GetUpdateDateByCode(DataRow row)
        {
            return GetUpdateDateByCode(Connection, null, row);
        }

        /// <summary>
        /// Gets the update date by code.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        public System.DateTime GetUpdateDateByCode(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, DataRow row)
        {
            // Rebinds all commands before GetUpdateDate runs, and the binding persists as in
            // GetActiveData.
            foreach (System.Data.Common.DbCommand command in CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
            }

            System.DateTime updateTime = System.DateTime.MinValue;

            string code = string.Empty;

            // The original code is used when present, so a row whose code was edited in memory is
            // still looked up under the code stored in the database.
            if (row.HasVersion(DataRowVersion.Original))
            {
                code = (string)row[CODE_FIELD, DataRowVersion.Original];
            }
            else
            {
                code = (string)row[CODE_FIELD];
            }

            updateTime = GetUpdateDate(code).Value;
            return updateTime;
        }

        /// <summary>
        /// Determines whether data is latest.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <returns>
        /// 	<c>true</c> if [is latest] [the specified data set]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLatest(DataSet dataSet)
        {
            bool result = true;
            SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassSettingDataSet sampleDataSet = new SELRIVAN.Applications.ERP.Common.ValleVik.APB.ClassSettingDataSet();
            // Returns true when the table is missing or empty, and stops at the first row that is
            // not current.
            if (dataSet.Tables.Contains(TABLE_NAME))
            {
                DataTable table = dataSet.Tables[TABLE_NAME];
                foreach (DataRow row in table.Rows)
                {
                    result = IsLatest(row);
                    if (!result)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Determines whether data is latest.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns>
        /// 	<c>true</c> if [is latest] [the specified row]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLatest(DataRow row)
        {
            return IsLatest(Connection, null, row);
        }

        /// <summary>
        /// Determines whether data is latest.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="row">The row.</param>
        /// <returns>
        /// 	<c>true</c> if [is latest] [the specified connection]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLatest(System.Data.Common.DbConnection connection, System.Data.Common.DbTransaction transaction, DataRow row)
        {
            foreach (System.Data.Common.DbCommand command in CommandCollection)
            {
                command.Connection = connection;
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
            }

            bool result = true;
            // Tables without an UpdateDate column or without a primary key are never checked and
            // always count as current.
            if (row.Table.Columns.Contains("UpdateDate") && row.Table.PrimaryKey.Length > 0)
            {
                Object latestTime = GetUpdateDateByCode(connection, transaction, row);
                // Compares only when the relevant UpdateDate, original if present, otherwise
                // current, is not DBNull; a null UpdateDate leaves the result true.
                if ((latestTime != null && row.HasVersion(DataRowVersion.Original) &&
                    row["UpdateDate", DataRowVersion.Original] != DBNull.Value) ||
                    (!row.HasVersion(DataRowVersion.Original) &&
                    row["UpdateDate"] != DBNull.Value))
                {
                    result = false;

                    DateTime time1 = (DateTime)latestTime;
                    // For a row that has an original version (loaded, then edited) the loaded
                    // UpdateDate is compared; for a newly added row the current value is used.
                    DateTime time2 = (row.HasVersion(DataRowVersion.Original)) ?
                        ((DateTime)row["UpdateDate", DataRowVersion.Original]) :
                        ((DateTime)row["UpdateDate"]);

                    // Exact equality is required, so any difference at all, even a small one,
                    // marks the row as stale.
                    if (time1 == time2)
                    {
                        result = true;
                    }

                }
            }
            return result;
        }
        #endregion


        #endregion

        #region Event Handler

        /// <summary>
        /// Before a license row is added, lower editions are deactivated. The exception from
        /// LogicalDeleteLowerEdition propagates to the caller of this handler when the new edition
        /// is not higher.
        /// </summary>
        public void OnBeforeAddRow(object sender, MBCDBBeforeActionEventArgs e)
        {
            LogicalDeleteLowerEdition(e.Row);
        }

        /// <summary>
        /// The remaining handlers are empty, so only adding a row triggers extra logic for this
        /// table.
        /// </summary>
        public void OnAfterAddRow(object sender, MBCDBAfterActionEventArgs e)
        {
        }

        public void OnBeforeUpdateRow(object sender, MBCDBBeforeActionEventArgs e)
        {
        }

        public void OnAfterUpdateRow(object sender, MBCDBAfterActionEventArgs e)
        {
        }

        public void OnBeforeDeleteRow(object sender, MBCDBBeforeActionEventArgs e)
        {
        }

        public void OnAfterDeleteRow(object sender, MBCDBAfterActionEventArgs e)
        {
        }


        #endregion
    }
}
