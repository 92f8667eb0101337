/*
 * Bundles the data adapter, connection, transaction and data row that are handed to the
 * OnAfterAddRow, OnAfterUpdateRow and OnAfterDeleteRow handlers declared in the business rule
 * interfaces. Each value is a plain field exposed through a read-write property.
 */
using System;
using System.Data;
using System.Data.Common;

namespace SELRIVAN.Common.CalviMex.Events
{
    public class MBCDBAfterActionEventArgs : EventArgs
    {
        private DbDataAdapter _Adapter;
        private DbConnection _Connection;
        private DbTransaction _Transaction;
        private DataRow _Row;

        /// <summary>
        /// Stores the four arguments through the property setters with no null check, so a null
        /// transaction or row is kept exactly as passed.
        /// </summary>
        public MBCDBAfterActionEventArgs(DbDataAdapter adapter, DbConnection connection, DbTransaction transaction , DataRow row)
        {
            this.Adapter = adapter;
            this.Connection = connection;
            this.Transaction = transaction;
            this.Row = row;      
        }
        #region [[[[[[[[[[[[[   PROPERTIES   ]]]]]]]]]]]]]]]]]

        /// <summary>
        /// The setters are public, so a handler can swap in another adapter, connection,
        /// transaction or row, and any later reader of the same instance sees the new value.
        /// </summary>
        public DbDataAdapter Adapter
        {
            get
            {
                return _Adapter;
            }
            set
            {
                _Adapter = value;
            }
        }
        public DbConnection Connection
        {
            get
            {
                return _Connection;
            }
            set
            {
                _Connection = value;
            }
        }
        public DbTransaction Transaction
        {
            get
            {
                return _Transaction;
            }
            set
            {
                _Transaction = value;
            }
        }
        public DataRow Row
        {
            get
            {
                return _Row;
            }
            set
            {
                _Row = value;
            }
        }
        #endregion [[[[[[[[[[[[[   PROPERTIES   ]]]]]]]]]]]]]]]]]

    }
}
