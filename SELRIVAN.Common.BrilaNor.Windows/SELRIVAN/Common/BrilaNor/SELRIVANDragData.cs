/*
 * Holds the payload of a drag: the sending object and a hashtable of named parameters.
 */
using System.Collections;

namespace SELRIVAN.Common.BrilaNor
{
    public class SELRIVANDragData
    {
        private object _Sender = null;
        /// <summary>
        /// The table is created here and Parameters has no setter, so callers add entries to it
        /// instead of replacing it.
        /// </summary>
        private Hashtable _Parameters = new Hashtable();

        public SELRIVANDragData()
        {

        }

        public object Sender
        {
            get { return _Sender; }
            set { _Sender = value; }
        }

        public System.Collections.Hashtable Parameters
        {
            get { return _Parameters; }
        }

        public const string SENDER_FIELD = "Sender";
        public const string DRAGSTARTROW_FIELD = "DragStartRow";
        public const string STARTDRAGPOINT_FIELD = "StartDragPoint";
    }
}
