/*
 * Reads SELRIVAN_APB_Sequence rows through MBCDBTableAdapter by the position of each SQL text in
 * the constructor's list. It also fetches the database's own clock with a bare SELECT Now(), so
 * callers can take a time from the server rather than from the local machine.
 */
using System;
using SELRIVAN.Applications.ERP.Common.ValleVik;

namespace SELRIVAN.Applications.ERP.Common.ValleVik.APB.SequenceDataSetTableAdapters
{
    /// <summary>
    ///     TableAdapter of SELRIVAN_APB_Sequence. CommandCollection[0] is the SELECT of every database column.
    /// </summary>
    public class SELRIVAN_APB_SequenceTableAdapter : MBCDBTableAdapter<SequenceDataSet.SELRIVAN_APB_SequenceDataTable>
    {
        private const string SELECT_ALL = "SELECT SequenceCode, Sequence, SequenceFormat, SequenceRule, LastIssueDate, ProcessOption, " + COMMON_COLUMNS + " FROM SELRIVAN_APB_Sequence";

        public SELRIVAN_APB_SequenceTableAdapter()
            : base(() => new SequenceDataSet.SELRIVAN_APB_SequenceDataTable(),
                SELECT_ALL,
                SELECT_ALL + " WHERE (Active = True)",
                SELECT_ALL + " WHERE (Active = True) AND (SequenceCode = ?)",
                "SELECT Now()",
                "SELECT UpdateDate FROM SELRIVAN_APB_Sequence WHERE (SequenceCode = ?)")
        {
        }

        public virtual SequenceDataSet.SELRIVAN_APB_SequenceDataTable GetDataByActive()
        {
            return GetDataBy(1);
        }

        public virtual SequenceDataSet.SELRIVAN_APB_SequenceDataTable GetDataByActiveCode(string SequenceCode)
        {
            return GetDataBy(2, SequenceCode);
        }

        /// <summary>
        /// Runs query 3 and returns the raw scalar. A null result arrives as DBNull.Value, and no
        /// conversion to DateTime is made here.
        /// </summary>
        public virtual object GetNow()
        {
            return ScalarBy(3);
        }

        public virtual DateTime? GetUpdateDate(string SequenceCode)
        {
            // Query 4 checks no Active flag, and a missing code gives null.
            return DateScalarBy(4, SequenceCode);
        }
    }
}
