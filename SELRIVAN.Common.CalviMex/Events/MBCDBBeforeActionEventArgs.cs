/*
 * Carries the data adapter, connection, transaction and row that an event handler sees before a
 * database action on that row, plus a writable Cancel flag that the handler can set to signal that
 * the action should not go ahead.
 */
using System;
using System.Data;
using System.Data.Common;
namespace SELRIVAN.Common.CalviMex.Events
{
   public class MBCDBBeforeActionEventArgs : System.EventArgs
   {
      private DbDataAdapter _Adapter = null;

      private DbConnection _Connection = null;

      private DbTransaction _Transaction = null;

      private DataRow _Row = null;

      /// <summary>
      /// Starts false, and the constructor never sets it, so it only becomes true if a handler
      /// assigns it.
      /// </summary>
      private bool _Cancel = false;

      /// <summary>
      /// Assigns through the property setters and checks nothing, so any argument may be null.
      /// </summary>
      public MBCDBBeforeActionEventArgs( DbDataAdapter adapter, DbConnection connection, DbTransaction transaction, DataRow row )
      {
         Adapter = adapter;
         Connection = connection;
         Transaction = transaction;
         Row = row;
      }

      #region << Properties >>
      public DbDataAdapter Adapter
      {
         get { return _Adapter; }
         set { _Adapter = value; }
      }

      public DbConnection Connection
      {
         get { return _Connection; }
         set { _Connection = value; }
      }

      public DbTransaction Transaction
      {
         get { return _Transaction; }
         set { _Transaction = value; }
      }

      public DataRow Row
      {
         get { return _Row; }
         set { _Row = value; }
      }

      /// <summary>
      /// Every property has a public setter, so a handler can also replace the adapter, connection,
      /// transaction or row.
      /// </summary>
      public bool Cancel
      {
         get { return _Cancel; }
         set { _Cancel = value; }
      }
      #endregion
   }
}
