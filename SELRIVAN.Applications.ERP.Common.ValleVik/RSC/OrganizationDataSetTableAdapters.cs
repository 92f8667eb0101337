/*
 * Reads SELRIVAN_RSC_Organization rows through MBCDBTableAdapter by query position. The parent
 * query lets callers walk the organization tree one level at a time, passing each found
 * OrganizationCode back in as a ParentOrganizationCode.
 */
using System;
using SELRIVAN.Applications.ERP.Common.ValleVik;

namespace SELRIVAN.Applications.ERP.Common.ValleVik.RSC.OrganizationDataSetTableAdapters
{
    /// <summary>
    ///     TableAdapter of SELRIVAN_RSC_Organization. CommandCollection[0] is the SELECT of every database column.
    /// </summary>
    public class SELRIVAN_RSC_OrganizationTableAdapter : MBCDBTableAdapter<OrganizationDataSet.SELRIVAN_RSC_OrganizationDataTable>
    {
        private const string SELECT_ALL = "SELECT OrganizationCode, ParentOrganizationCode, Name, " + COMMON_COLUMNS + " FROM SELRIVAN_RSC_Organization";

        /// <summary>
        /// Positions: 1 active rows, 2 one code, 3 the children of a parent, 4 UpdateDate.
        /// </summary>
        public SELRIVAN_RSC_OrganizationTableAdapter()
            : base(() => new OrganizationDataSet.SELRIVAN_RSC_OrganizationDataTable(),
                SELECT_ALL,
                SELECT_ALL + " WHERE (Active = True)",
                SELECT_ALL + " WHERE (Active = True) AND (OrganizationCode = ?)",
                SELECT_ALL + " WHERE (Active = True) AND (ParentOrganizationCode = ?)",
                "SELECT UpdateDate FROM SELRIVAN_RSC_Organization WHERE (OrganizationCode = ?)")
        {
        }

        public virtual OrganizationDataSet.SELRIVAN_RSC_OrganizationDataTable GetDataByActive()
        {
            return GetDataBy(1);
        }

        public virtual OrganizationDataSet.SELRIVAN_RSC_OrganizationDataTable GetDataByActiveCode(string OrganizationCode)
        {
            return GetDataBy(2, OrganizationCode);
        }

        public virtual OrganizationDataSet.SELRIVAN_RSC_OrganizationDataTable GetDataByActiveParentOrganizationCode(string ParentOrganizationCode)
        {
            // A null argument is bound as DBNull, and under SQL comparison rules "= NULL" matches
            // nothing, so rows without a parent are not found this way.
            return GetDataBy(3, ParentOrganizationCode);
        }

        public virtual DateTime? GetUpdateDate(string OrganizationCode)
        {
            // Query 4 has no Active filter, and an unknown code gives null.
            return DateScalarBy(4, OrganizationCode);
        }
    }
}
