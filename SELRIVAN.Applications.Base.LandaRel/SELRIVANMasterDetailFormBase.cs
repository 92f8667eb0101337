/*
 * Adds a detail editing area on top of MBCDBFormBase. Subclasses fill the public lists with grids,
 * toolbar or bar buttons and labels; the class wires their events and sends the detail's find,
 * select, add, update and delete requests through ExecAsync on the proxy from DetailIMainProxy,
 * then reacts in the matching completion callbacks. Data flows from a find into DetailListDataSet,
 * from the focused list row into DetailSelectedDataSet through a by-key select, and from the
 * edited selected row back to the proxy. DetailFormMode drives DetailCompleteLoadData, which sets
 * the enabled and read-only state of every registered control for that mode. After a write
 * succeeds, the list is either re-queried with the last query or patched with the changed data, as
 * DetailFormActionAfterUpdate decides.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.CalviMex.Interfaces;
using SELRIVAN.Common.ValnoVel;
using SELRIVAN.Common.EvtaRen;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

namespace SELRIVAN.Applications.Base.LandaRel
{
    /// <summary>
    /// The base DetailIMainProxy returns null and every request calls ExecAsync on it, so a
    /// subclass supplies the proxy; the lists are read by DetailSetFormEvent when the form opens,
    /// so they are filled before OpenForm runs.
    /// </summary>
    public class SELRIVANMasterDetailFormBase : MBCDBFormBase, IBusinessProxySender
    {
        #region Member Variables
        /// <summary>
        /// List-side data, filled by DetailLoadListTableData from find results and patched by
        /// DetailFindLastQuery after writes; its tables are matched to results by TableName.
        /// </summary>
        private DataSet _DetailListDataSet;
        private BindingSource _DetailListBindingSource;

        /// <summary>
        /// Set true by each add, update and delete completion; nothing in this class sets it back
        /// to false.
        /// </summary>
        private bool _DetailIsUpdated = false;

        /// <summary>
        /// Holds the DevExpress GridView objects that show the list; entries of any other type are
        /// skipped by every loop that reads this list.
        /// </summary>
        private ArrayList _DetailListGrids = new ArrayList();

        /// <summary>
        /// Each button list may mix ToolStripButton and BarButtonItem entries; the four move lists
        /// are wired only for ToolStripButton entries.
        /// </summary>
        private ArrayList _DetailFindButtons = new ArrayList();
        private ArrayList _DetailAddButtons = new ArrayList();
        private ArrayList _DetailUpdateButtons = new ArrayList();
        private ArrayList _DetailDeleteButtons = new ArrayList();
        private ArrayList _DetailViewButtons = new ArrayList();
        private ArrayList _DetailNewButtons = new ArrayList();
        private ArrayList _DetailEditButtons = new ArrayList();
        private ArrayList _DetailCancelButtons = new ArrayList();
        private ArrayList _DetailExportButtons = new ArrayList();
        private ArrayList _DetailMoveFirstButtons = new ArrayList();
        private ArrayList _DetailMovePreviousButtons = new ArrayList();
        private ArrayList _DetailMoveNextButtons = new ArrayList();
        private ArrayList _DetailMoveLastButtons = new ArrayList();

        /// <summary>
        /// ToolStripTextBox entries that show the 1-based position in DetailSelectedBindingSource
        /// and accept a typed position.
        /// </summary>
        private ArrayList _DetailSelectedPositionControls = new ArrayList();
        private ArrayList _DetailSelectedCountControls = new ArrayList();

        /// <summary>
        /// Holds the record being viewed or edited; DetailOnSelectedDataChanged clears it and
        /// DetailSelectCompleted refills it table by table, matched by name.
        /// </summary>
        private DataSet _DetailSelectedDataSet;

        private Hashtable _DetailCodes = new Hashtable();
        private Hashtable _DetailFormCodes = new Hashtable();

        private ArrayList _DetailProxies = new ArrayList();

        private ArrayList _DetailControlReadOnlyObjects = new ArrayList();

        private ArrayList _DetailControls = new ArrayList();

        /// <summary>
        /// Action of the last add, update or delete, read together with _DetailChangedObject when
        /// the reply arrives to decide how the list is patched.
        /// </summary>
        private FormActionMethodEnum _DetailLastFormActionMethod;
        /// <summary>
        /// Query sets of the last find, replayed when DetailFormActionAfterUpdate is FindLastQuery.
        /// </summary>
        private SELRIVANQueryDataSet _DetailLastQueryDataSet = new SELRIVANQueryDataSet();
        private SELRIVANQueryDataSet _DetailLastQueryDataSet2 = new SELRIVANQueryDataSet();

        /// <summary>
        /// Data sent by the last write (a row copy for add and delete, a DataSet for update), used
        /// to patch the list after the asynchronous reply.
        /// </summary>
        private object _DetailChangedObject;

        private bool _DetailControlAllReadOnlyObjects = false;
        /// <summary>
        /// When true, DetailAsssignPrimaryKey clears the key columns of the row copy before it is
        /// sent to the add method.
        /// </summary>
        private bool _DetailAssignPrimaryKeyBySystem = true;

        /// <summary>
        /// Defaults to merging changed data into the list rather than re-running the last query.
        /// </summary>
        private FormActionAfterUpdateEnum _DetailFormActionAfterUpdateEnum = FormActionAfterUpdateEnum.MergeDataSet;

        private BindingSource _SelectedSource;

        private SELRIVAN.Common.ValnoVel.ValnoVelBase.FormModeEnum _DetailFormMode;

        private string _DetailLastMethodName;

        /// <summary>
        /// Controls whose TabStop is set back to true at the start of each DetailSetReadOnly call;
        /// the list is passed to SetReadOnlyToObject in between.
        /// </summary>
        private ArrayList _DetailLastTabstopDisabledControls = new ArrayList();
        /// <summary>
        /// Maps an original tab caption (string key) to its TabPage; when it has entries, the row
        /// count is written into these captions instead of the status labels.
        /// </summary>
        private Hashtable _DetailTabPageControls = new Hashtable();

        /// <summary>
        /// True only while DetailLoadListTableData replaces list rows, so
        /// DetailListBindingSource_CurrentChanged ignores the position changes the reload causes.
        /// </summary>
        private bool _DetailIsLoadingListData = false;

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region MBCAPP Properties
        protected override FormModeEnum FormMode
        {
            get
            {
                return base.FormMode;
            }
            set
            {
                FormModeEnum formMoe = value;
                // Maps the master mode to a detail mode: master Add or Edit puts the detail in
                // DisableView, View and DisableView carry over, and any other value leaves
                // DetailFormMode unchanged. The detail mode is stored before the base setter runs.
                switch (formMoe)
                {
                    case FormModeEnum.Add:
                        DetailFormMode = FormModeEnum.DisableView;
                        break;
                    case FormModeEnum.Edit:
                        DetailFormMode = FormModeEnum.DisableView;
                        break;
                    case FormModeEnum.View:
                        DetailFormMode = FormModeEnum.View;
                        break;
                    case FormModeEnum.DisableView:
                        DetailFormMode = FormModeEnum.DisableView;
                        break;
                }

                base.FormMode = formMoe;
            }
        }

        protected virtual string DetailApplicationCode
        {
            get
            {
                return string.Empty;
            }
        }

        protected virtual ArrayList DetailProxies
        {
            get
            {
                return _DetailProxies;
            }
        }

        /// <summary>
        /// Returns null here; every detail request calls ExecAsync on this value, so a subclass
        /// overrides it to supply the proxy.
        /// </summary>
        public virtual IBusinessProxy DetailIMainProxy
        {
            get
            {
                return null;
            }
        }

        public DataSet DetailListDataSet
        {
            get
            {
                return _DetailListDataSet;
            }
            set
            {
                _DetailListDataSet = value;
            }
        }

        public BindingSource DetailListBindingSource
        {
            get
            {
                return _DetailListBindingSource;
            }
            set
            {
                _DetailListBindingSource = value;
            }
        }

        public DataSet DetailSelectedDataSet
        {
            get
            {
                return _DetailSelectedDataSet;
            }
            set
            {
                _DetailSelectedDataSet = value;
            }
        }

        public FormActionMethodEnum DetailLastFormActionMethod
        {
            get
            {
                return _DetailLastFormActionMethod;
            }
            set
            {
                _DetailLastFormActionMethod = value;
            }
        }

        public object DetailChangedObject
        {
            get
            {
                return _DetailChangedObject;
            }
            set
            {
                _DetailChangedObject = value;
            }
        }

        /// <summary>
        /// Bound to the selected record; its Current row is read for updates and deletes, and its
        /// Position and Count drive the navigation buttons and position texts.
        /// </summary>
        public BindingSource DetailSelectedBindingSource
        {
            get
            {
                return _SelectedSource;
            }
            set
            {
                _SelectedSource = value;
            }
        }

        public string DetailLastMethodName
        {
            get
            {
                return _DetailLastMethodName;
            }
            set
            {
                _DetailLastMethodName = value;
            }
        }

        public SELRIVANQueryDataSet DetailLastQueryDataSet
        {
            get
            {
                return _DetailLastQueryDataSet;
            }
            set
            {
                _DetailLastQueryDataSet = value;
            }
        }

        public SELRIVANQueryDataSet DetailLastQueryDataSet2
        {
            get
            {
                return _DetailLastQueryDataSet2;
            }
            set
            {
                _DetailLastQueryDataSet2 = value;
            }
        }


        public bool DetailControlAllReadOnlyObjects
        {
            get
            {
                return _DetailControlAllReadOnlyObjects;
            }
            set
            {
                _DetailControlAllReadOnlyObjects = value;
            }
        }

        public bool DetailAssignPrimaryKeyBySystem
        {
            get
            {
                return _DetailAssignPrimaryKeyBySystem;
            }
            set
            {
                _DetailAssignPrimaryKeyBySystem = value;
            }
        }

        public FormActionAfterUpdateEnum DetailFormActionAfterUpdate
        {
            get
            {
                return _DetailFormActionAfterUpdateEnum;
            }
            set
            {
                _DetailFormActionAfterUpdateEnum = value;
            }
        }

        public ArrayList DetailListGrids
        {
            get
            {
                return _DetailListGrids;
            }
        }

        public ArrayList DetailFindButtons
        {
            get
            {
                return _DetailFindButtons;
            }
        }

        public ArrayList DetailAddButtons
        {
            get
            {
                return _DetailAddButtons;
            }
        }

        public ArrayList DetailUpdateButtons
        {
            get
            {
                return _DetailUpdateButtons;
            }
        }

        public ArrayList DetailDeleteButtons
        {
            get
            {
                return _DetailDeleteButtons;
            }
        }

        public ArrayList DetailViewButtons
        {
            get
            {
                return _DetailViewButtons;
            }
        }

        public ArrayList DetailNewButtons
        {
            get
            {
                return _DetailNewButtons;
            }
        }
        public ArrayList DetailEditButtons
        {
            get
            {
                return _DetailEditButtons;
            }
        }
        public ArrayList DetailCancelButtons
        {
            get
            {
                return _DetailCancelButtons;
            }
        }

        public ArrayList DetailExportButtons
        {
            get
            {
                return _DetailExportButtons;
            }
        }

        public ArrayList DetailMoveFirstButtons
        {
            get
            {
                return _DetailMoveFirstButtons;
            }
        }
        public ArrayList DetailMovePreviousButtons
        {
            get
            {
                return _DetailMovePreviousButtons;
            }
        }

        public ArrayList DetailMoveNextButtons
        {
            get
            {
                return _DetailMoveNextButtons;
            }
        }

        public ArrayList DetailMoveLastButtons
        {
            get
            {
                return _DetailMoveLastButtons;
            }
        }

        public ArrayList DetailSelectedPositionControls
        {
            get
            {
                return _DetailSelectedPositionControls;
            }
        }

        public ArrayList DetailControlReadOnlyObjects
        {
            get
            {
                return _DetailControlReadOnlyObjects;
            }
        }

        public ArrayList DetailSelectedCountControls
        {
            get
            {
                return _DetailSelectedCountControls;
            }
        }

        public ArrayList DetailControls
        {
            get
            {
                return _DetailControls;
            }
        }

        public ArrayList DetailLastTabstopDisabledControls
        {
            get
            {
                return _DetailLastTabstopDisabledControls;
            }
        }

        public Hashtable DetailTabPageControls
        {
            get
            {
                return _DetailTabPageControls;
            }
        }
        #endregion
                
        #region MBCAPP variables
        protected Hashtable DetailCodes
        {
            get
            {
                return _DetailCodes;
            }
            set
            {
                _DetailCodes = value;
            }
        }

        /// <summary>
        /// Only stores the mode; the callers in this class follow a change with
        /// DetailCompleteLoadData to apply it to the controls.
        /// </summary>
        protected FormModeEnum DetailFormMode
        {
            get
            {
                return _DetailFormMode;
            }
            set
            {
                _DetailFormMode = value;
            }
        }
        public Hashtable DetailFormCodes
        {
            get
            {
                return _DetailFormCodes;
            }
            set
            {
                _DetailFormCodes = value;
            }
        }
        public bool DetailIsUpdated
        {
            get
            {
                return _DetailIsUpdated;
            }
            set
            {
                _DetailIsUpdated = value;
            }
        }
        #endregion

        /// <summary>
        /// Hooks FormClosed to the base form's MBCDBFormBase_FormClosed handler after the designer
        /// set-up.
        /// </summary>
        public SELRIVANMasterDetailFormBase()
        {
            InitializeComponent();


            this.FormClosed += MBCDBFormBase_FormClosed;
        }

        #region ---- MBCDBFormBase Base Interface Implement
        #region ---- Open Form ----
        /// <summary>
        /// Opens the detail only when the base form opened; a failed base open returns false
        /// without touching the detail.
        /// </summary>
        public override bool OpenForm()
        {
            bool result = base.OpenForm();
            if (result)
            {
                result = DetailOpenForm();
            }

            return result;
        }

        /// <summary>
        /// Same rule with an explicit mode and code table: the detail receives the same mode and
        /// codes only when the base open succeeded.
        /// </summary>
        public override bool OpenForm(FormModeEnum formMode, Hashtable codes)
        {
            bool result = base.OpenForm(formMode, codes);
            if (result)
            {
                FormModeEnum formMode2 = formMode;
                result = DetailOpenForm(formMode2, codes);
            }

            return result;
        }

        /// <summary>
        /// Checks read permission, then opens the detail in View mode with an empty code table; a
        /// missing permission is shown as an error box and yields false.
        /// </summary>
        public virtual bool DetailOpenForm()
        {
            bool result = false;
            try
            {
                Hashtable compCodes = GetPermissionCodes();
                if (!HasReadPermission(compCodes))
                {
                    throw new Exception(SELRIVANMessage.ERR_NOREADPERMISSION);
                }

                result = DetailOpenForm(FormModeEnum.View, new Hashtable());
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }

            return result;
        }

        /// <summary>
        /// Runs the open sequence in a fixed order: store mode and codes, optional DetailInitForm,
        /// DetailBeforeOpenForm, DetailFillBaseData, optional auto-find, DetailAfterOpenForm. Any
        /// exception stops the sequence, is shown through ErrorMessageBox and yields false; the
        /// wait cursor is reset in either case.
        /// </summary>
        public virtual bool DetailOpenForm(FormModeEnum formMode, Hashtable codes)
        {
            bool result = false;

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                Hashtable compCodes = GetPermissionCodes();
                if (!HasReadPermission(compCodes))
                {
                    throw new Exception(SELRIVANMessage.ERR_NOREADPERMISSION);
                }

                DetailFormMode = formMode;
                DetailCodes = codes;

                bool isNoInit = false;
                // The NoInit value is unboxed with a cast, so it has to be a boxed bool; any other
                // type throws and ends the open. Skipping DetailInitForm matters on a repeated
                // open, because DetailSetFormEvent attaches handlers with += and a second run
                // would attach every handler twice.
                if (codes.Contains("NoInit"))
                {
                    isNoInit = (bool)codes["NoInit"];
                }

                if (!isNoInit)
                {
                    DetailInitForm(formMode, codes);
                }

                DetailBeforeOpenForm(formMode, codes);
                DetailFillBaseData(formMode, codes);

                // When AUTOFIND_PARAM is present and converts to true, DetailFind runs at once
                // with the default query sets; a false value or a missing key skips the find.
                if (codes.Contains(AUTOFIND_PARAM))
                {
                    bool noAutoFind = Convert.ToBoolean(codes[AUTOFIND_PARAM]);
                    if (noAutoFind)
                    {
                        DetailFind();
                    }
                }

                DetailAfterOpenForm(formMode, codes);

                result = true;
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }

            Cursor.Current = Cursors.Default;
            return result;
        }

        /// <summary>
        /// Runs on each open unless NoInit is true; the base version only wires the detail events.
        /// </summary>
        protected virtual void DetailInitForm(FormModeEnum formMode, Hashtable codes)
        {
            DetailSetFormEvent();
        }

        /// <summary>
        /// Attaches handlers to whatever the lists hold at call time, so entries added later get no
        /// handler. Entries of unexpected types are skipped without an error.
        /// </summary>
        protected virtual void DetailSetFormEvent()
        {
            // CurrentChanged on the list source is what turns a change of list row into a by-key
            // select of the detail record.
            if (DetailListBindingSource != null)
            {
                DetailListBindingSource.CurrentChanged += new EventHandler(DetailListBindingSource_CurrentChanged);
            }

            // For each GridView, leaving a row asks to discard pending edits, a double click goes
            // to DetailGridDoubleClickMethod and a focus change goes to
            // DetailGridAfterRowSelectMethod.
            foreach (object G in DetailListGrids)
            {
                if (G is GridView)
                {
                    GridView tmpGrid = (GridView)G;
                    tmpGrid.BeforeLeaveRow += new RowAllowEventHandler(DetailGrid_BeforeLeaveRow);
                    tmpGrid.DoubleClick += new EventHandler(DetailGrid_DoubleClick);
                    tmpGrid.FocusedRowChanged += DetailGrid_FocusedRowChanged;
                }
            }

            // btnObj is shared by all the button blocks; each block handles one list and routes
            // ToolStripButton.Click and BarButtonItem.ItemClick to the same action method.
            object btnObj;
            {
                foreach (object Btn in DetailAddButtons)
                {
                    btnObj = Btn;
                    if (btnObj is ToolStripButton)
                    {
                        ToolStripButton tmpButton = (ToolStripButton)btnObj;
                        tmpButton.Click += new EventHandler(DetailAdd_Click);
                    }
                    else if (btnObj is BarButtonItem)
                    {
                        BarButtonItem tmpButton = (BarButtonItem)btnObj;
                        tmpButton.ItemClick += DetailBarAdd_Click;
                    }


                }
            }
            {
                foreach (object Btn in DetailUpdateButtons)
                {
                    btnObj = Btn;
                    if (btnObj is ToolStripButton)
                    {
                        ToolStripButton tmpButton = (ToolStripButton)btnObj;
                        tmpButton.Click += new EventHandler(DetailUpdate_Click);
                    }
                    else if (btnObj is BarButtonItem)
                    {
                        BarButtonItem tmpButton = (BarButtonItem)btnObj;
                        tmpButton.ItemClick += DetailBarUpdate_Click;
                    }

                }
            }
            {
                foreach (object Btn in DetailDeleteButtons)
                {
                    btnObj = Btn;
                    if (btnObj is ToolStripButton)
                    {
                        ToolStripButton tmpButton = (ToolStripButton)btnObj;
                        tmpButton.Click += new EventHandler(DetailDelete_Click);
                    }
                    else if (btnObj is BarButtonItem)
                    {
                        BarButtonItem tmpButton = (BarButtonItem)btnObj;
                        tmpButton.ItemClick += DetailBarDelete_Click;
                    }
                }
            }
            {
                foreach (object Btn in DetailViewButtons)
                {
                    btnObj = Btn;
                    if (btnObj is ToolStripButton)
                    {
                        ToolStripButton tmpButton = (ToolStripButton)btnObj;
                        tmpButton.Click += new EventHandler(DetailView_Click);
                    }
                    else if (btnObj is BarButtonItem)
                    {
                        BarButtonItem tmpButton = (BarButtonItem)btnObj;
                        tmpButton.ItemClick += DetailBarView_Click;
                    }


                }
            }
            {
                foreach (object Btn in DetailNewButtons)
                {
                    btnObj = Btn;
                    if (btnObj is ToolStripButton)
                    {
                        ToolStripButton tmpButton = (ToolStripButton)btnObj;
                        tmpButton.Click += new EventHandler(DetailNew_Click);
                    }
                    else if (btnObj is BarButtonItem)
                    {
                        BarButtonItem tmpButton = (BarButtonItem)btnObj;
                        tmpButton.ItemClick += DetailBarNew_Click;
                    }

                }
            }
            {
                foreach (object Btn in DetailEditButtons)
                {
                    btnObj = Btn;
                    if (btnObj is ToolStripButton)
                    {
                        ToolStripButton tmpButton = (ToolStripButton)btnObj;
                        tmpButton.Click += new EventHandler(DetailEdit_Click);
                    }
                    else if (btnObj is BarButtonItem)
                    {
                        BarButtonItem tmpButton = (BarButtonItem)btnObj;
                        tmpButton.ItemClick += DetailBarEdit_Click;
                    }
                }
            }
            {
                foreach (object Btn in DetailCancelButtons)
                {
                    btnObj = Btn;
                    if (btnObj is ToolStripButton)
                    {
                        ToolStripButton tmpButton = (ToolStripButton)btnObj;
                        tmpButton.Click += new EventHandler(DetailCancel_Click);
                    }
                    else if (btnObj is BarButtonItem)
                    {
                        BarButtonItem tmpButton = (BarButtonItem)btnObj;
                        tmpButton.ItemClick += DetailBarCancel_Click;
                    }
                }
            }
            {
                foreach (object Btn in DetailFindButtons)
                {
                    btnObj = Btn;
                    if (btnObj is ToolStripButton)
                    {
                        ToolStripButton tmpButton = (ToolStripButton)btnObj;
                        tmpButton.Click += new EventHandler(DetailFind_Click);
                    }
                    else if (btnObj is BarButtonItem)
                    {
                        BarButtonItem tmpButton = (BarButtonItem)btnObj;
                        tmpButton.ItemClick += DetailBarFind_Click;
                    }
                }
            }
            {
                foreach (object Btn in DetailExportButtons)
                {
                    btnObj = Btn;
                    if (btnObj is ToolStripButton)
                    {
                        ToolStripButton tmpButton = (ToolStripButton)btnObj;
                        tmpButton.Click += new EventHandler(DetailExport_Click);
                    }
                    else if (btnObj is BarButtonItem)
                    {
                        BarButtonItem tmpButton = (BarButtonItem)btnObj;
                        tmpButton.ItemClick += DetailBarExport_Click;
                    }
                }
            }
            {
                // The move lists are wired for ToolStripButton only; a BarButtonItem placed in
                // these lists receives no click handler from this method.
                foreach (object Btn in DetailMoveFirstButtons)
                {
                    btnObj = Btn;
                    if (btnObj is ToolStripButton)
                    {
                        ToolStripButton tmpButton = (ToolStripButton)btnObj;
                        tmpButton.Click += new EventHandler(DetailMoveFirst_Click);
                    }
                }
            }
            {
                foreach (object Btn in DetailMovePreviousButtons)
                {
                    btnObj = Btn;
                    if (btnObj is ToolStripButton)
                    {
                        ToolStripButton tmpButton = (ToolStripButton)btnObj;
                        tmpButton.Click += new EventHandler(DetailMovePrevious_Click);
                    }
                }
            }
            {
                foreach (object Btn in DetailMoveNextButtons)
                {
                    btnObj = Btn;
                    if (btnObj is ToolStripButton)
                    {
                        ToolStripButton tmpButton = (ToolStripButton)btnObj;
                        tmpButton.Click += new EventHandler(DetailMoveNext_Click);
                    }
                }
            }
            {
                foreach (object Btn in DetailMoveLastButtons)
                {
                    btnObj = Btn;
                    if (btnObj is ToolStripButton)
                    {
                        ToolStripButton tmpButton = (ToolStripButton)btnObj;
                        tmpButton.Click += new EventHandler(DetailMoveLast_Click);
                    }
                }
            }

            // A typed position takes effect when the text box loses focus, not on each key press.
            foreach (object P in DetailSelectedPositionControls)
            {
                if (P is ToolStripTextBox)
                {
                    ToolStripTextBox tmpPostion = (ToolStripTextBox)P;
                    tmpPostion.LostFocus += new EventHandler(DetailSelectedPosition_LostFocus);
                }
            }
        }

        /// <summary>
        /// Empty hooks for subclasses; they run inside DetailOpenForm's try block, so an exception
        /// thrown here fails the whole open.
        /// </summary>
        protected virtual void DetailBeforeOpenForm(FormModeEnum formMode, Hashtable codes)
        {
        }

        protected virtual void DetailFillBaseData(FormModeEnum formMode, Hashtable codes)
        {
        }

        protected virtual void DetailAfterOpenForm(FormModeEnum formMode, Hashtable codes)
        {
        }
        #endregion

        #region ---- Find Data ----
        protected virtual void DetailFind_Click(object sender, EventArgs e)
        {
            DetailFind();
        }

        protected virtual void DetailBarFind_Click(object sender, ItemClickEventArgs e)
        {
            DetailFind();
        }

        /// <summary>
        /// Default server method for finds; DetailFindLastQuery falls back to it when no method
        /// name has been recorded.
        /// </summary>
        protected virtual string DetailGetFindMethodName()
        {
            return "GetActive";
        }

        /// <summary>
        /// DataGridView에서 사용되고자하는 데이타를 조회한다.
        /// </summary>
        public virtual void DetailFind()
        {
            // Builds both query sets through the overridable getters and starts the find;
            // exceptions from the getters surface as an error box.
            try
            {
                SELRIVANQueryDataSet dataSet = DetailGetFindDataSet();
                SELRIVANQueryDataSet dataSet2 = DetailGetFindDataSet2();

                DetailFind(DetailGetFindMethodName(), dataSet, dataSet2);
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
        }

        /// <summary>
        /// Replays the last write using the stored action and changed object;
        /// DetailRaiseDataUpdated calls the two-argument form directly with the same values.
        /// </summary>
        public virtual void DetailFindLastQuery()
        {
            DetailFindLastQuery(DetailLastFormActionMethod, DetailChangedObject);
        }

        /// <summary>
        /// Refreshes the list after a write in one of two ways chosen by
        /// DetailFormActionAfterUpdate; any other value of that setting does nothing.
        /// </summary>
        public virtual void DetailFindLastQuery(FormActionMethodEnum lastFormMode, object dataObject)
        {
            if (DetailFormActionAfterUpdate == FormActionAfterUpdateEnum.FindLastQuery)
            {
                // Re-runs the recorded method with the recorded query sets, or the default find
                // method when none was recorded; the reply arrives through
                // DetailFindWorkerCompleted like any find.
                string methodName = DetailLastMethodName;
                if (!string.IsNullOrEmpty(methodName))
                {
                    DetailFind(methodName, DetailLastQueryDataSet, DetailLastQueryDataSet2);
                }
                else
                {
                    DetailFind(DetailGetFindMethodName(), DetailLastQueryDataSet, DetailLastQueryDataSet2);
                }
            }
            else if (DetailFormActionAfterUpdate == FormActionAfterUpdateEnum.MergeDataSet)
            {
                // MergeDataSet patches DetailListDataSet in place with the changed object, whose
                // type follows the action: DataSet for update, DataRow copy for add and delete. A
                // null changed object skips the patch.
                if (dataObject != null)
                {
                    DataSet setData = DetailListDataSet;
                    if (dataObject is DataSet)
                    {
                        DataSet changedSet = (DataSet)dataObject;
                        // DataSet.Merge matches rows by primary key, so rows with known keys
                        // replace their list copies and rows with new keys are appended.
                        setData.Merge(changedSet);
                    }
                    else if (dataObject is DataTable)
                    {
                        DataTable updatedTable = (DataTable)dataObject;
                        // Only list tables whose TableName equals the changed table's name are
                        // merged; the rest are left as they are.
                        foreach (object O in setData.Tables)
                        {
                            DataTable setTabled = (DataTable)O;
                            if (updatedTable.TableName == setTabled.TableName)
                            {
                                setTabled.Merge(updatedTable);
                            }
                        }
                    }
                    else if (dataObject is DataRow)
                    {
                        DataRow updatedRow = (DataRow)dataObject;
                        DataTable updatedTable = updatedRow.Table;

                        // For add and update the row's whole owning table is merged, not only the
                        // single row.
                        if (lastFormMode == FormActionMethodEnum.Add || lastFormMode == FormActionMethodEnum.Update)
                        {
                            foreach (object O in setData.Tables)
                            {
                                DataTable setTabled = (DataTable)O;
                                if (updatedTable.TableName == setTabled.TableName)
                                {
                                    setTabled.Merge(updatedTable);
                                }
                            }
                        }
                        else if (lastFormMode == FormActionMethodEnum.Delete)
                        {
                            // For delete, every list row whose primary key values all equal the
                            // changed row's is marked deleted. Example: with key Id, a changed row
                            // Id=7 marks the list row Id=7; all other rows are left.
                            foreach (object O in setData.Tables)
                            {
                                DataTable setTabled = (DataTable)O;
                                if (updatedTable.TableName == setTabled.TableName)
                                {
                                    foreach (DataRow R in setTabled.Rows)
                                    {
                                        bool equals = true;
                                        // All key columns are compared without an early exit, and
                                        // one mismatch keeps the row; a table with no primary key
                                        // columns leaves equals true for every row.
                                        foreach (DataColumn C in updatedTable.PrimaryKey)
                                        {
                                            if (!updatedRow[C.ColumnName].Equals(R[C.ColumnName]))
                                            {
                                                equals = false;
                                            }
                                        }

                                        if (equals)
                                        {
                                            R.Delete();
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // AcceptChanges commits the patch: rows marked deleted are removed and merged
                    // rows become Unchanged, so the list carries no pending changes afterwards.
                    setData.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Single query-set form; the second set is passed as null, so the server method receives
        /// one parameter.
        /// </summary>
        public virtual void DetailFind(string methodName, SELRIVANQueryDataSet param1)
        {
            DetailFind(methodName, param1, null);
        }

        /// <summary>
        /// param2 decides the parameter count: null sends {param1}, otherwise {param1, param2}.
        /// Both are stored as the last query, including a null second set, so DetailFindLastQuery
        /// replays the same shape.
        /// </summary>
        public virtual void DetailFind(string methodName, SELRIVANQueryDataSet param1, SELRIVANQueryDataSet param2)
        {
            object[] parameters;
            if (param2 == null)
            {
                parameters = new object[] { param1 };
            }
            else
            {
                parameters = new object[] { param1, param2 };
            }

            DetailLastQueryDataSet = param1;
            DetailLastQueryDataSet2 = param2;

            DetailFind(methodName, parameters);
        }

        /// <summary>
        /// Starts the find asynchronously with DetailFindWorkerCompleted as callback, then shows
        /// any waiting form modally; ShowDialog blocks here until that form is closed by the
        /// completion, cancel or error handler.
        /// </summary>
        public virtual void DetailFind(string methodName, object[] parameters)
        {
            try
            {
                IBusinessProxy proxy = DetailIMainProxy;
                SELRIVANBusinessProxyBase.OnWorkCompleted callBack = new SELRIVANBusinessProxyBase.OnWorkCompleted(DetailFindWorkerCompleted);
                int objectNo;
                // The proxy receives this form under the key Sender in its context table; every
                // request in this class passes the same entry.
                Hashtable paramCompCodes = new Hashtable();
                paramCompCodes.Add("Sender", this);
                objectNo = proxy.ExecAsync(paramCompCodes, callBack, methodName, parameters);

                // Recorded only after ExecAsync returns without throwing, so a failed start keeps
                // the previous method name for DetailFindLastQuery.
                DetailLastMethodName = methodName;

                object waitingForm;
                // The waiting form is added to LoadingWaitingForms before ShowDialog, because the
                // handlers that end the wait close every Form found in that list.
                waitingForm = GetLoadWaitingForm();
                if (waitingForm != null)
                {
                    LoadingWaitingForms.Add(waitingForm);
                    // A WaitingFormBase also receives the request number returned by ExecAsync and
                    // the proxy; a plain Form is only shown.
                    if (waitingForm is WaitingFormBase)
                    {
                        WaitingFormBase useWaitingForm = (WaitingFormBase)waitingForm;
                        useWaitingForm.ObjectNo = objectNo;
                        useWaitingForm.ProxyObject = proxy;
                        useWaitingForm.ShowDialog();
                    }
                    else if (waitingForm is Form)
                    {
                        Form useWaitingForm = (Form)waitingForm;
                        useWaitingForm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// The default first query set is a new, empty SELRIVANQueryDataSet; subclasses override
        /// this to add criteria.
        /// </summary>
        public virtual SELRIVANQueryDataSet DetailGetFindDataSet()
        {
            SELRIVANQueryDataSet findDataSet = new SELRIVANQueryDataSet();

            return findDataSet;
        }

        /// <summary>
        /// Null by default, which makes DetailFind send a single parameter.
        /// </summary>
        public virtual SELRIVANQueryDataSet DetailGetFindDataSet2()
        {
            return null;
        }

        /// <summary>
        /// Closes and forgets every waiting form, which ends the blocking ShowDialog in DetailFind;
        /// nothing is called on the proxy.
        /// </summary>
        protected void DetailOnFindCancel(object sender, EventArgs e)
        {
            try
            {
                foreach (object OBJ in LoadingWaitingForms)
                {
                    if (OBJ is Form)
                    {
                        Form LWF = (Form)OBJ;
                        LWF.Close();
                    }
                }
                LoadingWaitingForms.Clear();
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Unpacks the proxy result table: Cancelled is unboxed as bool, Exception may be null and
        /// Result holds the data. Only a reply that is neither cancelled nor failed is loaded, but
        /// the waiting forms are closed in every case that reaches the loop.
        /// </summary>
        protected virtual void DetailFindWorkerCompleted(object sender, Hashtable methodResult)
        {
            try
            {
                bool cancelled = (bool)methodResult["Cancelled"];
                Exception ex = (Exception)methodResult["Exception"];

                if (!cancelled && ex == null)
                {
                    // The inner try keeps a failure while loading the result from skipping the
                    // waiting form cleanup below.
                    try
                    {
                        object dataObject = methodResult["Result"];
                        DetailFindCompleted(dataObject);
                    }
                    catch (Exception ex2)
                    {
                        ErrorMessageBox(ex2);
                    }
                }

                foreach (object OBJ in LoadingWaitingForms)
                {
                    if (OBJ is Form)
                    {
                        Form LWF = (Form)OBJ;
                        LWF.Close();
                    }
                }
                LoadingWaitingForms.Clear();
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
        }

        /// <summary>
        /// Sends a find result to DetailLoadListTableData for every pairing of list table and
        /// result table; the callee ignores pairs whose names differ. A null result, a null
        /// DetailListDataSet or a result of another type leaves the list untouched.
        /// </summary>
        protected virtual void DetailFindCompleted(object dataObject)
        {
            if (dataObject != null)
            {
                if (DetailListDataSet != null)
                {
                    if (dataObject is DataTable)
                    {
                        DataTable loadingTable = (DataTable)dataObject;
                        foreach (object O in DetailListDataSet.Tables)
                        {
                            DataTable listTable = (DataTable)O;
                            DetailLoadListTableData(listTable, loadingTable);
                        }
                    }
                    else if (dataObject is DataSet)
                    {
                        DataSet loadingSet = (DataSet)dataObject;
                        foreach (object O in DetailListDataSet.Tables)
                        {
                            DataTable listTable = (DataTable)O;
                            foreach (object O2 in loadingSet.Tables)
                            {
                                DataTable loadingTable = (DataTable)O2;
                                DetailLoadListTableData(listTable, loadingTable);
                            }
                        }
                    }
                }
            }

        }

        protected virtual void DetailLoadListTableData(DataTable listTable, DataTable loadingTable)
        {
            DetailLoadListTableData(listTable, loadingTable, true);
        }

        /// <summary>
        /// Replaces one list table with the result table of the same name while keeping each grid's
        /// selection by primary key. The steps run in this order: remember selected keys, clear,
        /// copy, merge, resume binding, reselect, update counts and export buttons, then report the
        /// current row once.
        /// </summary>
        protected virtual void DetailLoadListTableData(DataTable listTable, DataTable loadingTable, bool withSelection)
        {
            if (listTable.TableName == loadingTable.TableName)
            {
                // Maps each GridView to a table of its first selected row's key values, read
                // before the clear removes those rows.
                Hashtable selectedKeyValuesTable = new Hashtable();

                if (DetailListBindingSource != null)
                {
                    // SuspendBinding stops bound controls from reacting row by row while the table
                    // is cleared and refilled. ResumeBinding follows once the table is refilled.
                    DetailListBindingSource.SuspendBinding();
                }

                object cdObj;
                foreach (object O in DetailListGrids)
                {
                    cdObj = O;

                    if (cdObj is GridView)
                    {
                        GridView tmpGrid = (GridView)cdObj;
                        if (withSelection)
                        {
                            Hashtable selectedKeyValues = new Hashtable();
                            // Only the first selected row counts; a grid with no selection gets an
                            // empty key table.
                            if (tmpGrid.SelectedRowsCount > 0)
                            {
                                object selectedRow = tmpGrid.GetRow(tmpGrid.GetSelectedRows()[0]);
                                if (selectedRow is DataRowView)
                                {
                                    DataRowView selectedRowView = (DataRowView)selectedRow;
                                    foreach (DataColumn C in selectedRowView.Row.Table.PrimaryKey)
                                    {
                                        selectedKeyValues[C.ColumnName] = selectedRowView.Row[C];
                                    }
                                }
                            }
                            
                            // Hashtable.Add throws on a duplicate key, so the same GridView listed
                            // twice in DetailListGrids would end the reload here.
                            selectedKeyValuesTable.Add(tmpGrid, selectedKeyValues);
                        }
                    }
                }

                // DetailBeforeFindData runs while binding is suspended and before any rows are
                // removed.
                DetailBeforeFindData(listTable);

                // Set before the clear so the CurrentChanged events raised by the clear and the
                // merge do not each start a select.
                _DetailIsLoadingListData = true;

                listTable.Clear();

                // Rows are copied through loadingTable.DefaultView, so its RowFilter and Sort
                // decide which rows arrive and in what order; Clone copies only the schema.
                DataTable copyTable = loadingTable.Clone();
                foreach (DataRowView rView in loadingTable.DefaultView)
                {
                    copyTable.ImportRow(rView.Row);
                }

                // Merging into the emptied table keeps the same listTable object, so its columns
                // and existing bindings stay in place.
                listTable.Merge(copyTable);

                if (DetailListBindingSource != null)
                {
                    DetailListBindingSource.ResumeBinding();
                }

                // Restores focus: the first grid row whose key values all equal the remembered
                // ones is passed to MoveBy. Example: remembered Id=5 with that row now at index 3
                // gives MoveBy(3). With an empty remembered table no keyed row matches and nothing
                // moves; a table with no key columns matches its first row.
                foreach (object O in DetailListGrids)
                {
                    cdObj = O;

                    if (cdObj is GridView)
                    {
                        GridView tmpGrid = (GridView)cdObj;
                        Hashtable selectedKeyValues = (Hashtable)selectedKeyValuesTable[tmpGrid];

                        if (DetailListBindingSource != null)
                        {
                            for (int i = 0; i < tmpGrid.RowCount; i++)
                            {
                                object curRow = tmpGrid.GetRow(i);
                                if (curRow is DataRowView)
                                {
                                    bool found = true;

                                    DataRowView rowView = (DataRowView)curRow;
                                    foreach (DataColumn C in rowView.Row.Table.PrimaryKey)
                                    {
                                        string tmpColName = C.ColumnName;
                                        object keyValue = selectedKeyValues[C.ColumnName];
                                        if (!rowView.Row[tmpColName].Equals(keyValue))
                                        {
                                            found = false;
                                            break;
                                        }
                                    }

                                    if (found)
                                    {
                                        tmpGrid.MoveBy(i);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // The count is taken from all rows now in listTable.
                int recordCount = listTable.Rows.Count;

                // Tab captions take precedence over status labels: when any tab pages are
                // registered, each caption is formatted from ITEM_TABFORMAT with its original name
                // and the count, and the status labels are not touched.
                if (DetailTabPageControls != null && DetailTabPageControls.Count > 0)
                {
                    foreach (DictionaryEntry RCT in DetailTabPageControls)
                    {
                        object tabPageObj = RCT.Value;
                        if (tabPageObj is TabPage)
                        {
                            TabPage tabPage = (TabPage)tabPageObj;
                            string originTabPageName = (string)RCT.Key;
                            string useTabPageName = SELRIVANMessage.ITEM_TABFORMAT;
                            useTabPageName = string.Format(useTabPageName, originTabPageName, recordCount);
                            tabPage.Text = useTabPageName;
                        }
                    }
                }
                else
                {
                    // StatusLabels is read from the base form; both ToolStripStatusLabel and
                    // DevExpress BarStaticItem entries get the INFO_AVAILABLEDATACOUNT text with
                    // the count.
                    if (StatusLabels != null)
                    {
                        foreach (object SS in StatusLabels)
                        {
                            if (SS is ToolStripStatusLabel)
                            {
                                ToolStripStatusLabel tmpLabel = (ToolStripStatusLabel)SS;
                                tmpLabel.Text = string.Format(SELRIVANMessage.INFO_AVAILABLEDATACOUNT, recordCount);
                            }
                            else if (SS is BarStaticItem)
                            {
                                BarStaticItem tmpLabel = (BarStaticItem)SS;
                                tmpLabel.Caption = string.Format(SELRIVANMessage.INFO_AVAILABLEDATACOUNT, recordCount);
                            }
                        }
                    }
                }

                // Export buttons are enabled only when the list source holds at least one row;
                // Count 0 disables all of them.
                if (DetailListBindingSource != null)
                {
                    bool enabled = false;
                    if (DetailListBindingSource.Count > 0)
                    {
                        enabled = true;
                    }
                    else
                    {
                        enabled = false;
                    }

                    foreach (object O in DetailExportButtons)
                    {
                        if (O is ToolStripButton)
                        {
                            ToolStripButton tmpButton = (ToolStripButton)O;
                            tmpButton.Enabled = enabled;
                        }
                        else if (O is BarButtonItem)
                        {
                            BarButtonItem tmpButton = (BarButtonItem)O;
                            tmpButton.Enabled = enabled;
                        }
                    }
                }


                // Cleared before the explicit selection call below, so that call runs once, for
                // the row that is now current.
                _DetailIsLoadingListData = false;

                if (DetailListBindingSource != null)
                {
                    // Current is cast to DataRowView and is null when the source is empty, which
                    // DetailOnSelectedDataChanged treats as no row to load.
                    DataRowView currentRow = (DataRowView)DetailListBindingSource.Current;
                    DetailOnSelectedDataChanged(currentRow);
                }

                DetailAfterFindData(listTable);
            }
        }

        protected virtual void DetailBeforeFindData(DataTable table)
        {
        }

        protected virtual void DetailAfterFindData(DataTable table)
        {
        }
        #endregion

        #region ---- Select Data ----
        /// <summary>
        /// Ignored while a list reload is in progress; otherwise each change of the current list
        /// row loads that row's detail record.
        /// </summary>
        protected virtual void DetailListBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_DetailIsLoadingListData)
                {
                    DataRowView rowView = (DataRowView)DetailListBindingSource.Current;
                    DetailOnSelectedDataChanged(rowView);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Clears the selected set first, even when no row is current, so a null row leaves the
        /// detail empty. With a row, it requests the record by key, switches to View and refreshes
        /// the controls at once; the record itself arrives later in DetailSelectCompleted.
        /// </summary>
        protected virtual void DetailOnSelectedDataChanged(DataRowView rowView)
        {
            DataSet selectedSet = null;

            if (DetailSelectedDataSet != null)
            {
                selectedSet = DetailSelectedDataSet;
                selectedSet.Clear();
            }

            if (rowView != null)
            {
                DetailSelectData(rowView.Row);
                DetailFormMode = FormModeEnum.View;

                DetailCompleteLoadData();
                DetailBindViewSetData();
            }
        }

        /// <summary>
        /// The default by-key method name is GetActiveByCode.
        /// </summary>
        protected virtual void DetailSelectData(DataRow row)
        {
            DetailSelectData(row, "GetActiveByCode");
        }

        /// <summary>
        /// Builds a key string from the row's primary key values in key order, each converted with
        /// Convert.ToString and appended through CalviMex.SetConma, and sends it with a fresh query
        /// set from DetailGetFindDataSet. No waiting form is shown for this request, so the form
        /// stays usable while it runs.
        /// </summary>
        protected virtual void DetailSelectData(DataRow row, string methodName)
        {
            IBusinessProxy proxy = DetailIMainProxy;
            string keyFields = string.Empty;
            if (row.Table.PrimaryKey.Length > 0)
            {
                foreach (DataColumn C in row.Table.PrimaryKey)
                {
                    keyFields = CalviMex.SetConma(keyFields, Convert.ToString(row[C.ColumnName]));
                }
            }


            SELRIVANQueryDataSet queryDataSet = DetailGetFindDataSet();
            object[] parameters = new object[] { keyFields, queryDataSet };

            SELRIVANBusinessProxyBase.OnWorkCompleted callBack = new SELRIVANBusinessProxyBase.OnWorkCompleted(DetailSelectWorkerCompleted);

            Hashtable paramCompCodes = new Hashtable();
            paramCompCodes.Add("Sender", this);
            proxy.ExecAsync(paramCompCodes, callBack, methodName, parameters);
        }

        /// <summary>
        /// Same result unpacking as the find callback; cancelled or failed replies are dropped
        /// without a message from this method.
        /// </summary>
        protected virtual void DetailSelectWorkerCompleted(object sender, Hashtable methodResult)
        {
            try
            {
                bool cancelled = (bool)methodResult["Cancelled"];
                Exception ex = (Exception)methodResult["Exception"];

                if (!cancelled && ex == null)
                {
                    object dataObject = methodResult["Result"];
                    DetailSelectCompleted(dataObject);
                }
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
        }

        /// <summary>
        /// Copies the returned rows into the DetailSelectedDataSet tables with matching names,
        /// clearing each matched table first. For a DataRow result the whole table owning that row
        /// is imported, not only the row. DetailCompleteLoadData runs afterwards whatever the
        /// result, including null.
        /// </summary>
        protected virtual void DetailSelectCompleted(object dataObject)
        {
            if (dataObject != null)
            {
                if (DetailSelectedDataSet != null)
                {
                    if (dataObject is DataRow)
                    {
                        DataRow loadingRow = (DataRow)dataObject;
                        DataTable loadingTable = loadingRow.Table;
                        foreach (object O in DetailSelectedDataSet.Tables)
                        {
                            DataTable selectTable = (DataTable)O;
                            if (loadingTable.TableName == selectTable.TableName)
                            {
                                selectTable.Clear();
                                foreach(object O2 in loadingTable.Rows)
                                {
                                    DataRow loadingRow2 = (DataRow)O2;
                                    // ImportRow copies values and row state, so imported rows keep
                                    // the state they had in the result.
                                    selectTable.ImportRow(loadingRow2);
                                }
                            }
                        }
                    }

                    else if (dataObject is DataTable)
                    {
                        DataTable loadingTable = (DataTable)dataObject;
                        foreach (object O in DetailSelectedDataSet.Tables)
                        {
                            DataTable selectTable = (DataTable)O;
                            if (loadingTable.TableName == selectTable.TableName)
                            {
                                selectTable.Clear();
                                foreach (object O2 in loadingTable.Rows)
                                {
                                    DataRow loadingRow2 = (DataRow)O2;
                                    selectTable.ImportRow(loadingRow2);
                                }
                            }
                        }
                    }

                    else if (dataObject is DataSet)
                    {
                        DataSet loadingSet = (DataSet)dataObject;
                        foreach (object O in DetailSelectedDataSet.Tables)
                        {
                            DataTable selectTable = (DataTable)O;
                            foreach (DataTable loadingTable in loadingSet.Tables)
                            {
                                if (loadingTable.TableName == selectTable.TableName)
                                {
                                    selectTable.Clear();
                                    foreach (object O2 in loadingTable.Rows)
                                    {
                                        DataRow loadingRow2 = (DataRow)O2;
                                        selectTable.ImportRow(loadingRow2);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            DetailCompleteLoadData();
        }
        #endregion

        #region ---- Add Data ----
        protected virtual string DetailGetAddMethodName()
        {
            return "Add";
        }


        protected virtual void DetailAdd_Click(object sender, EventArgs e)
        {
            DetailAddMethod();
        }

        protected virtual void DetailBarAdd_Click(object sender, ItemClickEventArgs e)
        {
            DetailAddMethod();
        }

        /// <summary>
        /// Validates, takes the edited row, copies it into a new row built from a schema clone of
        /// its table, clears the key when configured, and sends the copy to the add method. The
        /// bound row itself is not sent, so its own state is left as it was.
        /// </summary>
        protected virtual void DetailAddMethod()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (DetailIsValid())
                {
                    IBusinessProxy proxy = DetailIMainProxy;
                    DataRow updatedRow = DetailGetUpdatedRow();
                    if (updatedRow != null)
                    {
                        // Clone copies only the schema; NewRow creates a detached row that
                        // CalviMex.ConvertDataRow fills from the edited row.
                        DataTable updatedTable = updatedRow.Table.Clone();
                        DataRow copyRow = updatedTable.NewRow();
                        CalviMex.ConvertDataRow(updatedRow, copyRow);

                        DetailAsssignPrimaryKey(copyRow);

                        string methodName = DetailGetAddMethodName();
                        object[] parameters = new object[] { copyRow };
                       
                        // The copy is stored as DetailChangedObject with action Add before the
                        // call, so DetailRaiseDataUpdated can patch the list when the reply comes
                        // back.
                        object changedObject = copyRow;

                        SELRIVANBusinessProxyBase.OnWorkCompleted callBack = new SELRIVANBusinessProxyBase.OnWorkCompleted(DetailAddWorkerCompleted); ;

                        {
                            DetailChangedObject = changedObject;
                            DetailLastFormActionMethod = FormActionMethodEnum.Add;

                            // The add buttons stay disabled while the request is pending; only a
                            // later DetailCompleteLoadData in Add mode turns them on again.
                            DetailAddButtonEnabled(false);

                            Hashtable paramCompCodes = new Hashtable();
                            paramCompCodes.Add("Sender", this);
                            proxy.ExecAsync(paramCompCodes, callBack, methodName, parameters);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }

            Cursor.Current = Cursors.Default;
        }

        protected virtual void DetailAddWorkerCompleted(object sender, Hashtable methodResult)
        {
            try
            {
                bool cancelled = (bool)methodResult["Cancelled"];
                Exception ex = (Exception)methodResult["Exception"];

                if (!cancelled && ex == null)
                {
                    object dataObject = methodResult["Result"];
                    // The original parameter array is passed along with the result, because the
                    // completion merges what was sent.
                    object[] paramters = (object[])methodResult["Parameters"];
                    DetailAddCompleted(paramters, dataObject);
                }
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
        }

        /// <summary>
        /// Marks the detail as updated and switches to View, then merges each sent DataSet, or the
        /// table owning a sent DataRow, into the DetailSelectedDataSet tables of the same name and
        /// accepts the changes before refreshing the list.
        /// </summary>
        protected virtual void DetailAddCompleted(object[] paramters, object dataObject)
        {
            DetailIsUpdated = true;
            DetailFormMode = FormModeEnum.View;

            if (DetailSelectedDataSet != null)
            {
                DataSet selectedSet = DetailSelectedDataSet;
                foreach (object parameter in paramters)
                {
                    if (parameter is DataSet)
                    {
                        DataSet changedSet = (DataSet)parameter;
                        foreach(object O in selectedSet.Tables)
                        {
                            DataTable tmpTable = (DataTable)O;
                            foreach(object O2 in changedSet.Tables)
                            {
                                DataTable tmpTable2 = (DataTable)O2;
                                if (tmpTable.TableName == tmpTable2.TableName)
                                {
                                    tmpTable.Merge(tmpTable2);
                                }
                            }
                        }
                    }
                    else if (parameter is DataRow)
                    {
                        DataRow parameterRow =(DataRow)parameter;
                        DataTable parameterTable = parameterRow.Table;
                        foreach (object O2 in selectedSet.Tables)
                        {
                            DataTable tmpTable2 = (DataTable)O2;
                            if (tmpTable2.TableName == parameterTable.TableName)
                            {
                                // For a DataRow parameter the row's whole owning table is merged
                                // into the matching selected table.
                                tmpTable2.Merge(parameterTable);
                            }
                        }
                    }

                }
                // AcceptChanges leaves the selected set with no pending changes after the merge.
                DetailSelectedDataSet.AcceptChanges();
            }

            // Patches or re-queries the list according to DetailFormActionAfterUpdate.
            DetailRaiseDataUpdated();
        }

        /// <summary>
        /// Sets every primary key column of the row to DBNull when DetailAssignPrimaryKeyBySystem
        /// is true; with it false, the keys typed or reserved in the form are sent unchanged.
        /// Example: a reserved key from DetailNewMethod is cleared here before the add.
        /// </summary>
        protected virtual void DetailAsssignPrimaryKey(DataRow row)
        {
            if (DetailAssignPrimaryKeyBySystem)
            {
                foreach (DataColumn keyColumn in row.Table.PrimaryKey)
                {
                    row[keyColumn] = DBNull.Value;
                }
            }
        }
        #endregion

        #region ---- Update Data ----
        protected virtual string DetailGetUpdateMethodName()
        {
            return "Update";
        }

        protected virtual void DetailUpdate_Click(object sender, EventArgs e)
        {
            DetailUpdateMethod();
        }

        protected virtual void DetailBarUpdate_Click(object sender, ItemClickEventArgs e)
        {
            DetailUpdateMethod();
        }

        /// <summary>
        /// Validates, builds a DataSet holding only the edited row, records it as the changed
        /// object with action Update, disables the update buttons and sends the set to the update
        /// method. A null set from DetailGetUpdatedDataSet sends nothing.
        /// </summary>
        protected virtual void DetailUpdateMethod()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (DetailIsValid())
                {
                    IBusinessProxy proxy = DetailIMainProxy;
                    DataSet updatedSet = DetailGetUpdatedDataSet();
                    if (updatedSet != null)
                    {
                        string methodName = DetailGetUpdateMethodName();
                        object[] parameters = new object[] { updatedSet };

                        SELRIVANBusinessProxyBase.OnWorkCompleted callBack = new SELRIVANBusinessProxyBase.OnWorkCompleted(DetailUpdateWorkerCompleted);

                        object changedObject = updatedSet;

                        DetailChangedObject = changedObject;
                        DetailLastFormActionMethod = FormActionMethodEnum.Update;

                        DetailUpdateButtonEnabled(false);

                        Hashtable paramCompCodes = new Hashtable();
                        paramCompCodes.Add("Sender", this);
                        proxy.ExecAsync(paramCompCodes, callBack, methodName, parameters);
                    }
                }
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
            Cursor.Current = Cursors.Default;
        }

        protected virtual void DetailUpdateWorkerCompleted(object sender, Hashtable methodResult)
        {
            try
            {
                bool cancelled = (bool)methodResult["Cancelled"];
                Exception ex = (Exception)methodResult["Exception"];

                if (!cancelled && ex == null)
                {
                    object dataObject = methodResult["Result"];
                    object[] paramters = (object[])methodResult["Parameters"];
                    DetailUpdateCompleted(paramters, dataObject);
                }
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
        }

        /// <summary>
        /// Same steps as DetailAddCompleted: the sent data is merged into DetailSelectedDataSet by
        /// table name, changes are accepted and the list is refreshed.
        /// </summary>
        protected virtual void DetailUpdateCompleted(object[] paramters, object dataObject)
        {
            DetailIsUpdated = true;
            DetailFormMode = FormModeEnum.View;

            if (DetailSelectedDataSet != null)
            {
                DataSet selectedSet = DetailSelectedDataSet;
                foreach (object parameter in paramters)
                {
                    if (parameter is DataSet)
                    {
                        DataSet changedSet = (DataSet)parameter;
                        foreach (object O in selectedSet.Tables)
                        {
                            DataTable tmpTable = (DataTable)O;
                            foreach (object O2 in changedSet.Tables)
                            {
                                DataTable tmpTable2 = (DataTable)O2;
                                if (tmpTable.TableName == tmpTable2.TableName)
                                {
                                    tmpTable.Merge(tmpTable2);
                                }
                            }
                        }
                    }
                    else if (parameter is DataRow)
                    {
                        DataRow parameterRow = (DataRow)parameter;
                        DataTable parameterTable = parameterRow.Table;
                        foreach (object O2 in selectedSet.Tables)
                        {
                            DataTable tmpTable2 = (DataTable)O2;
                            if (tmpTable2.TableName == parameterTable.TableName)
                            {
                                tmpTable2.Merge(parameterTable);
                            }
                        }
                    }

                }
                DetailSelectedDataSet.AcceptChanges();
            }

            DetailRaiseDataUpdated();
        }
        #endregion

        #region ---- Delete Data ----
        protected virtual string DetailGetDeleteMethodName()
        {
            return "Delete";
        }

        protected virtual void DetailDelete_Click(object sender, EventArgs e)
        {
            DetailDeleteMethod();
        }

        protected virtual void DetailBarDelete_Click(object sender, ItemClickEventArgs e)
        {
            DetailDeleteMethod();
        }

        /// <summary>
        /// Ends pending edits, asks for confirmation, copies the row for the later list patch,
        /// marks the bound row deleted and sends it to the delete method. Declining the
        /// confirmation, or having no current row, changes nothing.
        /// </summary>
        protected virtual void DetailDeleteMethod()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                IBusinessProxy proxy = DetailIMainProxy;
                DataRow updatedRow = DetailGetUpdatedRow();
                if (ConfirmDelete())
                {
                    if (updatedRow != null)
                    {
                        if (DetailSelectedDataSet != null)
                        {
                            // The copy is taken before Delete because a deleted row's current
                            // values can no longer be read; DetailFindLastQuery later compares the
                            // copy's key values with the list. The copy is made only when
                            // DetailSelectedDataSet is set; otherwise DetailChangedObject keeps
                            // its previous value.
                            DataSet newDataSet = DetailSelectedDataSet.Clone();
                            // The clone has to contain a table with the row's table name;
                            // otherwise Tables returns null, NewRow throws and the delete stops in
                            // the error box.
                            DataRow newRow = newDataSet.Tables[updatedRow.Table.TableName].NewRow();
                            CalviMex.ConvertDataRow(updatedRow, newRow);

                            DetailChangedObject = newRow;
                        }
                        DetailLastFormActionMethod = FormActionMethodEnum.Delete;

                        // The row sent as the parameter is the bound row itself, now in Deleted
                        // state.
                        updatedRow.Delete();

                        string methodName = DetailGetDeleteMethodName();
                        object[] parameters = new object[] { updatedRow };

                        SELRIVANBusinessProxyBase.OnWorkCompleted callBack = new SELRIVANBusinessProxyBase.OnWorkCompleted(DetailDeleteWorkerCompleted);

                        DetailDeleteButtonEnabled(false);

                        Hashtable paramCompCodes = new Hashtable();
                        paramCompCodes.Add("Sender", this);
                        proxy.ExecAsync(paramCompCodes, callBack, methodName, parameters);
                    }
                }
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
            Cursor.Current = Cursors.Default;
        }

        protected virtual void DetailDeleteWorkerCompleted(object sender, Hashtable methodResult)
        {
            try
            {
                bool cancelled = (bool)methodResult["Cancelled"];
                Exception ex = (Exception)methodResult["Exception"];

                if (!cancelled && ex == null)
                {
                    object dataObject = methodResult["Result"];
                    object[] paramters = (object[])methodResult["Parameters"];
                    DetailDeleteCompleted(paramters, dataObject);
                }
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
        }

        /// <summary>
        /// Only marks the update, returns to View and refreshes the list; the selected set is not
        /// changed here.
        /// </summary>
        protected virtual void DetailDeleteCompleted(object[] paramters, object dataObject)
        {
            DetailIsUpdated = true;
            DetailFormMode = FormModeEnum.View;

            DetailRaiseDataUpdated();
        }
        #endregion

        #region ---- View ----
        protected virtual void DetailView_Click(object sender, EventArgs e)
        {
            DetailViewMethod();
        }

        protected virtual void DetailBarView_Click(object sender, ItemClickEventArgs e)
        {
            DetailViewMethod();
        }

        /// <summary>
        /// Switches to View and reapplies control states and bindings; nothing is loaded or
        /// changed.
        /// </summary>
        protected virtual void DetailViewMethod()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DetailFormMode = FormModeEnum.View;

                if (DetailSelectedBindingSource != null)
                {
                    DataRowView currentRow = (DataRowView)DetailSelectedBindingSource.Current;
                }
                
                DetailCompleteLoadData();
                DetailBindViewSetData();
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
            Cursor.Current = Cursors.Default;
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region ---- New ----
        protected virtual void DetailNew_Click(object sender, EventArgs e)
        {
            DetailNewMethod();
        }

        protected virtual void DetailBarNew_Click(object sender, ItemClickEventArgs e)
        {
            DetailNewMethod();
        }

        /// <summary>
        /// Starts a new record: clears DetailSelectedDataSet, adds a row through the selected
        /// binding source, gives string key columns reserved placeholder values and fills the
        /// common fields. Key columns of other types keep the values the new row was created with.
        /// </summary>
        protected virtual void DetailNewMethod()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DetailFormMode = FormModeEnum.Add;
                
                if (DetailSelectedDataSet != null)
                {
                    // Clear empties every table in the set before AddNew creates the new record.
                    DetailSelectedDataSet.Clear();
                    DetailSelectedBindingSource.AddNew();
                    DataRowView selectedRowView = (DataRowView)DetailSelectedBindingSource.Current;
                    if (selectedRowView != null)
                    {
                        DataRow selectedRow = selectedRowView.Row;
                        if (selectedRow != null)
                        {
                            // Placeholders count down from -1 so each string key column gets a
                            // distinct value: two string keys become #MBCRESERVE#_-1 and
                            // #MBCRESERVE#_-2.
                            int reserveInt = -1;
                            foreach (DataColumn keyColumn in selectedRow.Table.PrimaryKey)
                            {
                                if (keyColumn.DataType == typeof(string))
                                {
                                    selectedRow[keyColumn] = "#MBCRESERVE#_" + reserveInt.ToString();
                                    reserveInt--;
                                }
                            }

                            // A failure inside MBCDBCommon.SetCommonFieldDataForAdd is swallowed,
                            // so the new row remains in place without those fields.
                            try
                            {
                                selectedRow = MBCDBCommon.SetCommonFieldDataForAdd(selectedRow);
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                DetailCompleteLoadData();
                DetailBindViewSetData();
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region ---- Edit ----
        protected virtual void DetailEdit_Click(object sender, EventArgs e)
        {
            DetailEditMethod();
        }

        protected virtual void DetailBarEdit_Click(object sender, ItemClickEventArgs e)
        {
            DetailEditMethod();
        }

        /// <summary>
        /// Enters Edit mode on the current record and reapplies control states; no data is loaded
        /// or changed.
        /// </summary>
        protected virtual void DetailEditMethod()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DetailFormMode = FormModeEnum.Edit;

                if (DetailSelectedBindingSource != null)
                {
                    DataRowView currentRow = (DataRowView)DetailSelectedBindingSource.Current;
                }
                
                DetailCompleteLoadData();
                DetailBindViewSetData();
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region ---- Cancel ---
        protected virtual void DetailCancel_Click(object sender, EventArgs e)
        {
            DetailCancelMethod();
        }

        protected virtual void DetailBarCancel_Click(object sender, ItemClickEventArgs e)
        {
            DetailCancelMethod();
        }

        /// <summary>
        /// Acts only when the user confirms: returns to View and discards pending edits on the
        /// current item with CancelEdit before refreshing the controls.
        /// </summary>
        protected virtual void DetailCancelMethod()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (ConfirmCancelEdit())
                {
                    DetailFormMode = FormModeEnum.View;

                    if (DetailSelectedBindingSource != null)
                    {
                        DetailSelectedBindingSource.CancelEdit();
                    }

                    DetailCompleteLoadData();
                    DetailBindViewSetData();
                }
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region ---- Export ----
        protected virtual void DetailExport_Click(object sender, EventArgs e)
        {
            DetailExportMethod();
        }

        protected virtual void DetailBarExport_Click(object sender, ItemClickEventArgs e)
        {
            DetailExportMethod();
        }

        /// <summary>
        /// Empty by default; subclasses supply the export.
        /// </summary>
        protected virtual void DetailExportMethod()
        {
        }
        #endregion
        #endregion
        
        #region ---- Moving Data ----
        protected virtual void DetailMoveFirst_Click(object sender, EventArgs e)
        {
            DetailMoveSelectedBindingSource(MovePositionEnum.First);
        }

        protected virtual void DetailMovePrevious_Click(object sender, EventArgs e)
        {
            DetailMoveSelectedBindingSource(MovePositionEnum.Previous);
        }

        protected virtual void DetailMoveNext_Click(object sender, EventArgs e)
        {
            DetailMoveSelectedBindingSource(MovePositionEnum.Next);
        }

        protected virtual void DetailMoveLast_Click(object sender, EventArgs e)
        {
            DetailMoveSelectedBindingSource(MovePositionEnum.Last);
        }

        /// <summary>
        /// Moves to a typed 1-based position. Example: text 3 with Count 5 moves to index 2; text
        /// 0, 6, empty or non-numeric fails and the box is reset to Position + 1.
        /// </summary>
        protected virtual void DetailSelectedPosition_LostFocus(object sender, EventArgs e)
        {
            try
            {
                if (DetailSelectedBindingSource != null)
                {
                    if (sender is ToolStripTextBox)
                    {
                        bool success = false;
                        string text = ((ToolStripTextBox)sender).Text;
                        if (!string.IsNullOrEmpty(text))
                        {
                            try
                            {
                                // int.Parse throws on non-numeric or out-of-range text; the empty
                                // catch turns that into a failed move.
                                int selectPosition = int.Parse(text);
                                
                                if (selectPosition > 0 && selectPosition <= DetailSelectedBindingSource.Count)
                                {
                                    DetailMovePosition(selectPosition - 1);
                                    success = true;
                                }
                            }
                            catch
                            {
                            }
                        }
                        // Any failed entry puts the current 1-based position back in the box, e.g.
                        // Position 1 shows 2.
                        if (!success)
                        {
                            ((ToolStripTextBox)sender).Text = Convert.ToString(DetailSelectedBindingSource.Position + 1);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Sets the position and switches to View without asking to discard edits, unlike the move
        /// buttons.
        /// </summary>
        protected virtual void DetailMovePosition(int position)
        {
            DetailSelectedBindingSource.Position = position;
            DetailFormMode = FormModeEnum.View;

            DetailCompleteLoadData();
            DetailBindViewSetData();
        }

        /// <summary>
        /// In Add or Edit the move first asks to discard edits; declining returns with nothing
        /// changed, confirming discards them with CancelEdit. The move then happens in View mode
        /// and the controls are refreshed for the new position.
        /// </summary>
        protected virtual void DetailMoveSelectedBindingSource(MovePositionEnum movePosition)
        {
            try
            {
                if (DetailSelectedBindingSource != null)
                {
                    if (DetailFormMode == FormModeEnum.Add || DetailFormMode == FormModeEnum.Edit)
                    {
                        if (ConfirmCancelEdit())
                        {
                            if (DetailSelectedBindingSource != null)
                            {
                                DetailSelectedBindingSource.CancelEdit();
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                    DetailFormMode = FormModeEnum.View;

                    switch (movePosition)
                    {
                        case MovePositionEnum.First:
                            DetailSelectedBindingSource.MoveFirst();
                            break;
                        case MovePositionEnum.Previous:
                            DetailSelectedBindingSource.MovePrevious();
                            break;
                        case MovePositionEnum.Next:
                            DetailSelectedBindingSource.MoveNext();
                            break;
                        case MovePositionEnum.Last:
                            DetailSelectedBindingSource.MoveLast();
                            break;
                    }

                    DetailCompleteLoadData();
                    DetailBindViewSetData();
                }
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
        }

        /// <summary>
        /// Cancels a pending row change when the detail is in any mode other than View and the user
        /// declines to discard edits.
        /// </summary>
        protected virtual void DetailGrid_OnBeforeRowSelect(object sender, CancelEventArgs e)
        {
            try
            {
                if (DetailFormMode != FormModeEnum.View)
                {
                    if (!ConfirmCancelEdit())
                    { 
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }

        }

        protected virtual void DetailGrid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the grid on its current row by setting Allow to false when the detail is in any
        /// mode other than View and the user declines to discard edits.
        /// </summary>
        protected virtual void DetailGrid_BeforeLeaveRow(object sender, RowAllowEventArgs e)
        {
            try
            {
                if (DetailFormMode != FormModeEnum.View)
                {
                    if (!ConfirmCancelEdit())
                    {
                        e.Allow = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }

        }

        protected virtual void DetailGrid_DoubleClick(object sender, EventArgs e)
        {
            DetailGridDoubleClickMethod();
        }

        protected virtual void DetailGrid_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            DetailGridAfterRowSelectMethod();
        }

        protected virtual void DetailGridAfterRowSelectMethod()
        {
        }

        protected virtual void DetailGridDoubleClickMethod()
        {
        }
        #endregion

        #region ---- Exec Async ----
        /// <summary>
        /// General start of a detail request with the Sender context and a wait cursor; exceptions
        /// thrown while starting are shown in an error box.
        /// </summary>
        protected virtual void DetailExecAnsync(IBusinessProxy proxy, object callBack, string methodName, object[] parameters)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                Hashtable paramCompCodes = new Hashtable();
                paramCompCodes.Add("Sender", this);
                proxy.ExecAsync(paramCompCodes, callBack, methodName, parameters);
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shows the message first, then closes every waiting form and refreshes the control states
        /// on the form's UI thread through Invoke; closing the forms also ends a blocking
        /// ShowDialog in DetailFind.
        /// </summary>
        protected virtual void DetailProxy_OnError(object sender, Exception ex)
        {
            try
            {
                ErrorMessageBox(ex.Message);
                this.Invoke((MethodInvoker)delegate
                {
                    foreach (object O in LoadingWaitingForms)
                    {
                        if (O is Form)
                        {
                            Form LWF = (Form)O;
                            LWF.Close();
                        }
                    }
                    LoadingWaitingForms.Clear();

                    DetailCompleteLoadData();
                });
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
        }
        #endregion
        #region ---- CompleteLoadData ----
        /// <summary>
        /// Refreshes the base form first, then the detail controls.
        /// </summary>
        public override void CompleteLoadData()
        {
            base.CompleteLoadData();

            DetailCompleteLoadData();
        }

        /// <summary>
        /// Applies the control states for the current DetailFormMode, then writes the 1-based
        /// position and the formatted count. Example: Position 0 and Count 4 show 1 and
        /// ITEM_SELECTEDCOUNTFORMAT filled with 4. A mode outside the four cases skips the state
        /// switch but still updates the texts.
        /// </summary>
        public virtual void DetailCompleteLoadData()
        {
            switch (DetailFormMode)
            {
                case FormModeEnum.DisableView:
                    DetailCompleteLoadDataForDisableMode();
                    break;
                case FormModeEnum.View:
                    DetailCompleteLoadDataForViewMode();
                    break;
                case FormModeEnum.Add:
                    DetailCompleteLoadDataForAddMode();
                    break;
                case FormModeEnum.Edit:
                    DetailCompleteLoadDataForEditMode();
                    break;
            }

            if (DetailSelectedBindingSource != null)
            {
                DetailSetTextSelectedPositionControls(Convert.ToString(DetailSelectedBindingSource.Position + 1));
                DetailSetTextSelectedCountControls(string.Format(SELRIVANMessage.ITEM_SELECTEDCOUNTFORMAT, DetailSelectedBindingSource.Count));
            }
        }

        /// <summary>
        /// Add mode: detail controls enabled and editable; only the add buttons can be on, and only
        /// with write permission.
        /// </summary>
        protected virtual void DetailCompleteLoadDataForAddMode()
        {
            try
            {
                Hashtable compCodes = GetPermissionCodes();

                DetailControlsEnabled(true);
                if (HasWritePermission(compCodes))
                {
                    DetailAddButtonEnabled(true);
                }
                else
                {
                    DetailAddButtonEnabled(false);
                }
                DetailUpdateButtonEnabled(false);
                DetailDeleteButtonEnabled(false);
                DetailNewButtonEnabled(false);
                DetailEditButtonEnabled(false);
                DetailCancelButtonEnabled(false);
                DetailViewButtonEnabled(false);
                DetailFindButtonEnabled(false);
                DetailMoveFirstEnabled(false);
                DetailMovePreviousButtonEnabled(false);
                DetailMoveNextButtonEnabled(false);
                DetailMoveLastButtonEnabled(false);
                DetailSelectedPositionControlsEnabled(false);
                DetailSetReadOnly(false);
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
        }

        /// <summary>
        /// Edit mode: update and delete need write permission, cancel is always on, everything else
        /// is off and controls are editable.
        /// </summary>
        protected virtual void DetailCompleteLoadDataForEditMode()
        {
            try
            {
                Hashtable compCodes = GetPermissionCodes();

                DetailControlsEnabled(true);
                DetailAddButtonEnabled(false);
                if (HasWritePermission(compCodes))
                {
                    DetailUpdateButtonEnabled(true);
                    DetailDeleteButtonEnabled(true);
                }
                else
                {
                    DetailUpdateButtonEnabled(false);
                    DetailDeleteButtonEnabled(false);
                }
                DetailNewButtonEnabled(false);
                DetailEditButtonEnabled(false);
                DetailCancelButtonEnabled(true);
                DetailViewButtonEnabled(false);
                DetailFindButtonEnabled(false);
                DetailMoveFirstEnabled(false);
                DetailMovePreviousButtonEnabled(false);
                DetailMoveNextButtonEnabled(false);
                DetailMoveLastButtonEnabled(false);
                DetailSelectedPositionControlsEnabled(false);
                DetailSetReadOnly(false);
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
        }

        /// <summary>
        /// View mode: new, view and find are on, edit needs write permission, position entry is on
        /// and controls are read-only.
        /// </summary>
        protected virtual void DetailCompleteLoadDataForViewMode()
        {
            try
            {
                Hashtable compCodes = GetPermissionCodes();

                DetailControlsEnabled(true);
                DetailAddButtonEnabled(false);
                DetailUpdateButtonEnabled(false);
                DetailDeleteButtonEnabled(false);
                DetailNewButtonEnabled(true);
                if (HasWritePermission(compCodes))
                {
                    DetailEditButtonEnabled(true);
                }
                else
                {
                    DetailEditButtonEnabled(false);
                }
                DetailCancelButtonEnabled(false);
                DetailViewButtonEnabled(true);
                DetailFindButtonEnabled(true);
                // Navigation follows the position. Example: Count 3 at Position 0 enables next and
                // last only; at Position 2 only first and previous. An empty source has Position
                // -1, equal to Count - 1, so all four stay off.
                if (DetailSelectedBindingSource == null)
                {
                    DetailMoveFirstEnabled(false);
                    DetailMovePreviousButtonEnabled(false);
                    DetailMoveNextButtonEnabled(false);
                    DetailMoveLastButtonEnabled(false);
                }
                else
                {
                    if (DetailSelectedBindingSource.Position >= 1)
                    {
                        DetailMoveFirstEnabled(true);
                        DetailMovePreviousButtonEnabled(true);
                    }
                    else
                    {
                        DetailMoveFirstEnabled(false);
                        DetailMovePreviousButtonEnabled(false);
                    }

                    if (DetailSelectedBindingSource.Position != (DetailSelectedBindingSource.Count - 1))
                    {
                        DetailMoveNextButtonEnabled(true);
                        DetailMoveLastButtonEnabled(true);
                    }
                    else
                    {
                        DetailMoveNextButtonEnabled(false);
                        DetailMoveLastButtonEnabled(false);
                    }
                }
                DetailSelectedPositionControlsEnabled(true);
                DetailSetReadOnly(true);
            }
            catch (Exception e)
            {
                ErrorMessageBox(e);
            }
        }

        /// <summary>
        /// DisableView: every detail control and button is off and controls are read-only, whatever
        /// the permissions.
        /// </summary>
        protected virtual void DetailCompleteLoadDataForDisableMode()
        {
            try
            {
                DetailControlsEnabled(false);
                DetailAddButtonEnabled(false);
                DetailUpdateButtonEnabled(false);
                DetailDeleteButtonEnabled(false);
                DetailNewButtonEnabled(false);
                DetailEditButtonEnabled(false);
                DetailCancelButtonEnabled(false);
                DetailViewButtonEnabled(false);
                DetailFindButtonEnabled(false);
                DetailMoveFirstEnabled(false);
                DetailMovePreviousButtonEnabled(false);
                DetailMoveNextButtonEnabled(false);
                DetailMoveLastButtonEnabled(false);
                DetailSelectedPositionControlsEnabled(false);
                DetailSetReadOnly(true);
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Empty hook called after each mode change so subclasses can rebind or fill their
        /// controls.
        /// </summary>
        protected virtual void DetailBindViewSetData()
        {
        }

        /// <summary>
        /// Each Enabled helper hands its whole list to the base ControlListEnabled.
        /// </summary>
        protected virtual void DetailAddButtonEnabled(bool enabled)
        {
            ControlListEnabled(DetailAddButtons, enabled);
        }

        protected virtual void DetailUpdateButtonEnabled(bool enabled)
        {
            ControlListEnabled(DetailUpdateButtons, enabled);
        }

        protected virtual void DetailDeleteButtonEnabled(bool enabled)
        {
            ControlListEnabled(DetailDeleteButtons, enabled);
        }

        protected virtual void DetailNewButtonEnabled(bool enabled)
        {
            ControlListEnabled(DetailNewButtons, enabled);
        }

        protected virtual void DetailViewButtonEnabled(bool enabled)
        {
            ControlListEnabled(DetailViewButtons, enabled);
        }

        protected virtual void DetailEditButtonEnabled(bool enabled)
        {
            ControlListEnabled(DetailEditButtons, enabled);
        }

        protected virtual void DetailFindButtonEnabled(bool enabled)
        {
            ControlListEnabled(DetailFindButtons, enabled);
        }

        protected virtual void DetailCancelButtonEnabled(bool enabled)
        {
            ControlListEnabled(DetailCancelButtons, enabled);
        }

        protected virtual void DetailMoveFirstEnabled(bool enabled)
        {
            ControlListEnabled(DetailMoveFirstButtons, enabled);
        }

        protected virtual void DetailMovePreviousButtonEnabled(bool enabled)
        {
            ControlListEnabled(DetailMovePreviousButtons, enabled);
        }

        protected virtual void DetailMoveNextButtonEnabled(bool enabled)
        {
            ControlListEnabled(DetailMoveNextButtons, enabled);
        }

        protected virtual void DetailMoveLastButtonEnabled(bool enabled)
        {
            ControlListEnabled(DetailMoveLastButtons, enabled);
        }

        protected virtual void DetailSelectedPositionControlsEnabled(bool enabled)
        {
            ControlListEnabled(DetailSelectedPositionControls, enabled);
        }

        protected virtual void DetailSetTextSelectedPositionControls(string content)
        {
            foreach (object O in DetailSelectedPositionControls)
            {
                if (O is ToolStripTextBox)
                {
                    ToolStripTextBox tmpTextBox = (ToolStripTextBox)O;
                    tmpTextBox.Text = content;
                }
            }
        }

        /// <summary>
        /// Count controls may be ToolStripTextBox or ToolStripLabel; other entries are skipped.
        /// </summary>
        protected virtual void DetailSetTextSelectedCountControls(string content)
        {
            foreach (object O in DetailSelectedCountControls)
            {
                if (O is ToolStripTextBox)
                {
                    ToolStripTextBox tmpTextBox = (ToolStripTextBox)O;
                    tmpTextBox.Text = content;
                }
                else if (O is ToolStripLabel)
                {
                    ToolStripLabel tmpLabel = (ToolStripLabel)O;
                    tmpLabel.Text = content;
                }
            }
        }
        protected virtual void DetailControlsEnabled(bool enabled)
        {
            foreach (object dControl in DetailControls)
            {
                ControlEnabled(dControl, enabled);
            }
        }

        /// <summary>
        /// Builds a DataSet with the schema of the row's DataSet, or of the selected source's
        /// DataSet when the row's table belongs to none, and imports only the edited row into the
        /// table of the same name. Returns null when there is no current row, no selected source or
        /// no DataSet to clone.
        /// </summary>
        protected virtual DataSet DetailGetUpdatedDataSet()
        {
            DataSet retDataSet = null;

            DataRow updatedRow = DetailGetUpdatedRow();
            if (updatedRow != null)
            {
                if (DetailSelectedBindingSource != null)
                {
                    if (updatedRow.Table.DataSet != null)
                    {
                        retDataSet = updatedRow.Table.DataSet.Clone();
                    }
                    else
                    {
                        if (DetailSelectedBindingSource.DataSource is DataSet)
                        {
                            retDataSet = ((DataSet)DetailSelectedBindingSource.DataSource).Clone();
                        }
                    }
                }
            }
            if (retDataSet != null)
            {
                foreach (DataTable tmpTable in retDataSet.Tables)
                {
                    if (tmpTable.TableName == updatedRow.Table.TableName)
                    {
                        // ImportRow keeps the row's state and original values, so a Modified row
                        // stays Modified in the returned set.
                        tmpTable.ImportRow(updatedRow);
                    }
                }
            }
            return retDataSet;
        }

        /// <summary>
        /// Pushes pending edits down before reading: EndEditToControl on each top-level control,
        /// then EndEdit on the selected source and on the row itself. Returns the current row, or
        /// null when there is no source or no current item.
        /// </summary>
        protected virtual DataRow DetailGetUpdatedRow()
        {
            DataRow retRow = null;

            foreach (Control C in this.Controls)
            {
                EndEditToControl(C);
            }

            if (DetailSelectedBindingSource != null)
            {
                DetailSelectedBindingSource.EndEdit();
                DataRowView rowView = (DataRowView)DetailSelectedBindingSource.Current;

                if (rowView != null)
                {
                    DataRow updatedRow = rowView.Row;
                    updatedRow.EndEdit();

                    retRow = updatedRow;
                }
            }

            return retRow;
        }

        /// <summary>
        /// Returns true here; add and update go ahead only while this returns true, so overrides
        /// can block them.
        /// </summary>
        protected virtual bool DetailIsValid()
        {
            bool result = true;

            return result;
        }

        /// <summary>
        /// First restores TabStop on the controls recorded by the previous call and empties that
        /// list, then applies the read-only flag either to every top-level control of the form or
        /// only to DetailControlReadOnlyObjects, as DetailControlAllReadOnlyObjects chooses.
        /// Entries are cast to Control, so each one has to be a Control.
        /// </summary>
        protected virtual void DetailSetReadOnly(bool readOnly)
        {
            Control tmpControl;
            foreach (object dControl in DetailLastTabstopDisabledControls)
            {
                tmpControl = (Control)dControl;
                tmpControl.TabStop = true;
            }
            DetailLastTabstopDisabledControls.Clear();

            if (DetailControlAllReadOnlyObjects)
            {
                foreach (object dControl in this.Controls)
                {
                    tmpControl = (Control)dControl;
                    DetailSetReadOnlyToObject(tmpControl, readOnly);
                }
            }
            else
            {
                foreach (object dControl in DetailControlReadOnlyObjects)
                {
                    tmpControl = (Control)dControl;
                    DetailSetReadOnlyToObject(tmpControl, readOnly);
                }
            }

        }

        /// <summary>
        /// Passes the shared tab-stop list along, so whatever SetReadOnlyToObject adds to it is
        /// restored by the next DetailSetReadOnly.
        /// </summary>
        protected virtual void DetailSetReadOnlyToObject(Control controlObject, bool readOnly)
        {
            SetReadOnlyToObject(DetailLastTabstopDisabledControls, controlObject, readOnly);
        }


        #endregion

        #region ---- Confirmm ----

        /// <summary>
        /// 서버 데이터가 현재 폼 데이터보다 더 최근에 갱신된 경우 확인한다.
        /// </summary>
        protected void DetailProxy_OnConfirmOverride(object sender, out bool isOverride)
        {
            // The out flag starts false, so any answer other than Yes leaves isOverride false.
            isOverride = false;

            if (QuestionMessageBox(SELRIVANMessage.CONFIRM_CONTINUED_ALREADYUPDATED) == DialogResult.Yes)
            {
                isOverride = true;
            }
        }
        #endregion
        
        #region ---- Etc Methods ----
        /// <summary>
        /// Called by every write completion; uses the action and object recorded when the write was
        /// sent.
        /// </summary>
        protected virtual void DetailRaiseDataUpdated()
        {
            DetailFindLastQuery(DetailLastFormActionMethod, DetailChangedObject);
        }
        #endregion

        #region ---- Close ----
        /// <summary>
        /// Allows closing here; subclasses may override to refuse.
        /// </summary>
        public virtual bool DetailCanClose()
        {
            bool result = true;
            return result;
        }
        #endregion

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base form dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer set-up of layout, size, name and caption only; no detail controls are created
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(284, 263);
            this.Name = "SELRIVANMasterDetailFormBase";
            this.Text = "SELRIVANMasterDetailFormBase";
            this.ResumeLayout(false);
        }
    }
}
