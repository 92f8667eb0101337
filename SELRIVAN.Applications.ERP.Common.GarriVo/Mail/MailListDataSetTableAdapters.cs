/*
 * Table adapter for the mail-list table whose queries are all listed in the constructor. Each
 * public method passes its query's position in that list to the base helpers, together with the
 * values for the ? placeholders in order. Apart from the unfiltered select and the UpdateDate
 * lookup, the queries read only rows with Active = True.
 */
using System;
using SELRIVAN.Applications.ERP.Common.ValleVik;

namespace SELRIVAN.Applications.ERP.Common.GarriVo.Mail.MailListDataSetTableAdapters
{
    /// <summary>
    ///     TableAdapter of SELRIVAN_MAIL_MailList. CommandCollection[0] is the SELECT of every database column.
    /// </summary>
    public class SELRIVAN_MAIL_MailListTableAdapter : MBCDBTableAdapter<MailListDataSet.SELRIVAN_MAIL_MailListDataTable>
    {
        /// <summary>
        /// COMMON_COLUMNS comes from the base adapter, so every SELECT in the list returns the same
        /// column set.
        /// </summary>
        private const string SELECT_ALL = "SELECT MailListCode, MailAddress, Name, LastName, FirstName, LastNameYomi, FirstNameYomi, CompanyName, Remark, IsRejected, " + COMMON_COLUMNS + " FROM SELRIVAN_MAIL_MailList";

        public SELRIVAN_MAIL_MailListTableAdapter()
            : base(() => new MailListDataSet.SELRIVAN_MAIL_MailListDataTable(),
                SELECT_ALL,
                SELECT_ALL + " WHERE (Active = True)",
                SELECT_ALL + " WHERE (Active = True) AND (MailListCode = ?)",
                SELECT_ALL + " WHERE (Active = True) AND (MailAddress = ?)",
                SELECT_ALL + " WHERE (Active = True) AND (MailListCode IN (SELECT MailListCode FROM SELRIVAN_MAIL_MailListGroup WHERE (Active = True) AND (GroupCode = ?)))",
                "SELECT UpdateDate FROM SELRIVAN_MAIL_MailList WHERE (MailListCode = ?)")
        {
        }

        public virtual MailListDataSet.SELRIVAN_MAIL_MailListDataTable GetDataByActive()
        {
            return GetDataBy(1);
        }

        public virtual MailListDataSet.SELRIVAN_MAIL_MailListDataTable GetDataByActiveCode(string MailListCode)
        {
            return GetDataBy(2, MailListCode);
        }

        public virtual MailListDataSet.SELRIVAN_MAIL_MailListDataTable GetDataByActiveMailAddress(string MailAddress)
        {
            return GetDataBy(3, MailAddress);
        }

        /// <summary>
        /// Group members are found through the subquery on active MailListGroup rows, so a list
        /// entry whose only membership is inactive is left out.
        /// </summary>
        public virtual MailListDataSet.SELRIVAN_MAIL_MailListDataTable GetDataByActiveGroupCode(string GroupCode)
        {
            return GetDataBy(4, GroupCode);
        }

        /// <summary>
        /// Reads UpdateDate without the Active filter.
        /// </summary>
        public virtual DateTime? GetUpdateDate(string MailListCode)
        {
            return DateScalarBy(5, MailListCode);
        }
    }
}
