/*
 * Table adapter for the link rows between mail lists and groups. Each method hands its query's
 * position in the constructor list, plus the ? values in order, to the base helpers. Most lookups
 * keep to Active = True, but the pair lookup, the two deletes and the UpdateDate read ignore it.
 */
using System;
using SELRIVAN.Applications.ERP.Common.ValleVik;

namespace SELRIVAN.Applications.ERP.Common.GarriVo.Mail.MailListGroupDataSetTableAdapters
{
    /// <summary>
    ///     TableAdapter of SELRIVAN_MAIL_MailListGroup. CommandCollection[0] is the SELECT of every database column.
    /// </summary>
    public class SELRIVAN_MAIL_MailListGroupTableAdapter : MBCDBTableAdapter<MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupDataTable>
    {
        private const string SELECT_ALL = "SELECT MailListGroupCode, MailListCode, GroupCode, " + COMMON_COLUMNS + " FROM SELRIVAN_MAIL_MailListGroup";

        public SELRIVAN_MAIL_MailListGroupTableAdapter()
            : base(() => new MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupDataTable(),
                SELECT_ALL,
                SELECT_ALL + " WHERE (Active = True)",
                SELECT_ALL + " WHERE (Active = True) AND (MailListGroupCode = ?)",
                SELECT_ALL + " WHERE (MailListCode = ?) AND (GroupCode = ?)",
                SELECT_ALL + " WHERE (Active = True) AND (MailListCode = ?)",
                "DELETE FROM SELRIVAN_MAIL_MailListGroup WHERE (GroupCode = ?)",
                "DELETE FROM SELRIVAN_MAIL_MailListGroup WHERE (MailListCode = ?)",
                "SELECT UpdateDate FROM SELRIVAN_MAIL_MailListGroup WHERE (MailListGroupCode = ?)")
        {
        }

        public virtual MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupDataTable GetDataByActive()
        {
            return GetDataBy(1);
        }

        public virtual MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupDataTable GetDataByActiveCode(string MailListGroupCode)
        {
            return GetDataBy(2, MailListGroupCode);
        }

        /// <summary>
        /// Matches the pair in inactive rows too, so it also finds a link that has been
        /// deactivated. The arguments bind in the order MailListCode, then GroupCode.
        /// </summary>
        public virtual MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupDataTable GetDataByMailListCodeGroupCode(string MailListCode, string GroupCode)
        {
            return GetDataBy(3, MailListCode, GroupCode);
        }

        /// <summary>
        /// Returns the active group links of one mail list.
        /// </summary>
        public virtual MailListGroupDataSet.SELRIVAN_MAIL_MailListGroupDataTable GetDataByActiveMailCode(string MailListCode)
        {
            return GetDataBy(4, MailListCode);
        }

        /// <summary>
        /// Removes every link of the group from the table, including inactive rows.
        /// </summary>
        public virtual int DeleteByGroupCode(string GroupCode)
        {
            return NonQueryBy(5, GroupCode);
        }

        /// <summary>
        /// The same removal, keyed on the mail list, for all of that list's group links.
        /// </summary>
        public virtual int DeleteByMailListCode(string MailListCode)
        {
            return NonQueryBy(6, MailListCode);
        }

        public virtual DateTime? GetUpdateDate(string MailListGroupCode)
        {
            return DateScalarBy(7, MailListGroupCode);
        }
    }
}
