/*
 * Holds the choice of which grid area a copy should cover: the current selection, the selected
 * rows or every row.
 */
using SELRIVAN.Common.BrilaNor.Windows.Grid;

namespace SELRIVAN.Common.BrilaNor.Windows.Grid
{
    #region Input (复制时用的参数)
    public class SELRIVANGridCopyParameter
    {
        #region Input (复制类别)
        /// <summary>
        /// The members are numbered from 1, so a new parameter object whose CopyType has not been
        /// set holds 0, which matches none of the named members.
        /// </summary>
        public enum CopyTypeEnum
        {
            /// <summary>
            /// 当前选择的区域
            /// </summary>
            CurrentSelection = 1,
            /// <summary>
            /// 当前选择的行
            /// </summary>
            CurrentSelectedRow = 2,
            /// <summary>
            /// 所有行
            /// </summary>
            AllRow = 3
        }

        private CopyTypeEnum _CopyType;
        public CopyTypeEnum CopyType
        {
            get { return _CopyType; }
            set { _CopyType = value; }
        }
        #endregion Input (复制类别)
    }
    #endregion Input (复制时用的参数)
}
