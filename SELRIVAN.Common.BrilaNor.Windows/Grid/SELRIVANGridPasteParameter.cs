/*
 * Holds the flags that steer a paste into a grid. These cover whether the first pasted line holds
 * column titles, whether new numbers are wanted, whether primary key fields are avoided, and
 * whether database values are derived from display values. The class has no logic and only stores
 * what callers set.
 */
using SELRIVAN.Common.BrilaNor.Windows.Grid;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    #region Input (粘贴时用的参数)
    public class SELRIVANGridPasteParameter
    {
        #region Input (是否粘贴标题行)
        private bool _IsIncludeTitleLine = false;

        /// <summary>
        /// First line of Paste area is Title line lable.
        /// </summary>
        public bool IsIncludeTitleLine
        {
            get { return _IsIncludeTitleLine; }
            set { _IsIncludeTitleLine = value; }
        }

        #endregion  Input (是否粘贴标题行)

        #region Input (是否需要新号码)
        /// <summary>
        /// Starts as false, so a paste asks for new numbers only when a caller sets this flag.
        /// </summary>
        private bool _SetNewNumber = false;
        public bool SetNewNumber
        {
            get { return _SetNewNumber; }
            set { _SetNewNumber = value; }
        }

        #endregion   Input (是否需要新号码)

        #region Input (是否允许Primary key内容)
        private bool _AvoidPrimaryKeyField = false;

        /// <summary>
        /// GridView's query whether has a primary key field.
        /// </summary>
        public bool AvoidPrimaryKeyField
        {
            get { return _AvoidPrimaryKeyField; }
            set { _AvoidPrimaryKeyField = value; }
        }
        #endregion  Input (是否允许Primary key内容)

        #region Input (是否由显示值取得DB值)
        /// <summary>
        /// This flag is the only one here that starts as true, so display-to-database conversion
        /// applies unless a caller turns it off.
        /// </summary>
        private bool _DBValueFromDisplay = true;

        public bool DBValueFromDisplay
        {
            get { return _DBValueFromDisplay; }
            set { _DBValueFromDisplay = value; }
        }
        #endregion  Input (是否由显示值取得DB值)
    }
}
#endregion Input (粘贴时用的参数)
