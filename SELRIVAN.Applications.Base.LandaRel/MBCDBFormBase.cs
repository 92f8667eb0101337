/*
 * Runs a list-and-detail record screen on a WinForms form through a business proxy. Buttons,
 * grids, labels and file watchers are first put into the public lists; OpenForm then checks
 * permissions, wires their events once in SetFormEvent, runs init (by default on a
 * BackgroundWorker) and can start a search. Find, SelectData, AddMethod, UpdateMethod and
 * DeleteMethod each send a named method through IMainProxy.ExecAsync with a 'Sender' code. A
 * matching *WorkerCompleted callback reads 'Cancelled' and 'Exception', and on success 'Result'
 * (plus 'Parameters' for saves), before loading ListDataSet or SelectedDataSet. FormMode (Disable,
 * View, Add, Edit) is the shared state: each action sets it and then calls CompleteLoadData, which
 * enables, hides and locks the registered controls for that mode, filtered by permission checks
 * and CanEnableByStatus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPivotGrid;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.BrilaNor.Windows.Input;
using SELRIVAN.Common.BrilaNor.Windows.PivotGrid;
using SELRIVAN.Common.ValnoVel;
using SELRIVAN.Common.MELVOVIK.File;
using SELRIVAN.Common.EvtaRen;
using SELRIVAN.Common.SELRIVANSetting;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.BrilaNor.Windows.Grid;
using SELRIVAN.Common.BrilaNor.Windows.List;
using SELRIVAN.Applications.Base.LandaRel.Utilities;

using SELRIVAN.Common.CalviMex.Interfaces;


namespace SELRIVAN.Applications.Base.LandaRel
{
    public partial class MBCDBFormBase : SELRIVAN.Common.ValnoVel.ValnoVelBase, IPermission, IBusinessProxySender, IValnoVelBase, IMBCClass
    {
        #region fields & properties

        /// <summary>
        /// Chooses what RaiseDataUpdated does after a successful add, update or delete.
        /// FindLastQuery reruns the last search with its saved parameters, and MergeDataSet folds
        /// ChangedObject into ListDataSet in memory. None matches neither branch of FindLastQuery,
        /// so the list is left as it is.
        /// </summary>
        public enum FormActionAfterUpdateEnum
        {
            FindLastQuery,
            MergeDataSet,
            None
        }

        /// <summary>
        /// Records which save ran last, so that in MergeDataSet mode FindLastQuery can choose
        /// between merging a row's table (Add, Update) and removing list rows by primary key
        /// (Delete).
        /// </summary>
        public enum FormActionMethodEnum
        {
            Add,
            Update,
            Delete
        }

        /// <summary>
        /// Key looked up in the codes passed to OpenForm. When present, its value, read with
        /// Convert.ToBoolean, alone decides whether Find runs, and IsAutoFindMode is then ignored.
        /// </summary>
        public const string AUTOFIND_PARAM = "AutoFind";

        /// <summary>
        /// Set by AddCompleted, UpdateCompleted and DeleteCompleted. When the form closes it makes
        /// the DialogResult OK instead of Cancel.
        /// </summary>
        bool _IsUpdated = false;
        bool _IsAutoFindMode = false;
        bool _IsCompletedLoadForm = false;
        /// <summary>
        /// True by default, so InitForm runs on a BackgroundWorker thread and InitFormCompleted
        /// follows from the worker's completion event rather than inline.
        /// </summary>
        bool _IsAsyncInitMode = true;
        /// <summary>
        /// When true, selecting a list row fetches its detail through the proxy in SelectData (if
        /// list and detail sets differ), and the list grids are disabled until the fetch returns.
        /// </summary>
        bool _IsAutoSelectMode = false;
        string _ClassShortName = string.Empty;
        /// <summary>
        /// Guards SetFormEvent so handlers are attached only on the first init; without it a second
        /// OpenForm would subscribe each handler again and every click would run its action twice.
        /// </summary>
        bool _IsFirstTimeInit = true;
        /// <summary>
        /// Entries are grid views or controls. OnSelectedDataChanged casts any entry that is not a
        /// Control to SELRIVANGridView, and the other loops act only on SELRIVANGridView entries.
        /// </summary>
        ArrayList _ListGrids = new ArrayList();
        ArrayList _StatusLables = new ArrayList();
        ArrayList _MoveFirstButtons = new ArrayList();
        ArrayList _MovePreviousButtons = new ArrayList();
        ArrayList _MoveNextButtons = new ArrayList();
        ArrayList _MoveLastButtons = new ArrayList();
        ArrayList _SelectedPositionControls = new ArrayList();
        ArrayList _SelectedCountControls = new ArrayList();
        /// <summary>
        /// The list side of the screen. When SelectedDataSet is a separate DataSet, selecting a row
        /// fills it with detail data; when both are the same object the editors work on list rows
        /// directly.
        /// </summary>
        DataSet _ListDataSet;
        BindingSource _ListBindingSource;
        /// <summary>
        /// Holds the codes handed to OpenForm; NewMethod later passes them to SetDefaultNewRow for
        /// each new row.
        /// </summary>
        Hashtable _Codes = new Hashtable();
        Hashtable _FormCodes = new Hashtable();
        ArrayList _Proxies = new ArrayList();
        /// <summary>
        /// Controls that SetReadOnly toggles when ControlAllReadOnlyObjects is false; each entry is
        /// cast to Control there.
        /// </summary>
        ArrayList _ControlReadOnlyObjects = new ArrayList();
        /// <summary>
        /// Waiting dialogs shown during Find. They are closed and the list cleared when the find
        /// finishes, when the proxy reports an error, or when OnFindCancel runs.
        /// </summary>
        ArrayList _LoadingWaitingForms = new ArrayList();

        /// <summary>
        /// When false, each Has...Permission method returns true without asking the settings
        /// object.
        /// </summary>
        bool _ChackPermission = true;

        DataSet _SelectedDataSet;

        /// <summary>
        /// Query parameters of the most recent Find, replayed by FindLastQuery after a save; it is
        /// a new empty instance until the first Find.
        /// </summary>
        SELRIVANQueryDataSet _LastQueryDataSet = new SELRIVANQueryDataSet();
        /// <summary>
        /// Optional second query parameter; when it is null, Find sends a one-element parameter
        /// array.
        /// </summary>
        SELRIVANQueryDataSet _LastQueryDataSet2 = new SELRIVANQueryDataSet();
        /// <summary>
        /// Set by AddCompleted, UpdateCompleted and DeleteMethod together with ChangedObject;
        /// RaiseDataUpdated hands both to FindLastQuery so MergeDataSet mode knows what changed and
        /// how.
        /// </summary>
        FormActionMethodEnum _LastFormActionMethod;
        /// <summary>
        /// Holds the detached add row, the one-row update DataSet, or a copy of the deleted row,
        /// depending on the last save.
        /// </summary>
        object _ChangedObject;
        bool _ControlAllReadOnlyObjects = false;
        /// <summary>
        /// When true, GetAddParameters clears every primary-key column of the outgoing row to
        /// DBNull, so no key value chosen on the form is sent.
        /// </summary>
        bool _AssignPrimaryKeyBySystem = false;
        FormActionAfterUpdateEnum _FormActionAfterUpdateEnum = FormActionAfterUpdateEnum.FindLastQuery;

        /// <summary>
        /// Controls whose TabStop SetReadOnlyToObject turned off when locking them. SetReadOnly
        /// turns each back on and clears the list before applying the next mode, so tab stops never
        /// stay off after a mode change.
        /// </summary>
        ArrayList _LastTabstopDisabledControls = new ArrayList();
        /// <summary>
        /// Maps a control object to a Hashtable with 'FormName' and 'FormMode' entries (see
        /// AddPermitControls). ControlEnabled checks that form's read or write permission before
        /// enabling such a control.
        /// </summary>
        Hashtable _PermitControls = new Hashtable();
        Hashtable _PermitCheckCache = new Hashtable();
        BindingSource _SelectedSource;

        /// <summary>
        /// Grids disabled by OnSelectedDataChanged while an auto-select fetch runs, and whether one
        /// had focus; RestoreGridEnabled re-enables and refocuses them and resets both.
        /// </summary>
        ArrayList _GridEnabledObjects = new ArrayList();
        bool _IsLastGridFocused = false;

        ValnoVelBase.FormModeEnum _FormMode;

        /// <summary>
        /// Keyed by list name; each value is a FileSystemWatcherManager that pairs a watcher with
        /// the list control and container that show its folder.
        /// </summary>
        Hashtable _FileSystemWatchers = new Hashtable();

        /// <summary>
        /// Proxy method used by the last Find. FindLastQuery reruns it, and falls back to
        /// GetFindMethodName while it is still empty.
        /// </summary>
        string _LastMethodName = string.Empty;

        #region 바인딩용 Property

        protected virtual string ApplicationCode
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Passed as the form name to SELRIVANSettings.HasPermission, so it is the key for every
        /// permission lookup made by this form.
        /// </summary>
        public virtual string ClassShortName
        {
            get
            {
                return _ClassShortName;
            }
        }

        protected virtual ArrayList Proxies
        {
            get { return _Proxies; }
        }

        /// <summary>
        /// Changes the form name used by each later permission lookup, including the button rules
        /// applied on every CompleteLoadData.
        /// </summary>
        public virtual void SetClassShortName(string classShortName)
        {
            _ClassShortName = classShortName;
        }

        /// <summary>
        /// Returns null in this class. Find, SelectData and the save methods call ExecAsync on the
        /// result, so a derived form must override it before any of them run.
        /// </summary>
        public virtual SELRIVAN.Common.CalviMex.Interfaces.IBusinessProxy IMainProxy
        {
            get { return null; }
        }

        /// <summary>
        /// Null means the form has no list: saves then write into SelectedDataSet directly, and
        /// RaiseDataUpdated does nothing.
        /// </summary>
        public DataSet ListDataSet
        {
            get
            {
                return _ListDataSet;
            }
            set
            {
                _ListDataSet = value;
            }
        }

        public BindingSource ListBindingSource
        {
            get
            {
                return _ListBindingSource;
            }
            set
            {
                _ListBindingSource = value;
            }
        }

        /// <summary>
        /// Detail data bound to the editors. Whether it is the same object as ListDataSet, a
        /// separate set, or null changes how selection, new rows, cancel and saves behave.
        /// </summary>
        public DataSet SelectedDataSet
        {
            get
            {
                return _SelectedDataSet;
            }
            set
            {
                _SelectedDataSet = value;
            }
        }

        public FormActionMethodEnum LastFormActionMethod
        {
            get
            {
                return _LastFormActionMethod;
            }
            set
            {
                _LastFormActionMethod = value;
            }
        }

        public object ChangedObject
        {
            get
            {
                return _ChangedObject;
            }
            set
            {
                _ChangedObject = value;
            }
        }


        /// <summary>
        /// Binding source over the detail data. Its Current row is what navigation shows, what
        /// saves send and what CanEnableByStatus judges.
        /// </summary>
        public BindingSource SelectedBindingSource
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

        public string LastMethodName
        {
            get
            {
                return _LastMethodName;
            }

            set
            {
                _LastMethodName = value;
            }
        }

        public SELRIVANQueryDataSet LastQueryDataSet
        {
            get
            {
                return _LastQueryDataSet;
            }

            set
            {
                _LastQueryDataSet = value;
            }
        }

        public SELRIVANQueryDataSet LastQueryDataSet2
        {
            get
            {
                return _LastQueryDataSet2;
            }

            set
            {
                _LastQueryDataSet2 = value;
            }
        }

        /// <summary>
        /// When true, SetReadOnly walks every top-level control of the form instead of only
        /// ControlReadOnlyObjects.
        /// </summary>
        public bool ControlAllReadOnlyObjects
        {
            get { return _ControlAllReadOnlyObjects; }
            set { _ControlAllReadOnlyObjects = value; }
        }

        public ArrayList LoadingWaitingForms
        {
            get { return _LoadingWaitingForms; }
            set { _LoadingWaitingForms = value; }
        }
     
        public bool AssignPrimaryKeyBySystem
        {
            get
            {
                return _AssignPrimaryKeyBySystem;
            }
            set
            {
                _AssignPrimaryKeyBySystem = value;
            }
        }

        public FormActionAfterUpdateEnum FormActionAfterUpdate
        {
            get { return _FormActionAfterUpdateEnum; }
            set { _FormActionAfterUpdateEnum = value; }
        }

        public bool IsAsyncInitMode
        {
            get { return _IsAsyncInitMode; }
            set { _IsAsyncInitMode = value; }
        }

        public bool IsAutoFindMode
        {
            get { return _IsAutoFindMode; }
            set { _IsAutoFindMode = value; }
        }

        public bool IsAutoSelectMode
        {
            get { return _IsAutoSelectMode; }
            set { _IsAutoSelectMode = value;  }
        }

        /// <summary>
        /// Cleared when a selection, open, new row, delete or save starts, and set at the end of
        /// CompleteLoadData, so it tells whether the screen reflects the latest load.
        /// </summary>
        public bool IsCompletedLoadForm
        {
            get { return _IsCompletedLoadForm; }
            set { _IsCompletedLoadForm = value; }
        }

        public ArrayList ControlReadOnlyObjects
        {
            get { return _ControlReadOnlyObjects; }
        }

        public ArrayList LastTabstopDisabledControls
        {
            get { return _LastTabstopDisabledControls; }
        }

        public Hashtable PermitControls
        {
            get { return _PermitControls; }
        }

        public Hashtable PermitCheckCache
        {
            get { return _PermitCheckCache; }
        }

        /// <summary>
        /// Wraps the watcher, list and container in a FileSystemWatcherManager under listName,
        /// replacing any earlier entry with that name. The watcher's events are wired only if this
        /// runs before the first SetFormEvent.
        /// </summary>
        public void AddFileSystemWatchers(string listName, FileSystemWatcher watcher, object listObject, object container)
        {
            FileSystemWatcherManager manager = new FileSystemWatcherManager(watcher, listObject, container);
            FileSystemWatchers[listName] = manager;
        }

        public Hashtable FileSystemWatchers
        {
            get { return _FileSystemWatchers; }
        }

        /// <summary>
        /// Disable mode is neither Add nor Edit, so after this CanClose lets the form close without
        /// a confirmation prompt.
        /// </summary>
        public void SetCanCloseForm()
        {
            FormMode = FormModeEnum.Disable;
        }

        [DefaultValue(true)]
        public bool CheckPermission
        {
            get { return _ChackPermission; }
            set { _ChackPermission = value; }
        }

        #region Button
        /// <summary>
        /// Each button list may hold ToolStripButton or BarButtonItem objects; SetFormEvent
        /// attaches click handlers only to those two types, and the ...ButtonEnabled helpers toggle
        /// every entry through ControlEnabled.
        /// </summary>
        ArrayList _FindButtons = new ArrayList();
        ArrayList _AddButtons = new ArrayList();
        ArrayList _UpdateButtons = new ArrayList();
        ArrayList _DeleteButtons = new ArrayList();
        ArrayList _ViewButtons = new ArrayList();
        ArrayList _NewButtons = new ArrayList();
        ArrayList _EditButtons = new ArrayList();
        ArrayList _CancelButtons = new ArrayList();
        ArrayList _ExportButtons = new ArrayList();
        ArrayList _CloseButtons = new ArrayList();

        public ArrayList FindButtons { get { return _FindButtons; } }
        public ArrayList AddButtons { get { return _AddButtons; } }
        public ArrayList UpdateButtons { get { return _UpdateButtons; } }
        public ArrayList DeleteButtons { get { return _DeleteButtons; } }
        public ArrayList ViewButtons { get { return _ViewButtons; } }
        public ArrayList NewButtons { get { return _NewButtons; } }
        public ArrayList EditButtons { get { return _EditButtons; } }
        public ArrayList ExportButtons { get { return _ExportButtons; } }
        public ArrayList CancelButtons { get { return _CancelButtons; } }
        public ArrayList CloseButtons { get { return _CloseButtons; } }        

        /// <summary>
        /// Toolbar handlers come in pairs: the ToolStrip version takes EventArgs and the DevExpress
        /// bar version ItemClickEventArgs. SetFormEvent attaches whichever one matches each
        /// registered button's type.
        /// </summary>
        protected virtual void Find_Click(object sender, EventArgs e)
        {
            Find();
        }

        protected virtual void BarFind_Click(object sender, ItemClickEventArgs e)
        {
            Find();
        }

        protected virtual void Add_Click(object sender, EventArgs e)
        {
            AddMethod(sender);
        }

        /// <summary>
        /// The bar version passes e.Item rather than the bar manager sender, so the sender-taking
        /// overload receives the item that was clicked.
        /// </summary>
        protected virtual void BarAdd_Click(object sender, ItemClickEventArgs e)
        {
            AddMethod(e.Item);
        }

        /// <summary>
        /// Overload that receives the clicked button or item. A derived form can override it to act
        /// on which button was pressed; the base ignores the sender and runs the parameterless
        /// AddMethod.
        /// </summary>
        protected virtual void AddMethod(object sender)
        {
            AddMethod();
        }

        protected virtual void Update_Click(object sender, EventArgs e)
        {
            UpdateMethod(sender);
        }

        protected virtual void BarUpdate_Click(object sender, ItemClickEventArgs e)
        {
            UpdateMethod(e.Item);
        }

        protected virtual void UpdateMethod(object sender)
        {
            UpdateMethod();
        }

        protected virtual void Delete_Click(object sender, EventArgs e)
        {
            DeleteMethod(sender);
        }

        protected virtual void BarDelete_Click(object sender, ItemClickEventArgs e)
        {
            DeleteMethod(e.Item);
        }

        protected virtual void DeleteMethod(object sender)
        {
            DeleteMethod();
        }

        protected virtual void View_Click(object sender, EventArgs e)
        {
            ViewMethod(sender);
        }

        protected virtual void BarView_Click(object sender, ItemClickEventArgs e)
        {
            ViewMethod((object)e.Item);
        }

        protected virtual void ViewMethod(object sender)
        {
            ViewMethod();
        }

        protected virtual void New_Click(object sender, EventArgs e)
        {
            NewMethod(sender);
        }

        protected virtual void BarNew_Click(object sender, ItemClickEventArgs e)
        {
            NewMethod(e.Item);
        }

        protected virtual void NewMethod(object sender)
        {
            NewMethod();
        }

        protected virtual void Edit_Click(object sender, EventArgs e)
        {
            EditMethod(sender);
        }

        protected virtual void BarEdit_Click(object sender, ItemClickEventArgs e)
        {
            EditMethod(e.Item);
        }

        protected virtual void EditMethod(object sender)
        {
            EditMethod();
        }

        protected virtual void Cancel_Click(object sender, EventArgs e)
        {
            CancelMethod(sender);
        }

        protected virtual void BarCancel_Click(object sender, ItemClickEventArgs e)
        {
            CancelMethod(e.Item);
        }

        protected virtual void CancelMethod(object sender)
        {
            CancelMethod();
        }

        protected virtual void Export_Click(object sender, EventArgs e)
        {
            ExportMethod(sender);
        }

        protected virtual void BarExport_Click(object sender, ItemClickEventArgs e)
        {
            ExportMethod((object)e.Item);
        }

        protected virtual void ExportMethod(object sender)
        {
            ExportMethod();  
        }

        protected virtual void Close_Click(object sender, EventArgs e)
        {
            CloseMethod(sender);
        }

        protected virtual void BarClose_Click(object sender, ItemClickEventArgs e)
        {
            CloseMethod(sender);
        }

        protected virtual void CloseMethod(object sender)
        {
            CloseMethod();
        }


        #endregion

        #region Move

        /// <summary>
        /// Chooses which BindingSource move MoveSelectedBindingSource performs.
        /// </summary>
        protected enum MovePositionEnum { First, Previous, Next, Last }

        /// <summary>
        /// Grid views (or grid controls) whose selection drives detail loading. When this list is
        /// empty, SetFormEvent subscribes SelectedBindingSource.PositionChanged instead.
        /// </summary>
        public ArrayList ListGrids { get { return _ListGrids;  } }
        public ArrayList StatusLabels { get { return _StatusLables; } }
        public ArrayList MoveFirstButtons { get { return _MoveFirstButtons; } }
        public ArrayList MovePreviousButtons { get { return _MovePreviousButtons; } }
        public ArrayList MoveNextButtons { get { return _MoveNextButtons; } }
        public ArrayList MoveLastButtons { get { return _MoveLastButtons; } }
        /// <summary>
        /// Controls showing the 1-based current row, as ToolStripTextBox or BarEditItem; typing a
        /// number into one moves to that row.
        /// </summary>
        public ArrayList SelectedPositionControls { get { return _SelectedPositionControls; } }
        /// <summary>
        /// Controls showing the row count, as ToolStripTextBox, ToolStripLabel or BarStaticItem.
        /// </summary>
        public ArrayList SelectedCountControls { get { return _SelectedCountControls; } }

        /// <summary>
        /// Each navigation handler maps its button to a MovePositionEnum value and leaves the work
        /// to MoveSelectedBindingSource.
        /// </summary>
        protected virtual void MoveFirst_Click(object sender, EventArgs e)
        {
            MoveSelectedBindingSource(MovePositionEnum.First);
        }

        protected virtual void BarMoveFirst_Click(object sender, ItemClickEventArgs e)
        {
            MoveSelectedBindingSource(MovePositionEnum.First);
        }

        protected virtual void MovePrevious_Click(object sender, EventArgs e)
        {
            MoveSelectedBindingSource(MovePositionEnum.Previous);
        }

        protected virtual void BarMovePrevious_Click(object sender, ItemClickEventArgs e)
        {
            MoveSelectedBindingSource(MovePositionEnum.Previous);
        }

        protected virtual void MoveNext_Click(object sender, EventArgs e)
        {
            MoveSelectedBindingSource(MovePositionEnum.Next);
        }

        protected virtual void BarMoveNext_Click(object sender, ItemClickEventArgs e)
        {
            MoveSelectedBindingSource(MovePositionEnum.Next);
        }

        protected virtual void MoveLast_Click(object sender, EventArgs e)
        {
            MoveSelectedBindingSource(MovePositionEnum.Last);
        }

        protected virtual void BarMoveLast_Click(object sender, ItemClickEventArgs e)
        {
            MoveSelectedBindingSource(MovePositionEnum.Last);
        }

        /// <summary>
        /// Reads a 1-based row number typed into a ToolStripTextBox and moves there. Text that
        /// fails to parse or lies outside 1..Count is ignored, and the box is reset to the current
        /// position. Example: with 5 rows, typing 3 moves to index 2, while typing 9 or 'x'
        /// rewrites the box with Position + 1.
        /// </summary>
        protected virtual void SelectedPosition_LostFocus(object sender, EventArgs e)
        {
            try
            {
                if (SelectedBindingSource != null)
                {
                    if (sender is ToolStripTextBox)
                    {
                        // isMove stays false on empty text, on a parse failure or on an
                        // out-of-range number; each of these ends with the box rewritten below.
                        bool isMove = false;
                        string posString = ((ToolStripTextBox)sender).Text;
                        if (!string.IsNullOrEmpty(posString))
                        {
                            try
                            {
                                // int.Parse throws on text that is not a number. The empty catch
                                // turns that into a reset of the box rather than an error message.
                                int pos = int.Parse(posString);
                                if ((pos > 0) && (pos <= SelectedBindingSource.Count))
                                {
                                    // The box is 1-based while BindingSource.Position is 0-based,
                                    // hence pos - 1.
                                    MovePosition(pos - 1);
                                    isMove = true;
                                }
                            }
                            catch
                            {
                            }
                        }

                        if (!isMove)
                        {
                            ((ToolStripTextBox)sender).Text = Convert.ToString(SelectedBindingSource.Position + 1);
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
        /// Bar-editor variant of the position box. A number equal to the current row sets
        /// isStaying, so the form neither moves nor rewrites EditValue. A valid different number
        /// moves there, and anything else resets the editor to the current 1-based position.
        /// </summary>
        protected virtual void BarSelectedPosition_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (SelectedBindingSource != null)
                {
                    if (sender is BarEditItem)
                    {
                        BarEditItem item = (BarEditItem)sender;

                        bool isStaying = false;
                        bool isMove = false;
                        // EditValue is cast to string, so the editor must hold text; any other
                        // value type throws and is shown by ErrorMessageBox.
                        string posString = (string)item.EditValue;

                        if (!string.IsNullOrEmpty(posString))
                        {
                            try
                            {
                                int pos = int.Parse(posString);
                                if ((pos > 0) && (pos <= SelectedBindingSource.Count))
                                {
                                    // The target differs from the current index only when a real
                                    // move is needed. Example: at Position 2, typing '3' stays and
                                    // typing '4' moves to index 3.
                                    if ((pos - 1) != SelectedBindingSource.Position)
                                    {
                                        MovePosition(pos - 1);
                                        isMove = true;
                                    }
                                    else
                                    {
                                        isStaying = true;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }

                        if ((!isMove) && (!isStaying))
                        {
                            // Position is -1 on an empty source; the editor is then left as typed
                            // instead of showing 0.
                            if (SelectedBindingSource.Position >= 0)
                            {
                                item.EditValue = Convert.ToString(SelectedBindingSource.Position + 1);
                            }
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
        /// Takes a 0-based index. Setting Position moves the detail source; View mode is then
        /// forced, and CompleteLoadData and BindViewSetData refresh buttons and fields for the new
        /// row.
        /// </summary>
        protected virtual void MovePosition(int position)
        {
            SelectedBindingSource.Position = position;
            FormMode = FormModeEnum.View;

            CompleteLoadData();
            BindViewSetData();
        }

        /// <summary>
        /// Forces View mode, moves the detail source, then refreshes buttons and fields.
        /// CompleteLoadData enables these buttons only in View mode and disables the ones that
        /// point past either end.
        /// </summary>
        protected virtual void MoveSelectedBindingSource(MovePositionEnum movePosition)
        {
            try
            {
                if (SelectedBindingSource != null)
                {
                    FormMode = FormModeEnum.View;

                    switch (movePosition)
                    {
                        case MovePositionEnum.First:
                            SelectedBindingSource.MoveFirst();
                            break;
                        case MovePositionEnum.Previous:
                            SelectedBindingSource.MovePrevious();
                            break;
                        case MovePositionEnum.Next:
                            SelectedBindingSource.MoveNext();
                            break;
                        case MovePositionEnum.Last:
                            SelectedBindingSource.MoveLast();
                            break;
                    }

                    CompleteLoadData();
                    BindViewSetData();
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }
        #endregion

        /// <summary>
        /// Sends a proxy call with its own callback, tagging the request with this form under
        /// 'Sender'. The wait cursor brackets only the dispatch, and a failure to dispatch is shown
        /// by ErrorMessageBox instead of being thrown.
        /// </summary>
        protected virtual void ExecAnsync(IBusinessProxy proxy, object callBack, string methodName, object[] parameters)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Hashtable codes = new Hashtable();
                codes.Add("Sender", this);

                proxy.ExecAsync(codes, callBack, methodName, parameters);
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Error handler for proxy work. The handling runs on the form's thread through Invoke: it
        /// shows the error, closes any waiting dialogs, and reapplies the current mode's control
        /// state with CompleteLoadData. When IsAvailable is false, none of it runs.
        /// </summary>
        protected virtual void Proxy_OnError(object sender, Exception ex)
        {
            MethodInvoker method = new MethodInvoker(() =>
            {
                ErrorMessageBox(ex);
                foreach (Object obj in LoadingWaitingForms)
                {
                    if (obj is System.Windows.Forms.Form)
                    {
                        Form waitingForm = (Form)obj;
                        waitingForm.Close();
                    }
                }
                // The list is cleared after closing so a later Find starts with no stale dialogs.
                LoadingWaitingForms.Clear();

                // Re-enables controls for the current mode after a failed request.
                CompleteLoadData();
            });

            try
            {
                if (IsAvailable())
                {
                    Invoke(method);
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }

        }

        /// <summary>
        /// Asks the user, on the form's thread, whether to continue with an update that conflicts
        /// with one already made. A captured local carries the answer out because C# does not let a
        /// lambda assign an out parameter. If IsAvailable is false, no question is asked and
        /// isOverride stays false.
        /// </summary>
        protected void Proxy_OnConfirmOverride(object sender, out bool isOverride)
        {
            isOverride = false;
            bool isOverrideResult = false;
            MethodInvoker method = new MethodInvoker(() =>
                {
                    if (QuestionMessageBox(SELRIVANMessage.CONFIRM_CONTINUED_ALREADYUPDATED) == DialogResult.Yes)
                    {
                        isOverrideResult = true;
                    }
                });
            if (IsAvailable())
            {
                Invoke(method);
            }

            isOverride = isOverrideResult;
        }

        /// <summary>
        /// Hook called by NewMethod with the form's Codes after common add fields are set, so a
        /// derived form can prefill the new row; empty in this class.
        /// </summary>
        protected virtual void SetDefaultNewRow(Hashtable codes, DataRow row)
        {
        }

        #region 컨트롤 활성화

        /// <summary>
        /// Assigning the mode changes nothing on screen by itself; each caller follows it with
        /// CompleteLoadData, which applies that mode's enable and read-only rules.
        /// </summary>
        protected virtual FormModeEnum FormMode
        {
            get
            {
                return _FormMode;
            }
            set
            {
                _FormMode = value;
            }
        }

        /// <summary>
        /// Central refresh after each mode change or load. It applies the per-mode button and
        /// read-only rules, writes the 1-based position and the count, focuses a control, retitles
        /// the form from the current row and marks the load complete. Example: at Position 2 of 7
        /// rows the position controls show '3' and the count controls get ITEM_SELECTEDCOUNTFORMAT
        /// filled with 7.
        /// </summary>
        public virtual void CompleteLoadData()
        {
            switch (FormMode)
            {
                case FormModeEnum.Disable:
                    CompleteLoadDataForDisableMode();
                    break;
                case FormModeEnum.View:
                    CompleteLoadDataForViewMode();
                    break;
                case FormModeEnum.Add:
                    CompleteLoadDataForAddMode();
                    break;
                case FormModeEnum.Edit:
                    CompleteLoadDataForEditMode();
                    break;
                default:
                    break;
            }

            if (SelectedBindingSource != null)
            {
                // Position is -1 on an empty source, so the position text becomes '0' there.
                SetTextSelectedPositionControls(Convert.ToString(SelectedBindingSource.Position + 1));
                SetTextSelectedCountControls(String.Format(SELRIVANMessage.ITEM_SELECTEDCOUNTFORMAT, SelectedBindingSource.Count));
            }

            // Runs on every refresh, so each mode change or navigation moves the focus again.
            SetFirstTabControlFocus();

            if (SelectedBindingSource != null)
            {
                // Current is null on an empty source; the title is rewritten only when a row is
                // current.
                DataRowView view = (DataRowView)SelectedBindingSource.Current;
                if (view != null)
                {
                    DataRow row = view.Row;
                    string titleFormat = GetTitleFormat();
                    SetTitle(row, titleFormat);
                }
            }

            IsCompletedLoadForm = true;
        }

        /// <summary>
        /// Add mode shows the Add buttons in place of Update and enables only Add (with write
        /// permission) and possibly Cancel. It locks search and navigation, and opens the
        /// registered controls for input.
        /// </summary>
        protected virtual void CompleteLoadDataForAddMode()
        {
            try
            {
                // Permission codes are built once per refresh and shared by the checks below.
                Hashtable codes = GetPermissionCodes();

                // Add and Update buttons swap visibility by mode: Add shows only in Add mode,
                // Update in Edit and View. Disable mode leaves both as they were.
                ControlListVisible(AddButtons, true);
                ControlListVisible(UpdateButtons, false);

                if (HasWritePermission(codes))
                {
                    AddButtonEnabled(true);
                }
                else
                {
                    AddButtonEnabled(false);
                }
                UpdateButtonEnabled(false);
                DeleteButtonEnabled(false);

                NewButtonEnabled(false);
                EditButtonEnabled(false);

                // Cancel is enabled only when list and detail are two distinct DataSets; with one
                // shared DataSet, or with either one missing, it stays disabled.
                if ((ListDataSet != null) && (SelectedDataSet != null) && (ListDataSet != SelectedDataSet))
                {
                    CancelButtonEnabled(true);
                }
                else
                {
                    CancelButtonEnabled(false);
                }

                // Search, navigation and the position box stay locked while a new record is being
                // entered.
                FindButtonEnabled(false);

                MoveFirstEnabled(false);
                MovePreviousButtonEnabled(false);
                MoveNextButtonEnabled(false);
                MoveLastButtonEnabled(false);
                SelectedPositionControlsEnabled(false);

                // SetReadOnly first restores tab stops removed by the previous mode, then makes
                // the registered controls editable.
                SetReadOnly(false);
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Edit mode shows Update instead of Add. Update and Delete follow write permission, and
        /// Cancel is always available. Search and navigation stay locked until the mode changes.
        /// </summary>
        protected virtual void CompleteLoadDataForEditMode()
        {
            try
            {
                Hashtable codes = GetPermissionCodes();

                ControlListVisible(AddButtons, false);
                ControlListVisible(UpdateButtons, true);

                AddButtonEnabled(false);
                if (HasWritePermission(codes))
                {
                    UpdateButtonEnabled(true);
                    DeleteButtonEnabled(true);
                }
                else
                {
                    UpdateButtonEnabled(false);
                    DeleteButtonEnabled(false);
                }

                NewButtonEnabled(false);
                EditButtonEnabled(false);

                // Cancel is offered in Edit mode regardless of how the DataSets are arranged,
                // unlike Add mode.
                CancelButtonEnabled(true);

                FindButtonEnabled(false);

                MoveFirstEnabled(false);
                MovePreviousButtonEnabled(false);
                MoveNextButtonEnabled(false);
                MoveLastButtonEnabled(false);
                SelectedPositionControlsEnabled(false);

                SetReadOnly(false);
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        /// <summary>
        /// View mode hides Add, disables the save buttons, enables Find, enables navigation by
        /// position, and makes the registered controls read-only.
        /// </summary>
        protected virtual void CompleteLoadDataForViewMode()
        {
            try
            {
                Hashtable codes = GetPermissionCodes();

                // Update stays visible but disabled in View mode; Edit is the way into it.
                ControlListVisible(AddButtons, false);
                ControlListVisible(UpdateButtons, true);

                AddButtonEnabled(false);
                UpdateButtonEnabled(false);
                DeleteButtonEnabled(false);

                // New follows write permission only when both binding sources exist; when either
                // one is missing, New is enabled regardless of permission.
                if (ListBindingSource != null && SelectedBindingSource != null)
                {
                    if (HasWritePermission(codes))
                    {
                        NewButtonEnabled(true);
                    }
                    else
                    {
                        NewButtonEnabled(false);
                    }
                }
                else
                {
                    NewButtonEnabled(true);
                }

                // Edit follows write permission only; whether a current row exists is not checked
                // here.
                if (HasWritePermission(codes))
                {
                    EditButtonEnabled(true);
                }
                else
                {
                    EditButtonEnabled(false);
                }

                CancelButtonEnabled(false);

                FindButtonEnabled(true);

                if (SelectedBindingSource != null)
                {
                    // Position >= 1 means a row exists before the current one. Example: at
                    // Position 0 of 4 rows, First and Previous are disabled and Next and Last
                    // enabled; at Position 3 it is the other way round.
                    if (SelectedBindingSource.Position >= 1)
                    {
                        MoveFirstEnabled(true);
                        MovePreviousButtonEnabled(true);
                    }
                    else
                    {
                        MoveFirstEnabled(false);
                        MovePreviousButtonEnabled(false);
                    }

                    // On an empty source Position is -1 and Count - 1 is -1, so Next and Last are
                    // disabled as well.
                    if (SelectedBindingSource.Position != (SelectedBindingSource.Count - 1))
                    {
                        MoveNextButtonEnabled(true);
                        MoveLastButtonEnabled(true);
                    }
                    else
                    {
                        MoveNextButtonEnabled(false);
                        MoveLastButtonEnabled(false);
                    }
                }
                else
                {
                    MoveFirstEnabled(false);
                    MovePreviousButtonEnabled(false);
                    MoveNextButtonEnabled(false);
                    MoveLastButtonEnabled(false);
                }

                // The position box is enabled even when SelectedBindingSource is null; its
                // handlers do nothing in that case.
                SelectedPositionControlsEnabled(true);

                // SetReadOnly restores earlier tab stops, then locks the registered editors,
                // removing their tab stops again.
                SetReadOnly(true);
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        /// <summary>
        /// Disable mode, entered through SetCanCloseForm, leaves only New enabled and makes the
        /// registered controls read-only. Unlike the other modes it checks no permission and does
        /// not touch Add/Update visibility.
        /// </summary>
        protected virtual void CompleteLoadDataForDisableMode()
        {
            try
            {
                AddButtonEnabled(false);
                UpdateButtonEnabled(false);
                DeleteButtonEnabled(false);

                NewButtonEnabled(true);
                EditButtonEnabled(false);

                CancelButtonEnabled(false);

                FindButtonEnabled(false);

                MoveFirstEnabled(false);
                MovePreviousButtonEnabled(false);
                MoveNextButtonEnabled(false);
                MoveLastButtonEnabled(false);
                SelectedPositionControlsEnabled(false);

                SetReadOnly(true);
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        /// <summary>
        /// Hook called after CompleteLoadData by navigation, selection and each mode change, for
        /// values not handled by data binding; empty in this class.
        /// </summary>
        protected virtual void BindViewSetData()
        {
        }

        /// <summary>
        /// Passes each permit-registered object's current Enabled state back through
        /// ControlEnabled, so a control lacking permission is turned off. It never enables a
        /// control that is currently disabled.
        /// </summary>
        protected virtual void CheckPermitControls()
        {
            foreach (DictionaryEntry de in PermitControls)
            {
                // Entries that are not a Control, ToolStripItem or BarButtonItem keep false here
                // and are therefore disabled.
                bool enabled = false;

                object controlObject = de.Key;

                if (controlObject is Control)
                {
                    Control control = (Control)controlObject;
                    enabled = control.Enabled;
                }
                else if (controlObject is ToolStripItem)
                {
                    ToolStripItem controlItem = (ToolStripItem)de.Key;
                    enabled = controlItem.Enabled;
                }
                else if (controlObject is BarButtonItem)
                {
                    BarButtonItem item = (BarButtonItem)controlObject;
                    enabled = item.Enabled;
                }

                ControlEnabled(controlObject, enabled);
            }
        }

        /// <summary>
        /// The admin, manager, write and read checks are shortcuts for HasPermission with those
        /// names; each returns true at once when CheckPermission is off.
        /// </summary>
        public virtual bool HasAdminPermission(Hashtable codes)
        {
            bool result = false;
            if (!CheckPermission)
            {
                result = true;
            }
            else
            {
                result = HasPermission("admin", codes);
            }
            return result;
        }

        public virtual bool HasManagerPermission(Hashtable codes)
        {
            bool result = false;
            if (!CheckPermission)
            {
                result = true;
            }
            else
            {
                result = HasPermission("manager", codes);
            }
            return result;
        }

        public virtual bool HasWritePermission(Hashtable codes)
        {
            bool result = false;
            if (!CheckPermission)
            {
                result = true;
            }
            else
            {
                result = HasPermission("write", codes);
            }
            return result;
        }

        public virtual bool HasReadPermission(Hashtable codes)
        {
            bool result = false;
            if (!CheckPermission)
            {
                result = true;
            }
            else
            {
                result = HasPermission("read", codes);
            }
            return result;
        }

        /// <summary>
        /// Creates SELRIVANSettings through CalviMex.CreateInstance and asks it about
        /// ClassShortName, the permission name and the codes. If no instance is returned the result
        /// stays false, so every checked action is denied while permission checking is on.
        /// </summary>
        public virtual bool HasPermission(string permissionName, Hashtable codes)
        {
            bool result = false;
            if (!CheckPermission)
            {
                result = true;
            }
            else
            {
                // A new settings object is requested on every check; nothing in this method keeps
                // the answer.
                SELRIVANSettings settings = (SELRIVANSettings)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("SELRIVANSettings");
                string formName = ClassShortName;
                if (settings != null)
                {
                    result = settings.HasPermission(formName, permissionName, codes);
                }
            }
            return result;
        }

        /// <summary>
        /// Extra codes sent with each permission lookup. A fresh empty table is built on every call
        /// in this class.
        /// </summary>
        public virtual Hashtable GetPermissionCodes()
        {
            Hashtable codes = new Hashtable();
            return codes;
        }

        /// <summary>
        /// Each of these wrappers routes one registered list through ControlListEnabled, so the
        /// status and permit checks in ControlEnabled apply to every item.
        /// </summary>
        protected virtual void FindButtonEnabled(bool enabled)
        {
            ControlListEnabled(FindButtons, enabled);
        }

        protected virtual void AddButtonEnabled(bool enabled)
        {
            ControlListEnabled(AddButtons, enabled);
        }

        protected virtual void UpdateButtonEnabled(bool enabled)
        {
            ControlListEnabled(UpdateButtons, enabled);
        }

        protected virtual void DeleteButtonEnabled(bool enabled)
        {
            ControlListEnabled(DeleteButtons, enabled);
        }

        protected virtual void NewButtonEnabled(bool enabled)
        {
            ControlListEnabled(NewButtons, enabled);
        }

        protected virtual void EditButtonEnabled(bool enabled)
        {
            ControlListEnabled(EditButtons, enabled);
        }

        protected virtual void CancelButtonEnabled(bool enabled)
        {
            ControlListEnabled(CancelButtons, enabled);
        }

        protected virtual void ViewButtonEnabled(bool enabled)
        {
            ControlListEnabled(ViewButtons, enabled);
        }

        protected virtual void ExportButtonEnabled(bool enabled)
        {
            ControlListEnabled(ExportButtons, enabled);
        }
        
        protected virtual void MoveFirstEnabled(bool enabled)
        {
            ControlListEnabled(MoveFirstButtons, enabled);
        }

        protected virtual void MovePreviousButtonEnabled(bool enabled)
        {
            ControlListEnabled(MovePreviousButtons, enabled);
        }

        protected virtual void MoveNextButtonEnabled(bool enabled)
        {
            ControlListEnabled(MoveNextButtons, enabled);
        }

        protected virtual void MoveLastButtonEnabled(bool enabled)
        {
            ControlListEnabled(MoveLastButtons, enabled);
        }

        protected virtual void SelectedPositionControlsEnabled(bool enabled)
        {
            ControlListEnabled(SelectedPositionControls, enabled);
        }

        /// <summary>
        /// Writes the text to each position control by type; entries that are neither
        /// ToolStripTextBox nor BarEditItem are skipped.
        /// </summary>
        protected virtual void SetTextSelectedPositionControls(string content)
        {
            foreach (object obj in SelectedPositionControls)
            {
                if (obj is ToolStripTextBox)
                {
                    ToolStripTextBox textBox = (ToolStripTextBox)obj;
                    textBox.Text = content;
                }
                else if (obj is BarEditItem)
                {
                    BarEditItem textEdit = (BarEditItem)obj;
                    // Setting EditValue can raise BarSelectedPosition_EditValueChanged; it sees
                    // the current row number and neither moves nor rewrites.
                    textEdit.EditValue = content;
                }
            }
        }

        /// <summary>
        /// Writes the formatted count into each count control; ToolStripTextBox and ToolStripLabel
        /// take Text, BarStaticItem takes Caption, and other types are skipped.
        /// </summary>
        protected virtual void SetTextSelectedCountControls(string content)
        {
            foreach (object obj in SelectedCountControls)
            {
                if (obj is ToolStripTextBox)
                {
                    ToolStripTextBox textBox = (ToolStripTextBox)obj;
                    textBox.Text = content;
                }
                else if (obj is ToolStripLabel)
                {
                    ToolStripLabel label = (ToolStripLabel)obj;
                    label.Text = content;
                }
                else if (obj is BarStaticItem)
                {
                    BarStaticItem label = (BarStaticItem)obj;
                    label.Caption = content;
                }
            }
        }

        /// <summary>
        /// A null list is tolerated here and changes nothing; each item goes through
        /// ControlEnabled, so its own status and permit checks apply.
        /// </summary>
        protected void ControlListEnabled(ArrayList list, bool enabled)
        {
            if (list != null)
            {
                foreach (object controlObject in list)
                {
                    ControlEnabled(controlObject, enabled);
                }
            }
        }

        /// <summary>
        /// Shows or hides every object in the list; the list itself must not be null because it is
        /// enumerated directly.
        /// </summary>
        protected void ControlListVisible(ArrayList list, bool visible)
        {
            foreach (Object obj in list)
            {
                ControlObjectVisible(obj, visible);
            }
        }

        /// <summary>
        /// CanEnableByStatus for the current detail row can force an item hidden when visible is
        /// requested, but never forces one visible. BarButtonItem is tested before the broader
        /// BarItem; both branches set the same Visibility values.
        /// </summary>
        protected void ControlObjectVisible(object controlObject, bool visible)
        {
            // The current detail row, or null without one, is what CanEnableByStatus judges.
            DataRowView selectedRowView = (this.SelectedBindingSource != null) ? (DataRowView)this.SelectedBindingSource.Current : null;
            DataRow selectedItemRow = (selectedRowView != null) ? selectedRowView.Row : null;

            bool isStatueEnabled = CanEnableByStatus(controlObject, selectedItemRow);
            if (!isStatueEnabled)
            {
                visible = false;
            }

            if (controlObject is Control)
            {
                Control controlItem = (Control)controlObject;
                controlItem.Visible = visible;
            }
            else if (controlObject is ToolStripItem)
            {
                ToolStripItem controlItem = (ToolStripItem)controlObject;
                controlItem.Visible = visible;
            }
            else if (controlObject is BarButtonItem)
            {
                BarButtonItem item = (BarButtonItem)controlObject;
                // Bar items are hidden with Never rather than removed, so a later Always brings
                // them back.
                item.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
            else if (controlObject is LayoutControlItem)
            {
                LayoutControlItem layoutItem = (LayoutControlItem)controlObject;
                layoutItem.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
            }
            else if (controlObject is BarItem)
            {
                BarItem item = (BarItem)controlObject;
                item.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Gives TabStop back to every control locked by the previous pass and clears that list, so
        /// each mode switch starts clean. It then applies readOnly either to every top-level
        /// control of the form (ControlAllReadOnlyObjects) or only to ControlReadOnlyObjects;
        /// SetReadOnlyToObject recurses into children.
        /// </summary>
        protected virtual void SetReadOnly(bool readOnly)
        {
            Control control;

            foreach (object obj in LastTabstopDisabledControls)
            {
                control = (Control)obj;
                ChangeTabStop(control, true);
            }
            LastTabstopDisabledControls.Clear();

            if (ControlAllReadOnlyObjects)
            {
                foreach (object obj in this.Controls)
                {
                    control = (Control)obj;
                    // this.Controls holds only the form's direct children; the recursion happens
                    // inside SetReadOnlyToObject.
                    SetReadOnlyToObject(control, readOnly);
                }
            }
            else
            {

                foreach (object obj in ControlReadOnlyObjects)
                {
                    control = (Control)obj;
                    SetReadOnlyToObject(control, readOnly);
                }
            }
        }

        /// <summary>
        /// Keeps a control read-only when the row's column is DBNull, even while editing; the row
        /// is only read when readOnly is false. Example: entering Edit with that column at DBNull
        /// still locks the control. A column missing from the table leaves the requested state.
        /// </summary>
        protected void SetReadOnlyToObjectWithCheckObjectValue(Control controlObject, DataRow row, string columnName, bool readOnly)
        {
            if (!readOnly)
            {
                if (row.Table.Columns.Contains(columnName))
                {
                    // A DataRow returns DBNull.Value for an empty column, so the DBNull test is
                    // the one that applies to stored values.
                    if ((row[columnName] == null) || (row[columnName] == System.DBNull.Value))
                    {
                        readOnly = true;
                    }
                }
            }
            SetReadOnlyToObject(controlObject, readOnly);
        }

        /// <summary>
        /// Same rule as the row overload, but nullness comes from another editor's IsNull(). A
        /// target of any other type leaves readOnly as requested.
        /// </summary>
        protected void SetReadOnlyToObjectWithCheckObjectValue(Control controlObject, object checkTargetObject, bool readOnly)
        {
            if (!readOnly)
            {
                if (checkTargetObject is SELRIVANTextEdit)
                {
                    SELRIVANTextEdit textEdit = (SELRIVANTextEdit)checkTargetObject;
                    if (textEdit.IsNull())
                    {
                        readOnly = true;
                    }
                }
                else if (checkTargetObject is SELRIVANMemoEdit)
                {
                    SELRIVANMemoEdit textEdit = (SELRIVANMemoEdit)checkTargetObject;
                    if (textEdit.IsNull())
                    {
                        readOnly = true;
                    }
                }
                else if (checkTargetObject is SELRIVANCalcEdit)
                {
                    SELRIVANCalcEdit textEdit = (SELRIVANCalcEdit)checkTargetObject;
                    if (textEdit.IsNull())
                    {
                        readOnly = true;
                    }
                }
                else if (checkTargetObject is SELRIVANCheckEdit)
                {
                    SELRIVANCheckEdit textEdit = (SELRIVANCheckEdit)checkTargetObject;
                    if (textEdit.IsNull())
                    {
                        readOnly = true;
                    }
                }
                else if (checkTargetObject is SELRIVANRadioGroup)
                {
                    SELRIVANRadioGroup textEdit = (SELRIVANRadioGroup)checkTargetObject;
                    if (textEdit.IsNull())
                    {
                        readOnly = true;
                    }
                }
                else if (checkTargetObject is SELRIVANDateEdit)
                {
                    SELRIVANDateEdit textEdit = (SELRIVANDateEdit)checkTargetObject;
                    if (textEdit.IsNull())
                    {
                        readOnly = true;
                    }
                }
                else if (checkTargetObject is SELRIVANLookUpEdit)
                {
                    SELRIVANLookUpEdit textEdit = (SELRIVANLookUpEdit)checkTargetObject;
                    if (textEdit.IsNull())
                    {
                        readOnly = true;
                    }
                }
            }
            SetReadOnlyToObject(controlObject, readOnly);
        }

        protected void SetReadOnlyToObject(Control controlObject, bool readOnly)
        {
            SetReadOnlyToObject(LastTabstopDisabledControls, controlObject, readOnly);
        }

        /// <summary>
        /// Applies read-only to one control and then to all its children. DevExpress-style editors
        /// get Properties.ReadOnly, and grids use their own SetReadOnly. The SELRIVAN combo, check,
        /// radio, list and tree controls and DateTimePicker are enabled or disabled instead.
        /// Buttons go through ControlEnabled with the inverse flag. Each change is guarded by a
        /// comparison, so a property already in the right state is not written again.
        /// </summary>
        protected void SetReadOnlyToObject(ArrayList tabstopDisableContraols, Control controlObject, bool readOnly)
        {
            bool changedReadOnly = false;

            // The current detail row, or null, is handed to CanEnableByStatus.
            DataRowView selectedRowView = (SelectedBindingSource != null) ? (DataRowView)SelectedBindingSource.Current : null;
            DataRow selectedItemRow = (selectedRowView != null) ? selectedRowView.Row : null;

            // A false status forces read-only regardless of the requested state.
            bool isStatueReadOnly = CanEnableByStatus(controlObject, selectedItemRow);
            if (!isStatueReadOnly)
            {
                readOnly = true;
            }

            if (controlObject is SELRIVANComboBox)
            {
                SELRIVANComboBox comboEdit = (SELRIVANComboBox)controlObject;
                // Enabled equals readOnly exactly when the control is in the wrong state. Example:
                // readOnly true and Enabled true leads to Enabled false.
                if (comboEdit.Enabled == readOnly)
                {
                    comboEdit.Enabled = !readOnly;
                }
                changedReadOnly = true;
            }
            else if (controlObject is SELRIVANCheckBox)
            {
                SELRIVANCheckBox checkBoxEdit = (SELRIVANCheckBox)controlObject;
                if (checkBoxEdit.Enabled == readOnly)
                {
                    checkBoxEdit.Enabled = !readOnly;
                }
                changedReadOnly = true;
            }
            else if (controlObject is SELRIVANRadioButton)
            {
                SELRIVANRadioButton radioButtonEdit = (SELRIVANRadioButton)controlObject;
                if (radioButtonEdit.Enabled == readOnly)
                {
                    radioButtonEdit.Enabled = !readOnly;
                }
                changedReadOnly = true;
            }
            else if (controlObject is DateTimePicker)
            {
                DateTimePicker timeEdit = (DateTimePicker)controlObject;
                if (timeEdit.Enabled == readOnly)
                {
                    timeEdit.Enabled = !readOnly;
                }
                changedReadOnly = true;
            }
            else if (controlObject is SELRIVANButton)
            {
                // Buttons are enabled or disabled, not made read-only, and leave changedReadOnly
                // false, so their TabStop is not touched.
                ControlEnabled(controlObject, !readOnly);
            }
            else if (controlObject is Button)
            {
                ControlEnabled(controlObject, !readOnly);
            }

            else if (controlObject is SELRIVANTextEdit)
            {
                SELRIVANTextEdit textEdit = (SELRIVANTextEdit)controlObject;
                // These editors stay enabled but refuse input through Properties.ReadOnly.
                if (textEdit.Properties.ReadOnly != readOnly)
                {
                   textEdit.Properties.ReadOnly = readOnly;
                }
                changedReadOnly = true;
            }
            else if (controlObject is SELRIVANMemoEdit)
            {
                SELRIVANMemoEdit memoEdit = (SELRIVANMemoEdit)controlObject;
                if (memoEdit.Properties.ReadOnly != readOnly)
                {
                    memoEdit.Properties.ReadOnly = readOnly;
                }
                changedReadOnly = true;
            }
            else if (controlObject is SELRIVANLookUpEdit)
            {
                SELRIVANLookUpEdit lookupEdit = (SELRIVANLookUpEdit)controlObject;
                if (lookupEdit.Properties.ReadOnly != readOnly)
                {
                    lookupEdit.Properties.ReadOnly = readOnly;
                }
                changedReadOnly = true;
            }
            else if (controlObject is SELRIVANCalcEdit)
            {
                SELRIVANCalcEdit calcEdit = (SELRIVANCalcEdit)controlObject;
                if (calcEdit.Properties.ReadOnly != readOnly)
                {
                    calcEdit.Properties.ReadOnly = readOnly;
                }
                changedReadOnly = true;
            }
            else if (controlObject is SELRIVANCheckEdit)
            {
                SELRIVANCheckEdit checkEdit = (SELRIVANCheckEdit)controlObject;
                if (checkEdit.Properties.ReadOnly != readOnly)
                {
                    checkEdit.Properties.ReadOnly = readOnly;
                }
                changedReadOnly = true;
            }
            else if (controlObject is SELRIVANDateEdit)
            {
                SELRIVANDateEdit dateTimeEdit = (SELRIVANDateEdit)controlObject;
                if (dateTimeEdit.Properties.ReadOnly != readOnly)
                {
                    dateTimeEdit.Properties.ReadOnly = readOnly;
                }
                changedReadOnly = true;
            }
            else if (controlObject is SELRIVANComboBoxEdit)
            {
                SELRIVANComboBoxEdit comboboxEdit = (SELRIVANComboBoxEdit)controlObject;
                if (comboboxEdit.Properties.ReadOnly != readOnly)
                {
                    comboboxEdit.Properties.ReadOnly = readOnly;
                }
                changedReadOnly = true;
            }
            else if (controlObject is SELRIVANRadioGroup)
            {
                SELRIVANRadioGroup radiogroupEdit = (SELRIVANRadioGroup)controlObject;
                if (radiogroupEdit.Properties.ReadOnly != readOnly)
                {
                    radiogroupEdit.Properties.ReadOnly = readOnly;
                }
                changedReadOnly = true;
            }
            else if (controlObject is SELRIVANSelectedListBoxControl)
            {
                SELRIVANSelectedListBoxControl selectedListBoxEdit = (SELRIVANSelectedListBoxControl)controlObject;
                if (selectedListBoxEdit.Enabled == readOnly)
                {
                    selectedListBoxEdit.Enabled = !readOnly;
                }
                changedReadOnly = true;
            }
            else if (controlObject is SELRIVANTreeList)
            {
                SELRIVANTreeList treeList = (SELRIVANTreeList)controlObject;
                if (treeList.Enabled == readOnly)
                {
                    treeList.Enabled = !readOnly;
                }
                changedReadOnly = true;
            }
            else if (controlObject is SELRIVANGridControl)
            {
                // Grids compare their own read-only state and switch only when it differs.
                SELRIVANGridControl grid = (SELRIVANGridControl)controlObject;
                if (grid.IsReadOnly() != readOnly)
                {
                    grid.SetReadOnly(readOnly);
                }
                changedReadOnly = true;
            }
            else if (controlObject is SELRIVANSimpleListGridControl)
            {
                SELRIVANSimpleListGridControl grid = (SELRIVANSimpleListGridControl)controlObject;
                if (grid.IsReadOnly() != readOnly)
                {
                    grid.SetReadOnly(readOnly);
                }
                changedReadOnly = true;
            }
            else if (controlObject is SELRIVANListBoxControl)
            {
                // For SELRIVANListBoxControl, changedReadOnly is set only when Enabled actually
                // changes, whereas the other branches set it whenever the type matches.
                SELRIVANListBoxControl listBox = (SELRIVANListBoxControl)controlObject;
                if (listBox.Enabled == readOnly)
                {
                    listBox.Enabled = !readOnly;
                    changedReadOnly = true;
                }
            }

            // A control made read-only loses TabStop and is recorded once, so SetReadOnly can give
            // the stop back later. When switching to editable, TabStop is restored only for
            // controls recorded here.
            if (readOnly && changedReadOnly)
            {
                ChangeTabStop(controlObject, false);
                if (!tabstopDisableContraols.Contains(controlObject))
                {
                    tabstopDisableContraols.Add(controlObject);
                }
            }
            else if (!readOnly && changedReadOnly && tabstopDisableContraols.Contains(controlObject))
            {
                ChangeTabStop(controlObject, true);
            }

            // The recursion passes the same tracking list, so editors nested in panels or group
            // boxes are locked and recorded too.
            if (controlObject.Controls.Count > 0)
            {
                foreach (Control control in controlObject.Controls)
                {
                    SetReadOnlyToObject(tabstopDisableContraols, control, readOnly);
                }
            }
        }

        /// <summary>
        /// Sets TabStop on the SELRIVAN types listed; any other object falls through to a Control
        /// cast, so it must be a Control or the cast throws.
        /// </summary>
        protected virtual void ChangeTabStop(object controlObject, bool tabStop)
        {
            if (controlObject is SELRIVANTextEdit)
            {
                SELRIVANTextEdit textEdit = (SELRIVANTextEdit)controlObject;
                textEdit.TabStop = tabStop;
            }
            else if (controlObject is SELRIVANMemoEdit)
            {
                SELRIVANMemoEdit memoEdit = (SELRIVANMemoEdit)controlObject;
                memoEdit.TabStop = tabStop;
            }
            else if (controlObject is SELRIVANLookUpEdit)
            {
                SELRIVANLookUpEdit lookupEdit = (SELRIVANLookUpEdit)controlObject;
                lookupEdit.TabStop = tabStop;
            }
            else if (controlObject is SELRIVANCalcEdit)
            {
                SELRIVANCalcEdit calcEdit = (SELRIVANCalcEdit)controlObject;
                calcEdit.TabStop = tabStop;
            }
            else if (controlObject is SELRIVANCheckEdit)
            {
                SELRIVANCheckEdit checkEdit = (SELRIVANCheckEdit)controlObject;
                checkEdit.TabStop = tabStop;
            }
            else if (controlObject is SELRIVANDateEdit)
            {
                SELRIVANDateEdit dateEdit = (SELRIVANDateEdit)controlObject;
                dateEdit.TabStop = tabStop;
            }
            else if (controlObject is SELRIVANRadioGroup)
            {
                SELRIVANRadioGroup radioGroup = (SELRIVANRadioGroup)controlObject;
                radioGroup.TabStop = tabStop;
            }
            else if (controlObject is SELRIVANSelectedListBoxControl)
            {
                SELRIVANSelectedListBoxControl selectedListBox = (SELRIVANSelectedListBoxControl)controlObject;
                selectedListBox.TabStop = tabStop;
            }
            else if (controlObject is SELRIVANTreeList)
            {
                SELRIVANTreeList treeList = (SELRIVANTreeList)controlObject;
                treeList.TabStop = tabStop;
            }
            else if (controlObject is SELRIVANGridControl)
            {
                SELRIVANGridControl grid = (SELRIVANGridControl)controlObject;
                grid.TabStop = tabStop;
            }
            else if (controlObject is SELRIVANSimpleListGridControl)
            {
                SELRIVANSimpleListGridControl grid = (SELRIVANSimpleListGridControl)controlObject;
                grid.TabStop = tabStop;
            }
            else if (controlObject is SELRIVANListBoxControl)
            {
                SELRIVANListBoxControl listBox = (SELRIVANListBoxControl)controlObject;
                listBox.TabStop = tabStop;
            }
            else
            {
                Control control = (Control)controlObject;
                control.TabStop = tabStop;
            }
        }

        /// <summary>
        /// Enabling passes two gates: CanEnableByStatus for the current detail row, then, for
        /// controls in PermitControls, the named form's permission from SELRIVANSettings. Disabling
        /// is never blocked. Example: a control registered for another form in Edit mode stays off
        /// when that form's write check fails.
        /// </summary>
        protected virtual void ControlEnabled(object controlObject, bool enabled)
        {
            DataRowView selectedRowView = (this.SelectedBindingSource != null) ? (DataRowView)this.SelectedBindingSource.Current : null;
            DataRow selectedItemRow = (selectedRowView != null) ? selectedRowView.Row : null;

            bool isStatueEnabled = CanEnableByStatus(controlObject, selectedItemRow);
            if (!isStatueEnabled)
            {
                enabled = false;
            }

            if (enabled)
            {
                if (enabled)
                {
                    // PermitControls is keyed by the control objects themselves.
                    if (PermitControls.Contains(controlObject))
                    {
                        Hashtable table = (Hashtable)PermitControls[controlObject];
                        string formName = (string)table["FormName"];
                        FormModeEnum formMode = (FormModeEnum)table["FormMode"];
                        Hashtable codes = GetPermissionCodes();
                        SELRIVANSettings settings = (SELRIVANSettings)SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("SELRIVANSettings");
                        // If settings cannot be created, the permit check is skipped and the
                        // requested state stands.
                        if (settings != null)
                        {
                            string permissionName = string.Empty;
                            // Add and Edit map to 'write'; View, Disable and any other mode map to
                            // 'read'.
                            switch (formMode)
                            {
                                case FormModeEnum.Add:
                                case FormModeEnum.Edit:
                                    permissionName = "write";
                                    break;
                                case FormModeEnum.View:
                                default:
                                    permissionName = "read";
                                    break;
                            }

                            bool isHasPermission = settings.HasPermission(formName, permissionName, codes);
                            if (!isHasPermission)
                            {
                                enabled = false;
                            }
                        }
                    }
                }
            }
            ControlEnabledMethod(controlObject, enabled);
        }

        /// <summary>
        /// Applies the final state by type. A Panel or GroupBox keeps its own Enabled value while
        /// its children follow the state, and a SELRIVANTextEdit is made read-only instead of
        /// disabled. Errors inside are swallowed, and nothing changes while the form is disposing.
        /// </summary>
        void ControlEnabledMethod(object controlObject, bool enabled)
        {
            try
            {
                if (!Disposing)
                {
                    try
                    {
                        if (controlObject is Control)
                        {
                            Control control = (Control)controlObject;
                            if (controlObject is Panel)
                            {
                            }
                            else if (control is GroupBox)
                            {
                            }
                            else if (controlObject is Control)
                            {
                                if (control is SELRIVANTextEdit)
                                {
                                    SetReadOnlyToObject(control, !enabled);
                                }
                                else if (control.Enabled != enabled)
                                {
                                    control.Enabled = enabled;
                                }
                            }

                            // Children go back through ControlEnabled, so each child gets its own
                            // status and permit checks.
                            if (control.Controls.Count > 0)
                            {
                                foreach (Control childControl in control.Controls)
                                {
                                    ControlEnabled(childControl, enabled);
                                }
                            }
                        }
                        else if (controlObject is ToolStripItem)
                        {
                            ToolStripItem controlItem = (ToolStripItem)controlObject;
                            if (controlItem.Enabled != enabled)
                            {
                                controlItem.Enabled = enabled;
                            }
                        }
                        else if (controlObject is BarButtonItem)
                        {
                            BarButtonItem item = (BarButtonItem)controlObject;
                            if (item.Enabled != enabled)
                            {
                                item.Enabled = enabled;
                            }
                        }
                        else if (controlObject is BarEditItem)
                        {
                            BarEditItem item = (BarEditItem)controlObject;
                            if (item.Enabled != enabled)
                            {
                                item.Enabled = enabled;
                            }
                        }
                        else if (controlObject is SELRIVANGridControl)
                        {
                            SELRIVANGridControl grid = (SELRIVANGridControl)controlObject;
                            grid.SetReadOnly(!enabled);
                        }
                        else if (controlObject is LayoutControlGroup)
                        {
                            LayoutControlGroup group = (LayoutControlGroup)controlObject;
                            // Walks the layout group's items: control items are made read-only
                            // rather than disabled, and nested groups are handled recursively.
                            for (int i = 0; i < group.Count; i++)
                            {
                                BaseLayoutItem item = group[i];
                                if (item is LayoutControlItem)
                                {
                                    LayoutControlItem controlItem = (LayoutControlItem)item;
                                    if (controlItem.Control != null)
                                    {
                                        SetReadOnlyToObject(controlItem.Control, !enabled);
                                    }
                                }
                                else if (item is LayoutControlGroup)
                                {
                                    ControlEnabledMethod(item, enabled);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        /// <summary>
        /// Status hook consulted by ControlEnabled, ControlObjectVisible and SetReadOnlyToObject
        /// with the current detail row, or null without one. Returning false disables, hides or
        /// locks that control; this class always returns true.
        /// </summary>
        protected virtual bool CanEnableByStatus(object controlObject, DataRow selectedRow)
        {
            bool result = true;
            return result;
        }

        /// <summary>
        /// Builds a one-row DataSet for the update call. It commits pending edits through
        /// GetUpdatedRow and clones the schema of the row's DataSet, or of the binding source's
        /// DataSet when the row's table has none. It then imports just that row into the table of
        /// the same name. Returns null when there is no current row or no SelectedBindingSource.
        /// </summary>
        protected virtual DataSet GetUpdatedDataSet()
        {
            DataSet result = null;

            DataRow updatedRow = GetUpdatedRow();

            if (updatedRow != null)
            {
                if (SelectedBindingSource != null)
                {
                    if (updatedRow.Table.DataSet != null)
                    {
                        // Clone copies schema, relations and constraints but no rows.
                        result = updatedRow.Table.DataSet.Clone();
                    }
                    else
                    {
                        if (SelectedBindingSource.DataSource is DataSet)
                        {
                            result = ((DataSet)SelectedBindingSource.DataSource).Clone();
                        }
                    }
                }
            }

            if (result != null)
            {
                foreach (DataTable table in result.Tables)
                {
                    // The row goes into each table of the same name; names are compared with ==,
                    // so case matters. ImportRow keeps the row's state and values, so an edited
                    // row arrives as Modified.
                    if (table.TableName == updatedRow.Table.TableName)
                    {
                        table.ImportRow(updatedRow);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// EndEdit on the binding source and then on the row pushes any pending edit into the row,
        /// so the caller reads committed values; the result is null without a current row.
        /// </summary>
        protected virtual DataRow GetUpdatedRow()
        {
            DataRow result = null;

            if (SelectedBindingSource != null)
            {
                // Commits a row created by AddNew, or a pending edit, on the source.
                SelectedBindingSource.EndEdit();
                DataRowView selectedRowView = (DataRowView)SelectedBindingSource.Current;
                if(selectedRowView != null)
                {
                    DataRow selectedRow = selectedRowView.Row;
                    selectedRow.EndEdit();
                    result = selectedRow;
                }
            }

            return result;
        }

        #region EndEdit

        /// <summary>
        /// Closes open popups and grid editors so values still being typed reach the data source
        /// before a save reads them. For a grid view it also posts the focused row of each detail
        /// view under the focused master row. Controls recurse into their children.
        /// </summary>
        protected void EndEditToControl(object controlObject)
        {
            if (controlObject is SELRIVANCalcEdit)
            {
                SELRIVANCalcEdit textEdit = (SELRIVANCalcEdit)controlObject;
                textEdit.ClosePopup();
            }
            else if (controlObject is SELRIVANLookUpEdit)
            {
                SELRIVANLookUpEdit lookupEdit = (SELRIVANLookUpEdit)controlObject;
                lookupEdit.ClosePopup();
            }
            else if (controlObject is SELRIVANGridControl)
            {
                SELRIVANGridControl grid = (SELRIVANGridControl)controlObject;
                // Every view in the grid's Views collection is flushed by the view branch below.
                foreach (object obj in grid.Views)
                {
                    EndEditToControl(obj);
                }
            }
            else if (controlObject is SELRIVANGridView)
            {
                SELRIVANGridView view = (SELRIVANGridView)controlObject;
                // GetRelationCount gives the number of detail relations of the focused row; a
                // detail view that has not been created comes back null and is skipped.
                for (int i = 0; i < view.GetRelationCount(view.FocusedRowHandle); i++)
                {
                    BaseView detailView = view.GetDetailView(view.FocusedRowHandle, i);
                    if (detailView != null)
                    {
                        detailView.CloseEditor();
                        detailView.UpdateCurrentRow();
                    }
                }
                // CloseEditor posts the cell being edited, and UpdateCurrentRow pushes the row
                // into the data source.
                view.CloseEditor();
                view.UpdateCurrentRow();
            }

            // A grid nested inside a panel is reached through this child recursion.
            if (controlObject is Control)
            {
                Control control = (Control)controlObject;
                foreach (Control childControl in control.Controls)
                {
                    EndEditToControl(childControl);
                }
            }
        }
        #endregion

        #endregion

        #region FindHandle

        /// <summary>
        /// Search entry point: builds the parameters from GetFindDataSet and GetFindDataSet2 and
        /// runs GetFindMethodName. Errors while building are shown, not thrown.
        /// </summary>
        public virtual void Find()
        {
            try
            {
                SELRIVANQueryDataSet param1 = GetFindDataSet();
                SELRIVANQueryDataSet param2 = GetFindDataSet2();

                Find(GetFindMethodName(), param1, param2);
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        /// <summary>
        /// Default proxy method for searches, and for FindLastQuery before any search has recorded
        /// a name.
        /// </summary>
        protected virtual string GetFindMethodName()
        {
            return "GetActive";
        }

        public virtual void FindLastQuery()
        {
            FindLastQuery(LastFormActionMethod, ChangedObject);
        }
        /// <summary>
        /// After a save, either reruns the last search with its stored parameters, or in
        /// MergeDataSet mode applies the changed object to ListDataSet in memory. None does
        /// nothing.
        /// </summary>
        public virtual void FindLastQuery(FormActionMethodEnum lastFormMode, object dataObject)
        {
            if(FormActionAfterUpdate == FormActionAfterUpdateEnum.FindLastQuery)
            {
                string methodName = LastMethodName;
                if (!string.IsNullOrEmpty(methodName))
                {
                    Find(methodName, LastQueryDataSet, LastQueryDataSet2);
                }
                else
                {
                    Find(GetFindMethodName(), LastQueryDataSet, LastQueryDataSet2);
                }

            }
            else if(FormActionAfterUpdate == FormActionAfterUpdateEnum.MergeDataSet)
            {
                // A null object or a missing ListDataSet leaves the list unchanged. A DataSet is
                // merged whole, a DataTable into the list table of the same name, and a DataRow by
                // the last action.
                if (dataObject != null)
                {
                    DataSet listDataSet = ListDataSet;
                    if (listDataSet != null)
                    {
                        if (dataObject is DataSet)
                        {
                            DataSet updatedSet = (DataSet)dataObject;
                            // DataSet.Merge matches rows by primary key, replacing existing rows
                            // and adding new ones.
                            listDataSet.Merge(updatedSet);
                        }
                        else
                        {
                            if (dataObject is DataTable)
                            {
                                DataTable updatedTable = (DataTable)dataObject;
                                foreach (object obj in listDataSet.Tables)
                                {
                                    DataTable listTable = (DataTable)obj;
                                    if (updatedTable.TableName == listTable.TableName)
                                    {
                                        listTable.Merge(updatedTable);
                                    }
                                }
                            }
                            else if (dataObject is DataRow)
                            {
                                DataRow updatedRow = (DataRow)dataObject;
                                DataTable updatedTable = updatedRow.Table;
                                // Add and Update merge the row's whole table, including any other
                                // rows that table holds.
                                if (lastFormMode == FormActionMethodEnum.Add || lastFormMode == FormActionMethodEnum.Update)
                                {
                                    foreach (object obj in listDataSet.Tables)
                                    {
                                        DataTable listTable = (DataTable)obj;
                                        if (updatedTable.TableName == listTable.TableName)
                                        {
                                            listTable.Merge(updatedTable);
                                        }
                                    }
                                }
                                else if (lastFormMode == FormActionMethodEnum.Delete)
                                {
                                    foreach (object obj in listDataSet.Tables)
                                    {
                                        DataTable listTable = (DataTable)obj;
                                        if (updatedTable.TableName == listTable.TableName)
                                        {
                                            foreach (DataRow row in listTable.Rows)
                                            {
                                                bool isEqual = true;
                                                // Every primary-key column must match for a row to
                                                // be deleted. With no primary key the loop never
                                                // runs, isEqual stays true, and every row of the
                                                // table is deleted.
                                                foreach (DataColumn column in updatedTable.PrimaryKey)
                                                {
                                                    if (!updatedRow[column.ColumnName].Equals(row[column.ColumnName]))
                                                    {
                                                        isEqual = false;
                                                    }
                                                }
                                                if (isEqual)
                                                {
                                                    row.Delete();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // AcceptChanges commits the merge and drops rows marked Deleted, so the
                        // list shows no pending changes.
                        listDataSet.AcceptChanges();
                    }
                }
            }
        }

        public virtual void Find(string methodName, SELRIVANQueryDataSet param1)
        {
            Find(methodName, param1, null);
        }

        /// <summary>
        /// Stores the parameters as the last query before dispatching, so FindLastQuery replays
        /// exactly this search. A null param2 shortens the array to one element. Example:
        /// Find("GetActive", q, null) sends { q }.
        /// </summary>
        public virtual void Find(string methodName, SELRIVANQueryDataSet param1, SELRIVANQueryDataSet param2)
        {
            object[] parameters;
            if (param2 == null)
            {
                parameters = new object[1] { param1};
            }
            else
            {
                parameters = new object[2] { param1, param2 };
            }

            // The parameters are recorded even if the dispatch below fails.
            LastQueryDataSet = param1;
            LastQueryDataSet2 = param2;
            
            Find(methodName, parameters);
        }

        /// <summary>
        /// Dispatches the search asynchronously, then records the method name and shows an optional
        /// waiting dialog modally. A WaitingFormBase also receives the work id and proxy.
        /// FindWorkerCompleted loads the result and closes the dialog.
        /// </summary>
        public virtual void Find(string methodName, object[] parameters)
        {
            try
            {
                IBusinessProxy proxy = IMainProxy;
                SELRIVANBusinessProxyBase.OnWorkCompleted onCompleted = new SELRIVANBusinessProxyBase.OnWorkCompleted(FindWorkerCompleted);

                int workId;
                Hashtable codes = new Hashtable();
                codes.Add("Sender", this);
                workId = proxy.ExecAsync(codes, onCompleted, methodName, parameters);

                // LastMethodName changes only after ExecAsync returns without throwing; after a
                // failed dispatch the previous name stays.
                LastMethodName = methodName;
                object findForm = GetLoadWaitingForm();
                if (findForm != null)
                {
                    LoadingWaitingForms.Add(findForm);
                    if (findForm is WaitingFormBase)
                    {
                        WaitingFormBase waitingFormBase = (WaitingFormBase)findForm;
                        waitingFormBase.ObjectNo = workId;
                        waitingFormBase.ProxyObject = proxy;
                        // ShowDialog blocks here until the waiting form is closed by
                        // FindWorkerCompleted, Proxy_OnError or OnFindCancel.
                        waitingFormBase.ShowDialog();
                    }
                    else if (findForm is Form)
                    {
                        Form form = (Form)findForm;
                        form.ShowDialog();
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        /// <summary>
        /// Search filter hook, returning an empty query set in this class; SelectData also sends it
        /// as the second parameter of the detail fetch.
        /// </summary>
        public virtual SELRIVANQueryDataSet GetFindDataSet()
        {
            SELRIVANQueryDataSet param = new SELRIVANQueryDataSet();
            return param;
        }

        /// <summary>
        /// Optional second search parameter; null keeps the one-element form of Find.
        /// </summary>
        public virtual SELRIVANQueryDataSet GetFindDataSet2()
        {
            return null;
        }

        /// <summary>
        /// Cancel handler for waiting dialogs: closes every open one and clears the list; the proxy
        /// request itself is not touched here.
        /// </summary>
        protected void OnFindCancel(object sender, EventArgs e)
        {
            try
            {
                foreach (object obj in LoadingWaitingForms)
                {
                    if (obj is Form)
                    {
                        Form form = (Form)obj;
                        form.Close();
                    }
                }
                LoadingWaitingForms.Clear();
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        /// <summary>
        /// Loads the result only when the work was neither cancelled nor failed; the waiting
        /// dialogs are closed either way.
        /// </summary>
        protected virtual void FindWorkerCompleted(object sender, Hashtable methodResult)
        {
            try
            {
                // The cast requires 'Cancelled' to hold a bool; a missing entry throws and reaches
                // ErrorMessageBox.
                bool cancelled = (bool)methodResult["Cancelled"];
                Exception exception = (Exception)methodResult["Exception"];

                if (!cancelled && exception == null)
                {
                    object dataObject = methodResult["Result"];
                    FindCompleted(dataObject);
                }

                foreach (object obj in LoadingWaitingForms)
                {
                    if (obj is Form)
                    {
                        Form form = (Form)obj;
                        form.Close();
                    }
                }
                LoadingWaitingForms.Clear();
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        /// <summary>
        /// Loads a DataTable, or each table of a DataSet, into every ListDataSet table;
        /// LoadListTableData ignores pairs whose names differ. A null result or missing ListDataSet
        /// loads nothing, and CompleteLoadData runs here only in auto-find mode.
        /// </summary>
        protected virtual void FindCompleted(object dataObject)
        {

            if (dataObject != null)
            {
                if (ListDataSet != null)
                {
                    if (dataObject is DataTable)
                    {
                        DataTable loadingTable = (DataTable)dataObject;
                        foreach (object obj in ListDataSet.Tables)
                        {
                            DataTable listTable = (DataTable)obj;
                            LoadListTableData(listTable, loadingTable);
                        }
                    }
                    else if (dataObject is DataSet)
                    {
                        DataSet loadingSet = (DataSet)dataObject;
                        foreach (object obj in ListDataSet.Tables)
                        {
                            DataTable listTable = (DataTable)obj;
                            foreach (object obj2 in loadingSet.Tables)
                            {
                                DataTable loadingTable = (DataTable)obj2;
                                LoadListTableData(listTable, loadingTable);
                            }
                        }
                    }
                }
            }
            if (IsAutoFindMode) CompleteLoadData();
        }

        protected virtual void LoadListTableData(DataTable listTable, DataTable loadingTable)
        {
            LoadListTableData(listTable, loadingTable, true);
        }

        /// <summary>
        /// Replaces a list table's rows while trying to keep each grid on the same record. It
        /// remembers the primary key of each grid's first selected row, reloads, and then moves the
        /// grid to the row with equal key values. _IsCompleteLoadData is raised meanwhile, so
        /// row-change events start no detail loads for intermediate rows.
        /// </summary>
        protected virtual void LoadListTableData(DataTable listTable, DataTable loadingTable, bool withSelection)
        {
            // Names are compared exactly; a table with another name is left untouched.
            if (listTable.TableName == loadingTable.TableName)
            {
                Hashtable selectiongRows = new Hashtable();
                foreach (object childObj in ListGrids)
                {
                    object obj = childObj;

                    if (obj is SELRIVANGridView)
                    {
                        SELRIVANGridView grid = (SELRIVANGridView)obj;

                        if (withSelection)
                        {
                            Hashtable dataRowHash = new Hashtable();

                            // Only the first selected row is remembered; a grid with no selection
                            // gets an empty key table.
                            if (grid.SelectedRowsCount > 0)
                            {
                                object tempObj = ((SELRIVANGridView)grid).GetRow(grid.GetSelectedRows()[0]);
                                if (tempObj is DataRowView)
                                {
                                    DataRowView controlView = (DataRowView)tempObj;
                                    foreach (DataColumn column in controlView.Row.Table.PrimaryKey)
                                    {
                                       dataRowHash[column.ColumnName] = controlView.Row[column];
                                    }
                                }
                            }
                            selectiongRows.Add(grid, dataRowHash);
                        }
                    }
                }

                // BeforeFindData sees the table before it is cleared.
                BeforeFindData(listTable);

                _IsCompleteLoadData = true;

                // Clear empties the table, and the grids bound to it, before the new rows arrive.
                listTable.Clear();

                try
                {
                    // Rows are imported in the loaded table's DefaultView order, so its sort and
                    // filter decide which rows arrive and in what order. Merge keeps listTable's
                    // own schema.
                    DataTable newTable = loadingTable.Clone();
                    foreach (object obj in loadingTable.DefaultView)
                    {
                        DataRowView rowView = (DataRowView)obj;
                        newTable.ImportRow(rowView.Row);
                    }
                    listTable.Merge(newTable);
                }
                catch
                {
                    // If the merge throws, the table is emptied again and filled row by row with
                    // ImportRow.
                    listTable.Clear();
                    foreach (object obj in loadingTable.DefaultView)
                    {
                        DataRowView rowView = (DataRowView)obj;
                        listTable.ImportRow(rowView.Row);
                    }
                }

                // AcceptChanges marks the loaded rows Unchanged, so later edits are the only
                // pending changes.
                listTable.AcceptChanges();

                foreach (Object childObj in ListGrids)
                {
                    object obj = childObj;
                    if (obj is SELRIVANGridView)
                    {
                        SELRIVANGridView grid = (SELRIVANGridView)obj;
                        Hashtable dataRowHash = (Hashtable)selectiongRows[grid];
                        if ((ListBindingSource != null) && (dataRowHash != null))
                        {
                            // Scans for a row whose key columns equal the remembered values.
                            // Example: remembered ID=5 and rows with ID 3, 5, 7 give a match at
                            // i=1, so MoveBy(1) is called. A grid that had no selection matches
                            // nothing unless the table has no primary key.
                            for (int i = 0; i < grid.RowCount; i++)
                            {
                                object tempObj = ((SELRIVANGridView)grid).GetRow(i);
                                if (tempObj is DataRowView)
                                {
                                    bool find = true;

                                    DataRowView controlView = (DataRowView)tempObj;
                                    foreach (DataColumn column in controlView.Row.Table.PrimaryKey)
                                    {
                                        string columnName = column.ColumnName;
                                        object objectValue = dataRowHash[column.ColumnName];

                                        if (!controlView.Row[columnName].Equals(objectValue))
                                        {
                                            find = false;
                                            break;
                                        }
                                    }
                                    if (find)
                                    {
                                        grid.MoveBy(i);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Count of rows now in the list table, written to the status labels through
                // INFO_AVAILABLEDATACOUNT.
                int loadCount = listTable.Rows.Count;

                foreach (object obj in StatusLabels)
                {
                    if (obj is ToolStripStatusLabel)
                    {
                        ToolStripStatusLabel label = (ToolStripStatusLabel)obj;
                        label.Text = string.Format(SELRIVANMessage.INFO_AVAILABLEDATACOUNT, loadCount);
                    }
                    else if (obj is BarStaticItem)
                    {
                        BarStaticItem label = (BarStaticItem)obj;
                        label.Caption = string.Format(SELRIVANMessage.INFO_AVAILABLEDATACOUNT, loadCount);
                    }
                }

                // View and Export follow whether the list binding source holds any rows after the
                // reload.
                if (ListBindingSource != null)
                {
                    bool hasData = false;

                    if (ListBindingSource.Count > 0)
                    {
                        hasData = true;
                    }
                    else
                    {
                        hasData = false;
                    }

                    ViewButtonEnabled(hasData);
                    ExportButtonEnabled(hasData);
                }

                // Row-change handlers resume from here; the current row is then announced once
                // directly, which may start a detail fetch.
                _IsCompleteLoadData = false;

                if (ListBindingSource != null && withSelection)
                {
                    // Current is null on an empty list; OnSelectedDataChanged then loads nothing
                    // and re-enables any grids it disabled.
                    DataRowView selectedRowView = ((DataRowView)ListBindingSource.Current);
                    OnSelectedDataChanged(selectedRowView);
                }

                // AfterFindData runs after rows, selection, labels and buttons are updated.
                AfterFindData(listTable);
            }
        }

        /// <summary>
        /// Hooks around each table reload: BeforeFindData runs before the table is cleared,
        /// AfterFindData at the very end; both are empty here.
        /// </summary>
        protected virtual void BeforeFindData(DataTable table)
        {
        }

        protected virtual void AfterFindData(DataTable table)
        {
        }

        protected virtual void Grid_OnAfterRowSelect(object sender, EventArgs e)
        {
            GridAfterRowSelectMethod();
        }

        /// <summary>
        /// Leaving a row in any mode other than View, Disable included, asks the user to discard
        /// changes; answering No cancels the row change.
        /// </summary>
        protected virtual void Grid_OnBeforeRowSelect(object sender, CancelEventArgs e)
        {
            try
            {
                if (FormMode != FormModeEnum.View)
                {
                    if (!ConfirmCancelEdit())
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        protected virtual void Grid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            GridDoubleClickMethod();
        }

        /// <summary>
        /// Same guard as Grid_OnBeforeRowSelect, for the grid view's BeforeLeaveRow event: No sets
        /// Allow false so the focus stays on the edited row.
        /// </summary>
        protected virtual void Grid_BeforeLeaveRow(object sender, RowAllowEventArgs e)
        {
            try
            {
                if (FormMode != FormModeEnum.View)
                {
                    if (!ConfirmCancelEdit())
                    {
                        e.Allow = false;
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        protected virtual void Grid_DoubleClick(object sender, EventArgs e)
        {
            GridDoubleClickMethod();
        }

        protected virtual void Grid_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            GridAfterRowSelectMethod();
        }

        /// <summary>
        /// Ignored while LoadListTableData is reloading; otherwise announces the list's current row
        /// unless the list has no position.
        /// </summary>
        protected virtual void GridAfterRowSelectMethod()
        {
            try
            {
                if(!_IsCompleteLoadData)
                {
                    if (this.ListBindingSource != null)
                    {
                        // Position -1 means an empty list, so nothing is announced.
                        if (this.ListBindingSource.Position != -1)
                        {
                            DataRowView selectedRowView = (DataRowView)ListBindingSource.Current;
                            OnSelectedDataChanged(selectedRowView);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        protected virtual void GridDoubleClickMethod()
        {
        }

        /// <summary>
        /// Subscribed only when no list grids are registered (see SetFormEvent), so moves of the
        /// detail source itself drive OnSelectedDataChanged.
        /// </summary>
        protected virtual void SelectedBindingSource_PositionChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_IsCompleteLoadData)
                {
                    DataRowView selectedRowView = (DataRowView)SelectedBindingSource.Current;
                    OnSelectedDataChanged(selectedRowView);
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        /// <summary>
        /// Loads detail for a newly selected list row and returns the form to View mode. With
        /// separate list and detail sets, the detail set is cleared first and SelectData either
        /// starts a fetch or just refreshes.
        /// </summary>
        protected virtual void OnSelectedDataChanged(DataRowView rowView)
        {
            IsCompletedLoadForm = false;

            // In auto-select mode, the enabled list grids are disabled while the detail row loads,
            // so the user cannot switch rows mid-request. SelectWorkerCompleted re-enables them
            // and restores focus if a grid had it; when no fetch is started, they are re-enabled
            // at once.
            if (IsAutoSelectMode)
            {
                foreach (object obj in ListGrids)
                {
                    // An entry may be the grid control itself or its view; for a view, the owning
                    // GridControl is what gets disabled.
                    Control control = obj as Control ?? ((SELRIVANGridView)obj).GridControl;
                    if (control.Enabled)
                    {
                        // The flag is overwritten for each grid, so it ends with the focus state
                        // of the last enabled grid.
                        _IsLastGridFocused = control.Focused;
                        control.Enabled = false;
                        _GridEnabledObjects.Add(control);
                    }
                }
            }

            DataSet selectedDataSet =  null;
            // Two distinct DataSets: the detail set is emptied first, so rows of the previous
            // selection never show under the new one; it stays empty when rowView is null.
            if ((SelectedDataSet != null) && (ListDataSet != null) && (SelectedDataSet != ListDataSet) )
            {
                selectedDataSet = SelectedDataSet;
                selectedDataSet.Clear();

                if (rowView != null)
                {
                    SelectData(rowView.Row);

                    // CompleteLoadData runs now for the state before any fetch returns;
                    // SelectCompleted refreshes again once the detail arrives.
                    FormMode = FormModeEnum.View;

                    CompleteLoadData();
                    BindViewSetData();
                }
            }
            else
            {
                // With a shared DataSet or no SelectedDataSet, the row is used only when
                // ListDataSet exists.
                if (ListDataSet != null)
                {
                    if (rowView != null)
                    {
                        SelectData(rowView.Row);

                        FormMode = FormModeEnum.View;

                        CompleteLoadData();
                        BindViewSetData();
                    }
                }
            }

            // Without a row to load, no fetch is started, so the grids are enabled again here.
            if ((rowView == null) || (ListDataSet == null))
            {
                RestoreGridEnabled();
            }
        }

        /// <summary>
        /// Re-enables every grid disabled during an auto-select fetch and, if one had focus,
        /// focuses each in turn. Both the list and the flag are reset, so a second call does
        /// nothing.
        /// </summary>
        private void RestoreGridEnabled()
        {
            foreach (Object obj in _GridEnabledObjects)
            {
                Control control = (Control)obj;
                control.Enabled = true;
                if (_IsLastGridFocused)
                {
                    control.Focus();
                }
            }

            _IsLastGridFocused = false;
            _GridEnabledObjects.Clear();
        }

        /// <summary>
        /// Default detail fetch uses the proxy method 'GetActiveByCode'.
        /// </summary>
        protected virtual void SelectData(DataRow row)
        {
            SelectData(row, "GetActiveByCode");
        }

        protected virtual void SelectData(DataRow row, bool force)
        {
            SelectData(row, "GetActiveByCode", force);
        }

        protected virtual void SelectData(DataRow row, string methodName)
        {
            SelectData(row, methodName, false);
        }

        /// <summary>
        /// Fetches the detail through the proxy only when forced, or in auto-select mode with list
        /// and detail sets that are not the same object. Otherwise it refreshes controls and
        /// re-enables grids at once. SelectWorkerCompleted handles the result.
        /// </summary>
        protected virtual void SelectData(DataRow row, string methodName, bool force)
        {
            if (force || ((SelectedDataSet != ListDataSet) && (IsAutoSelectMode)))
            {
                IBusinessProxy proxy = IMainProxy;

                DataRow dataRow = row;
                // The search filter from GetFindDataSet is reused as the second parameter, so a
                // derived filter also reaches the detail fetch.
                SELRIVANQueryDataSet dataSet = GetFindDataSet();
                object[] parameters = new object[2] { dataRow, dataSet };

                SELRIVANBusinessProxyBase.OnWorkCompleted onCompleted = new SELRIVANBusinessProxyBase.OnWorkCompleted(SelectWorkerCompleted);

                Hashtable codes = new Hashtable();
                codes.Add("Sender", this);
                proxy.ExecAsync(codes, onCompleted, methodName, parameters);
            }
            else
            {
                CompleteLoadData();
                RestoreGridEnabled();
            }
        }
        /// <summary>
        /// Re-enables the grids whether or not the result is used, so a cancelled or failed fetch
        /// does not leave the list locked.
        /// </summary>
        protected virtual void SelectWorkerCompleted(object sender, Hashtable methodResult)
        {
            try
            {
                bool cancelled = (bool)methodResult["Cancelled"];
                Exception exception = (Exception)methodResult["Exception"];

                if (!cancelled && exception == null)
                {
                    object dataObject = methodResult["Result"];
                    SelectCompleted(dataObject);
                }

                RestoreGridEnabled();
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }

        }

        /// <summary>
        /// Replaces the rows of each SelectedDataSet table whose name matches the result. The
        /// result is ignored when the detail set is missing or is the list set, but
        /// CompleteLoadData still runs.
        /// </summary>
        protected virtual void SelectCompleted(object dataObject)
        {
            if (dataObject != null)
            {
                if (SelectedDataSet != null && SelectedDataSet != ListDataSet)
                {
                    if (dataObject is DataRow)
                    {
                        DataRow loadingRow = (DataRow)dataObject;
                        // For a DataRow result, the whole table containing it is copied, not only
                        // that row.
                        DataTable loadingTable = loadingRow.Table;
                        foreach (object obj in SelectedDataSet.Tables)
                        {
                            DataTable selectedTable = (DataTable)obj;
                            if (loadingTable.TableName == selectedTable.TableName)
                            {
                                selectedTable.Clear();
                                foreach (object obj2 in loadingTable.Rows)
                                {
                                    DataRow row = (DataRow)obj2;
                                    selectedTable.ImportRow(row);
                                }
                            }
                        }
                    }
                    else if (dataObject is DataTable)
                    {
                        DataTable loadingTable = (DataTable)dataObject;

                        foreach (object obj in SelectedDataSet.Tables)
                        {
                            DataTable selectedTable = (DataTable)obj;
                            if (loadingTable.TableName == selectedTable.TableName)
                            {
                                selectedTable.Clear();
                                foreach (object obj2 in loadingTable.Rows)
                                {
                                    DataRow row = (DataRow)obj2;
                                    selectedTable.ImportRow(row);
                                }
                            }
                        }
                    }
                    else if(dataObject is DataSet)
                    {
                        DataSet loadingSet = (DataSet)dataObject;
                        foreach (object obj in SelectedDataSet.Tables)
                        {
                            DataTable selectedTable = (DataTable)obj;
                            foreach (DataTable loadingTable in loadingSet.Tables)
                            {
                                if (loadingTable.TableName == selectedTable.TableName)
                                {
                                    selectedTable.Clear();
                                    foreach (object obj2 in loadingTable.Rows)
                                    {
                                        DataRow row = (DataRow)obj2;
                                        selectedTable.ImportRow(row);
                                    }
                                }
                            }
                        }
                    }

                    if (SelectedDataSet != null)
                    {
                        // AcceptChanges leaves the copied rows Unchanged, so the detail starts
                        // with no pending edits.
                        SelectedDataSet.AcceptChanges();
                    }
                }
            }
            // Runs even when the result was ignored, so the controls always match the current
            // mode.
            CompleteLoadData();
        }

        #endregion

        #region SaveHandle

        protected virtual string GetAddMethodName()
        {
            return "Add";
        }

        /// <summary>
        /// Copies the current row into a new row of a cloned, empty table, so the bound row is not
        /// sent. With AssignPrimaryKeyBySystem the key columns are cleared. A current row is
        /// required, because its Table is read unconditionally.
        /// </summary>
        protected virtual object[] GetAddParameters()
        {
            object[] objects = null;

            DataRow row = GetUpdatedRow();

            DataTable table = row.Table.Clone();
            // NewRow on the clone is never added to that table, so the sent row stays detached.
            DataRow newRow = table.NewRow();

            SELRIVAN.Common.CalviMex.CalviMex.ConvertDataRow(row, newRow);
            if (AssignPrimaryKeyBySystem)
            {
                AsssignPrimaryKey(newRow);
            }

            DataRow param = newRow;

            objects = new object[1] { param };

            return objects;
        }

        /// <summary>
        /// Codes sent with the add request; 'Sender' identifies this form, as in the update and
        /// delete codes.
        /// </summary>
        protected virtual Hashtable GetAddHashCodes()
        {
            return new Hashtable() { { "Sender", this } };
        }

        /// <summary>
        /// Save-new flow, run on the form's thread. It flushes editors with EndEditToControl and
        /// validates with IsValid. It then disables Add to block a second click and sends the add
        /// asynchronously; AddWorkerCompleted handles the result.
        /// </summary>
        protected virtual void AddMethod()
        {
            MethodInvoker method = new MethodInvoker(() =>
            {
                // Editors are flushed first so values still being typed are in the row that
                // GetAddParameters copies.
                foreach( Control control in this.Controls )
                {
                    EndEditToControl(control);
                }

                if (IsValid())
                {
                    IBusinessProxy proxy = IMainProxy;

                    string methodName = GetAddMethodName();
                    object[] parameters = GetAddParameters();

                    SELRIVANBusinessProxyBase.OnWorkCompleted onCompleted = new SELRIVANBusinessProxyBase.OnWorkCompleted(AddWorkerCompleted);

                    // Add stays disabled until a later CompleteLoadData evaluates it again.
                    AddButtonEnabled(false);

                    Hashtable codes = GetAddHashCodes();
                    proxy.ExecAsync(codes, onCompleted, methodName, parameters);
                }
            });

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // When IsAvailableForInit is false, the action does nothing; Invoke is used only
                // when called from another thread.
                if (IsAvailableForInit())
                {
                    if (this.InvokeRequired)
                    {
                        Invoke(method);
                    }
                    else
                    {
                        method.Invoke();
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Cancelled or failed adds are ignored; on success the sent parameters and the result go
        /// to AddCompleted.
        /// </summary>
        protected virtual void AddWorkerCompleted(object sender, Hashtable methodResult)
        {
            try
            {
                bool cancelled = (bool)methodResult["Cancelled"];
                Exception exception = (Exception)methodResult["Exception"];

                if (!cancelled && exception == null)
                {
                    object dataObject = methodResult["Result"];
                    object[] parameters = (object[])methodResult["Parameters"];
                    AddCompleted(parameters, dataObject);
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        /// <summary>
        /// Marks the form updated, returns to View, records the sent row for a possible merge and
        /// reports the count. Without a ListDataSet, the sent data is copied into SelectedDataSet
        /// and handed to SelectData; with one, RaiseDataUpdated refreshes the list.
        /// </summary>
        protected virtual void AddCompleted(object[] parameters, object dataObject)
        {
            IsUpdated = true;

            FormMode = FormModeEnum.View;
            IsCompletedLoadForm = false;

            // parameters are those sent, so ChangedObject is the detached add row rather than the
            // result.
            ChangedObject = parameters[0];
            LastFormActionMethod = FormActionMethodEnum.Add;

            if (ListDataSet == null)
            {
                if (SelectedDataSet != null)
                {
                    DataSet selectedSet = SelectedDataSet;
                    // The detail set is emptied and rebuilt from the sent parameters, so it shows
                    // what was added.
                    selectedSet.Clear();
                    foreach (object obj in parameters)
                    {
                        if (obj is DataSet)
                        {
                            DataSet updatedSet = (DataSet)obj;
                            foreach (object obj2 in selectedSet.Tables)
                            {
                                DataTable selectedTable = (DataTable)obj2;
                                foreach (object obj3 in updatedSet.Tables)
                                {
                                    DataTable updatedTable = (DataTable)obj3;
                                    if (selectedTable.TableName == updatedTable.TableName)
                                    {
                                        selectedTable.Merge(updatedTable);
                                    }
                                }
                            }
                        }
                        else if (obj is DataRow)
                        {
                            DataRow updatedRow = (DataRow)obj;
                            DataTable updatedTable = updatedRow.Table;
                            foreach (object obj2 in selectedSet.Tables)
                            {
                                DataTable selectedTable = (DataTable)obj2;
                                if (selectedTable.TableName == updatedTable.TableName)
                                {
                                    selectedTable.Merge(updatedTable);
                                }
                            }
                        }
                    }
                    SelectedDataSet.AcceptChanges();
                }
            }

            // The result is read as an affected-row count only if it is a boxed int; any other
            // result shows 0.
            int count = 0;
            if (dataObject is int)
            {
                count = (int)dataObject;
            }

            foreach (object obj in StatusLabels)
            {
                if (obj is ToolStripStatusLabel)
                {
                    ToolStripStatusLabel label = (ToolStripStatusLabel)obj;
                    label.Text = string.Format(SELRIVANMessage.INFO_DATAADDED, count);
                }
                else if (obj is BarStaticItem)
                {
                    BarStaticItem label = (BarStaticItem)obj;
                    label.Caption = string.Format(SELRIVANMessage.INFO_DATAADDED, count);
                }
            }

            if (SelectedBindingSource != null)
            {
                DataRowView view = (DataRowView)SelectedBindingSource.Current;
                if (view != null)
                {
                    DataRow row = view.Row;
                    string titleFormat = GetTitleFormat();
                    SetTitle(row, titleFormat);
                }
            }

            // parameters[0] must be a DataRow here; SelectData then refetches it (auto-select
            // mode) or only refreshes controls.
            if (ListDataSet == null)
            {
                DataRow row = (DataRow)parameters[0];
                if (row != null)
                {
                    SelectData(row);
                }
            }

            RaiseDataUpdated();
        }

        /// <summary>
        /// Sets each primary-key column to DBNull; with AssignPrimaryKeyBySystem false the row is
        /// untouched.
        /// </summary>
        protected virtual void AsssignPrimaryKey(DataRow row)
        {
            if (AssignPrimaryKeyBySystem)
            {
                foreach (DataColumn column in row.Table.PrimaryKey)
                {
                    row[column] = DBNull.Value;
                }
            }
        }

        protected virtual string GetUpdateMethodName()
        {
            return "Update";
        }

        /// <summary>
        /// Sends a single DataSet holding only the current row (see GetUpdatedDataSet); the element
        /// is null without a current row.
        /// </summary>
        protected virtual object[] GetUpdateParameters()
        {
            object[] objects = null;

            DataSet set = GetUpdatedDataSet();

            objects = new object[1] { set };

            return objects;
        }

        protected virtual Hashtable GetUpdateHashCodes()
        {
            return new Hashtable() { { "Sender", this } };
        }

        /// <summary>
        /// Same flow as AddMethod, but sends the one-row DataSet to GetUpdateMethodName and
        /// disables Update while it runs.
        /// </summary>
        protected virtual void UpdateMethod()
        {
            MethodInvoker method = new MethodInvoker(() =>
            {
                foreach (Control control in this.Controls)
                {
                   EndEditToControl(control);
                }

                if (IsValid())
                {
                    IBusinessProxy proxy = IMainProxy;

                    string methodName = GetUpdateMethodName();
                    object[] parameters = GetUpdateParameters();

                    SELRIVANBusinessProxyBase.OnWorkCompleted onCompleted = new SELRIVANBusinessProxyBase.OnWorkCompleted(UpdateWorkerCompleted);

                    UpdateButtonEnabled(false);

                    Hashtable codes = GetUpdateHashCodes();
                    proxy.ExecAsync(codes, onCompleted, methodName, parameters);
                }
            });

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (IsAvailableForInit())
                {
                    if (this.InvokeRequired)
                    {
                        Invoke(method);
                    }
                    else
                    {
                        method.Invoke();
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Checks IsAvailable before touching the form, so a result arriving after the form became
        /// unavailable is dropped.
        /// </summary>
        protected virtual void UpdateWorkerCompleted(object sender, Hashtable methodResult)
        {
            if (IsAvailable())
            {
                try
                {
                    bool cancelled = (bool)methodResult["Cancelled"];
                    Exception exception = (Exception)methodResult["Exception"];

                    if (!cancelled && exception == null)
                    {
                        object dataObject = methodResult["Result"];
                        object[] parameters = (object[])methodResult["Parameters"];
                        UpdateCompleted(parameters, dataObject);
                    }
                }
                catch (Exception exception)
                {
                    ErrorMessageBox(exception);
                }
            }
        }

        /// <summary>
        /// Marks the form updated and returns to View. Without a list, the sent rows are merged
        /// into SelectedDataSet; the count and title are updated, and the list or detail is
        /// refreshed.
        /// </summary>
        protected virtual void UpdateCompleted(object[] parameters, object dataObject)
        {   
            IsUpdated = true;

            FormMode = FormModeEnum.View;
            IsCompletedLoadForm = false;

            // For updates ChangedObject is the one-row DataSet from GetUpdateParameters, which
            // MergeDataSet mode merges into the list.
            ChangedObject = parameters[0];
            LastFormActionMethod = FormActionMethodEnum.Update;

            if (ListDataSet == null)
            {
                if (SelectedDataSet != null)
                {   
                    DataSet selectedSet = SelectedDataSet;
                    foreach (Object obj in parameters)
                    {
                        if (obj is DataSet)
                        {
                            DataSet updatedSet = (DataSet)obj;
                            foreach (object obj2 in selectedSet.Tables)
                            {
                                DataTable selectedTable = (DataTable)obj2;
                                foreach (object obj3 in updatedSet.Tables)
                                {

                                    DataTable updatedTable = (DataTable)obj3;
                                    if (selectedTable.TableName == updatedTable.TableName)
                                    {
                                        // Merge overwrites rows with the same primary key; without
                                        // a key the rows are appended.
                                        selectedTable.Merge(updatedTable);
                                    }
                                }
                            }
                        }
                        else if (obj is DataRow)
                        {
                            DataRow updatedRow = (DataRow)obj;
                            DataTable updatedTable = updatedRow.Table;
                            foreach (object obj2 in selectedSet.Tables)
                            {
                                DataTable selectedTable = (DataTable)obj2;
                                if (selectedTable.TableName == updatedTable.TableName)
                                {
                                    selectedTable.Merge(updatedTable);
                                }
                            }
                        }
                    }
                    SelectedDataSet.AcceptChanges();
                }
            }

            int count = 0;

            if (dataObject is int)
            {
                count = (int)dataObject;
            }

            foreach (object obj in StatusLabels)
            {
                if (obj is ToolStripStatusLabel)
                {
                    ToolStripStatusLabel label = (ToolStripStatusLabel)obj;
                    label.Text = string.Format(SELRIVANMessage.INFO_DATAUPDATED, count);
                }
                else if (obj is BarStaticItem)
                {
                    BarStaticItem label = (BarStaticItem)obj;
                    label.Caption = string.Format(SELRIVANMessage.INFO_DATAUPDATED, count);
                }
            }

            if (SelectedBindingSource != null)
            {
                DataRowView view = (DataRowView)SelectedBindingSource.Current;
                if (view != null)
                {
                    DataRow row = view.Row;
                    string titleFormat = GetTitleFormat();
                    SetTitle(row, titleFormat);
                }
            }

            // Without a list, the current detail row is handed to SelectData again.
            if (ListDataSet == null)
            {
                DataRowView view = (DataRowView)SelectedBindingSource.Current;

                if (view != null)
                {
                    SelectData(view.Row);
                }
            }

            RaiseDataUpdated();
        }

        protected virtual string GetDeleteMethodName()
        {
            return "Delete";
        }

        /// <summary>
        /// Marks the current row Deleted in the bound table and sends that same row object; the
        /// result is null without a current row.
        /// </summary>
        protected virtual object[] GetDeleteParameters()
        {
            object[] objects = null;

            DataRowView view = (DataRowView)SelectedBindingSource.Current;
            if (view != null)
            {
                DataRow row = view.Row;

                DataRow param = row;
                // Delete on an Unchanged or Modified row marks it Deleted; on a row added since
                // the last AcceptChanges it removes the row at once.
                param.Delete();

                objects = new object[1] { param };
            }

            return objects;
        }

        protected virtual Hashtable GetDeleteHashCodes()
        {
            return new Hashtable() { { "Sender", this } };
        }

        /// <summary>
        /// Flushes editors, asks for confirmation, keeps a copy of the row as ChangedObject, then
        /// sends the delete. The copy is taken before GetDeleteParameters marks the bound row
        /// Deleted, after which its current values can no longer be read.
        /// </summary>
        protected virtual void DeleteMethod()
        {
            MethodInvoker method = new MethodInvoker(() =>
            {
                foreach (Control control in this.Controls)
                {
                    EndEditToControl(control);
                }

                IBusinessProxy proxy = IMainProxy;

                DataRow row = GetUpdatedRow();

                // Confirmation comes after the editors are flushed but before anything changes; No
                // leaves the row untouched.
                if (ConfirmDelete())
                {
                    if (row != null)
                    {
                        if (SelectedDataSet != null)
                        {
                            DataSet set = SelectedDataSet.Clone();
                            // SelectedDataSet must contain a table with the row's table name for
                            // the copy to be made.
                            DataRow newRow = set.Tables[row.Table.TableName].NewRow();
                            SELRIVAN.Common.CalviMex.CalviMex.ConvertDataRow(row, newRow);
                            ChangedObject = newRow;
                        }
                        LastFormActionMethod = FormActionMethodEnum.Delete;
                        IsCompletedLoadForm = false;

                        string methodName = GetDeleteMethodName();
                        object[] parameters = GetDeleteParameters();

                        SELRIVANBusinessProxyBase.OnWorkCompleted onCompleted = new SELRIVANBusinessProxyBase.OnWorkCompleted(DeleteWorkerCompleted);

                        // Delete stays disabled until a later CompleteLoadData evaluates it again.
                        DeleteButtonEnabled(false);

                        Hashtable codes = GetDeleteHashCodes();
                        proxy.ExecAsync(codes, onCompleted, methodName, parameters);
                    }
                }
            });

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (IsAvailableForInit())
                {
                    if (this.InvokeRequired)
                    {
                        Invoke(method);
                    }
                    else
                    {
                        method.Invoke();
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
            Cursor.Current = Cursors.Default;
        }

        protected virtual void DeleteWorkerCompleted(object sender, Hashtable methodResult)
        {
            try
            {
                bool cancelled = (bool)methodResult["Cancelled"];
                Exception exception = (Exception)methodResult["Exception"];

                if (!cancelled && exception == null)
                {
                    object dataObject = methodResult["Result"];
                    object[] parameters = (object[])methodResult["Parameters"];
                    DeleteCompleted(parameters, dataObject);
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        /// <summary>
        /// Marks the form updated and returns to View. Without a list, AcceptChanges removes the
        /// Deleted row from SelectedDataSet for good. With a list, RaiseDataUpdated reruns the
        /// query or removes matching list rows by key.
        /// </summary>
        protected virtual void DeleteCompleted(object[] paramters, object dataObject)
        {
            IsUpdated = true;

            FormMode = FormModeEnum.View;
            IsCompletedLoadForm = false;

            if (ListDataSet == null)
            {
                if (SelectedDataSet != null)
                {
                    SelectedDataSet.AcceptChanges();
                }
            }

            // The count is taken from the result only when it is a boxed int, otherwise 0.
            int count = 0;
            if (dataObject is int)
            {
                count = (int)dataObject;
            }

            foreach (object obj in StatusLabels)
            {
                if (obj is ToolStripStatusLabel)
                {
                    ToolStripStatusLabel label = (ToolStripStatusLabel)obj;
                    label.Text = string.Format(SELRIVANMessage.INFO_DATADELETED, count);
                }
                else if (obj is BarStaticItem)
                {
                    BarStaticItem label = (BarStaticItem)obj;
                    label.Caption = string.Format(SELRIVANMessage.INFO_DATADELETED, count);
                }
            }

            if (SelectedBindingSource != null)
            {
                DataRowView view = (DataRowView)SelectedBindingSource.Current;
                if (view != null)
                {
                    DataRow row = view.Row;
                    string titleFormat = GetTitleFormat();
                    SetTitle(row, titleFormat);
                }
            }

            RaiseDataUpdated();
        }

        /// <summary>
        /// Returns to View mode without asking and without cancelling pending edits, then refreshes
        /// controls and bound values.
        /// </summary>
        protected virtual void ViewMethod()
        {
            MethodInvoker method = new MethodInvoker(() =>
            {
                FormMode = FormModeEnum.View;

                if (SelectedBindingSource != null)
                {
                    DataRowView view = (DataRowView)SelectedBindingSource.Current;
                }

                CompleteLoadData();
                BindViewSetData();
            });

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (IsAvailableForInit())
                {
                    if (this.InvokeRequired)
                    {
                        Invoke(method);
                    }
                    else
                    {
                        method.Invoke();
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
            Cursor.Current = Cursors.Default;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Starts a new record: empties the detail set when it is separate from the list and turns
        /// off constraint checks. It then adds a row through the binding source, fills common add
        /// fields and defaults, and commits the row into the table with EndEdit.
        /// </summary>
        protected virtual void NewMethod()
        {
            MethodInvoker method = new MethodInvoker(() =>
            {
                FormMode = FormModeEnum.Add;
                IsCompletedLoadForm = false;
                if (SelectedBindingSource != null)
                {
                    if (SelectedDataSet != null)
                    {
                        if (SelectedDataSet != ListDataSet)
                        {
                            SelectedDataSet.Clear();
                        }
                        // With constraints off, EndEdit on a blank row with empty required or key
                        // columns does not throw.
                        SelectedDataSet.EnforceConstraints = false;

                        // AddNew appends a row and makes it Current; the lines below fill that
                        // row.
                        SelectedBindingSource.AddNew();

                        DataRowView rowView = (DataRowView)SelectedBindingSource.Current;

                        if (rowView != null)
                        {
                            DataRow row = rowView.Row;
                            if (row != null)
                            {
                                try
                                {
                                    // Errors from SetCommonFieldDataForAdd are swallowed, so a
                                    // failure there still leaves a usable blank row.
                                    row = SELRIVAN.Common.CalviMex.MBCDBCommon.SetCommonFieldDataForAdd(row);
                                }
                                catch
                                {
                                }
                            }

                            Hashtable codes = Codes;
                            // Codes are those stored by OpenForm.
                            SetDefaultNewRow(codes, row);
                        }
                    }

                    // EndEdit commits the new row to the table; if the add is cancelled,
                    // CancelMethod removes it.
                    SelectedBindingSource.EndEdit();
                }

                CompleteLoadData();
                BindViewSetData();
            });

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (IsAvailableForInit())
                {
                    if (this.InvokeRequired)
                    {
                        Invoke(method);
                    }
                    else
                    {
                        method.Invoke();
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Enters Edit mode and opens an edit on the current row. CancelMethod's CancelEdit can
        /// roll the edit back, and GetUpdatedRow commits it with EndEdit before saving.
        /// </summary>
        protected virtual void EditMethod()
        {
            MethodInvoker method = new MethodInvoker(() =>
            {
                FormMode = FormModeEnum.Edit;
                if (SelectedBindingSource != null)
                {
                    DataRowView rowView = (DataRowView)SelectedBindingSource.Current;
                    if (rowView != null)
                    {
                        rowView.BeginEdit();
                        DataRow selectedRow = rowView.Row;
                        selectedRow.BeginEdit();
                    }
                }

                CompleteLoadData();
                BindViewSetData();
            });

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (IsAvailableForInit())
                {
                    if (this.InvokeRequired)
                    {
                        Invoke(method);
                    }
                    else
                    {
                        method.Invoke();
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Asks before discarding; on Yes the form returns to View and the controls are refreshed.
        /// </summary>
        protected virtual void CancelMethod()
        {
            MethodInvoker method = new MethodInvoker(() =>
            {
                if (ConfirmCancelEdit())
                {
                    // Whether the form was adding is read before the mode changes, since
                    // afterwards the mode can no longer tell whether a new row must be removed.
                    bool wasAdding = (FormMode == FormModeEnum.Add);
                    FormMode = FormModeEnum.View;

                    if (SelectedBindingSource != null)
                    {
                        // CancelEdit discards the pending edit, and the row that AddNew created is
                        // removed, before the View state is redrawn.
                        SelectedBindingSource.CancelEdit();
                        if (wasAdding && (SelectedBindingSource.Current != null))
                        {
                            SelectedBindingSource.RemoveCurrent();
                        }
                    }

                    CompleteLoadData();
                    BindViewSetData();
                }
            });

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (IsAvailableForInit())
                {
                    if (this.InvokeRequired)
                    {
                        Invoke(method);
                    }
                    else
                    {
                        method.Invoke();
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Export button hook, empty in this class; the two-argument overload does the actual
        /// writing.
        /// </summary>
        protected virtual void ExportMethod()
        {
        }

        /// <summary>
        /// Picks the export format from the file extension, upper-cased so 'a.xls' and 'A.XLS' both
        /// match. Only .XLS, .PDF, .TXT and .RTF are written; any other extension writes nothing.
        /// Standard grids and pivot grids take the same four branches.
        /// </summary>
        protected virtual void ExportMethod(object gridObject, string fileName)
        {
            MethodInvoker method = new MethodInvoker(() =>
            {
                if (gridObject is SELRIVANGridView)
                {
                    SELRIVANGridView grid = (SELRIVANGridView)gridObject;

                    string name = SELRIVANFileCommon.GetFileName(fileName);
                    string extension = Path.GetExtension(name).ToUpper();

                    if (extension.Equals(".XLS"))
                    {
                        XlsExportOptions options = new XlsExportOptions();
                        // Native XLS output is requested for the Excel export.
                        options.UseNativeFormat = true;
                        grid.ExportToXls(fileName, options);
                    }
                    else if (extension.Equals(".PDF"))
                    {
                        grid.ExportToPdf(fileName);
                    }
                    else if (extension.Equals(".TXT"))
                    {
                        TextExportOptions options = new TextExportOptions();
                        // Text export quotes string values that contain the separator, so such
                        // values are not split into two fields.
                        options.QuoteStringsWithSeparators = true;
                        grid.ExportToText(fileName, options);
                    }
                    else if (extension.Equals(".RTF"))
                    {
                        grid.ExportToRtf(fileName);
                    }
                }
                else if (gridObject is SELRIVANPivotGridControl)
                {
                    SELRIVANPivotGridControl grid = (SELRIVANPivotGridControl)gridObject;

                    string name = SELRIVANFileCommon.GetFileName(fileName);
                    string extension = Path.GetExtension(name).ToUpper();

                    if (extension.Equals(".XLS"))
                    {
                        XlsExportOptions options = new XlsExportOptions();
                        options.UseNativeFormat = true;
                        grid.ExportToXls(fileName, options);
                    }
                    else if (extension.Equals(".PDF"))
                    {
                        grid.ExportToPdf(fileName);
                    }
                    else if (extension.Equals(".TXT"))
                    {
                        TextExportOptions options = new TextExportOptions();
                        options.QuoteStringsWithSeparators = true;
                        grid.ExportToText(fileName, options);
                    }
                    else if (extension.Equals(".RTF"))
                    {
                        grid.ExportToRtf(fileName);
                    }
                }
            });

            try
            {
                if (IsAvailableForInit())
                {
                    if (this.InvokeRequired)
                    {
                        Invoke(method);
                    }
                    else
                    {
                        method.Invoke();
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        /// <summary>
        /// Points an already registered watcher at a new folder and fills its list at once; unknown
        /// list names are ignored.
        /// </summary>
        protected virtual void InitFileSystemWatcherPath(string listName, string path)
        {
            if(FileSystemWatchers.Contains(listName))
            {
                FileSystemWatcherManager manager = (FileSystemWatcherManager)FileSystemWatchers[listName];
                FileSystemWatcher watcher = manager.Watcher;
                watcher.Path = path;
                RefreshFolderList(listName, manager);
            }
        }

        /// <summary>
        /// Finds the manager that owns the watcher raising the event and refreshes that list.
        /// Created, Deleted and Renamed follow the same pattern, each with its own overridable
        /// hook.
        /// </summary>
        protected virtual void FileSystemWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            foreach (DictionaryEntry de in FileSystemWatchers)
            {
                FileSystemWatcherManager manager = (FileSystemWatcherManager)de.Value;
                // sender.Equals matches the exact watcher object, so several lists can each have
                // their own watcher.
                if (sender.Equals(manager.Watcher))
                {
                    string listName = (string)de.Key;
                    FileSystemChangedMethod(listName, manager, e);
                }
            }
        }

        protected virtual void FileSystemChangedMethod(string listName, FileSystemWatcherManager manager, FileSystemEventArgs e)
        {
            RefreshFolderList(listName, manager);
        }

        protected virtual void FileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            foreach (DictionaryEntry de in FileSystemWatchers)
            {
                FileSystemWatcherManager manager = (FileSystemWatcherManager)de.Value;
                if (sender.Equals(manager.Watcher))
                {
                    string listName = (string)de.Key;
                    FileSystemCreatedMethod(listName, manager, e);
                }
            }
        }

        protected virtual void FileSystemCreatedMethod(string listName, FileSystemWatcherManager manager, FileSystemEventArgs e)
        {
            RefreshFolderList(listName, manager);
        }

        protected virtual void FileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            foreach (DictionaryEntry de in FileSystemWatchers)
            {
                FileSystemWatcherManager manager = (FileSystemWatcherManager)de.Value;
                if (sender.Equals(manager.Watcher))
                {
                    string listName = (string)de.Key;
                    FileSystemDeletedMethod(listName, manager, e);
                }
            }
        }

        protected virtual void FileSystemDeletedMethod(string listName, FileSystemWatcherManager manager, FileSystemEventArgs e)
        {
            RefreshFolderList(listName, manager);
        }

        protected virtual void FileSystemWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            foreach (DictionaryEntry de in FileSystemWatchers)
            {
                FileSystemWatcherManager manager = (FileSystemWatcherManager)de.Value;
                if (sender.Equals(manager.Watcher))
                {
                    string listName = (string)de.Key;
                    FileSystemRenamedMethod(listName, manager, e);
                }
            }
        }

        protected virtual void FileSystemRenamedMethod(string listName, FileSystemWatcherManager manager, RenamedEventArgs e)
        {
            RefreshFolderList(listName, manager);
        }

        /// <summary>
        /// Syncs a list box with the folder's file names without clearing it. Names no longer on
        /// disk are removed, new names appended, and existing ones keep their place. Example: list
        /// {a, b} and folder {b, c} give {b, c}. The container title is updated afterwards.
        /// </summary>
        protected virtual void RefreshFolderList(string listName, FileSystemWatcherManager manager)
        {
            try
            {
                FileSystemWatcher watcher = manager.Watcher;
                // A watcher with no path leaves the list and title as they are.
                if (!string.IsNullOrEmpty(watcher.Path))
                {
                    string[] fileNames = SELRIVANFileCommon.FindFileNames(watcher.Path, (string)null);

                    object listObject = manager.ListObject;
                    if (listObject is SELRIVANListBoxControl)
                    {
                        SELRIVANListBoxControl listControl = (SELRIVANListBoxControl)listObject;

                        // Removals are collected first because Items cannot change while it is
                        // being enumerated.
                        ArrayList removeArray = new ArrayList();

                        foreach (object obj in listControl.Items)
                        {
                            string flnm = (string)obj;

                            bool isRemove = true;

                            foreach (string filename in fileNames)
                            {
                                if (flnm == filename)
                                {
                                    isRemove = false;
                                    break;
                                }
                            }

                            if (isRemove)
                            {
                                removeArray.Add(flnm);
                            }
                        }

                        foreach (object obj in removeArray)
                        {
                            string flnm = (string)obj;
                            listControl.Items.Remove(flnm);
                        }
                        foreach (string flnm in fileNames)
                        {
                            bool isAlreadyExsist = false;
                            foreach (object obj in listControl.Items)
                            {
                                string flnm2 = (string)obj;
                                if (flnm == flnm2)
                                {
                                    isAlreadyExsist = true;
                                    break;
                                }
                            }
                            if (!isAlreadyExsist)
                            {
                                listControl.Items.Add(flnm);
                            }
                        }
                    }

                    string title = manager.ContainerDefautTitle;
                    if(fileNames.Length > 0)
                    {
                        // ITEM_TABFORMAT gets the default title and the file count; with no files
                        // the default title is shown unchanged.
                        title = string.Format(SELRIVANMessage.ITEM_TABFORMAT, title, fileNames.Length);
                    }
                    manager.SetContainerTitle(title);
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// SetFormEvent attaches this handler to the list's DragEnter event; it finds the manager
        /// for the list and sets the allowed drop effect.
        /// </summary>
        protected virtual void FileViewer_DragDrop(object sender, DragEventArgs e)
        {
            foreach (DictionaryEntry de in FileSystemWatchers)
            {
                FileSystemWatcherManager manager = (FileSystemWatcherManager)de.Value;
                if (sender.Equals(manager.ListObject))
                {
                    string listName = (string)de.Key;
                    FileViewerDragDropMethod(listName, manager, e);
                }
            }
        }

        protected virtual void FileViewerDragDropMethod(string listName, FileSystemWatcherManager manager, DragEventArgs e)
        {
            try
            {
                // The drop is allowed only when file paths are being dragged.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.All;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        /// <summary>
        /// SetFormEvent attaches this handler to the list's DragDrop event; it finds the manager
        /// for the list and copies the dropped files.
        /// </summary>
        protected virtual void FileViewer_DragEnter(object sender, DragEventArgs e)
        {
            foreach (DictionaryEntry de in FileSystemWatchers)
            {
                FileSystemWatcherManager manager = (FileSystemWatcherManager)de.Value;
                if (sender.Equals(manager.ListObject))
                {
                    string listName = (string)de.Key;
                    FileViewerDragEnterMethod(listName, manager, e);
                }
            }
        }

        /// <summary>
        /// Copies dropped files into the watched folder, skipping directories. A target that
        /// already exists raises an error that ends the loop, so files after it in the drop are not
        /// copied while earlier ones stay copied.
        /// </summary>
        protected virtual void FileViewerDragEnterMethod(string listName, FileSystemWatcherManager manager, DragEventArgs e)
        {
            try
            {
                FileSystemWatcher watcher = manager.Watcher;
                string targetPath = watcher.Path;

                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                // A trailing separator lets file names be appended directly; for example 'D:\docs'
                // becomes 'D:\docs\'.
                if (!targetPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    targetPath = targetPath + Path.DirectorySeparatorChar;
                }
                foreach (string sourceFileName in files)
                {
                    if (!SELRIVANFileCommon.ExistDirectory(sourceFileName))
                    {
                        string filename = SELRIVANFileCommon.GetFileName(sourceFileName);
                        string targetFileName = targetPath + filename;

                        if (SELRIVANFileCommon.ExistFile(targetFileName))
                        {
                            throw new Exception(string.Format(SELRIVANMessage.ERR_EXISTFILENAME, filename));
                        }
                        else
                        {
                            SELRIVANFileCommon.CopyFile(sourceFileName, targetFileName, true);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        /// <summary>
        /// Validation hook called by AddMethod and UpdateMethod after the editors are flushed;
        /// returning false stops the save before anything is sent. Always true in this class.
        /// </summary>
        protected virtual bool IsValid()
        {
            return IsValid(true);
        }

        protected virtual bool IsValid(bool isMoveFocus)
        {
            bool result = true;

            return result;
        }

        /// <summary>
        /// Registers or replaces the permit entry for a control; the mode given decides whether
        /// ControlEnabled checks 'write' (Add, Edit) or 'read' permission for formName.
        /// </summary>
        protected virtual void AddPermitControls(object controlObject, string formName, FormModeEnum formMode)
        {
            Hashtable controlTable = new Hashtable();
            controlTable["FormName"] = formName;
            controlTable["FormMode"] = formMode;

            PermitControls[controlObject] = controlTable;
        }

        /// <summary>
        /// Focuses the control chosen by GetFirstTabControl, if any; called on every
        /// CompleteLoadData.
        /// </summary>
        protected virtual void SetFirstTabControlFocus()
        {
            Control control = GetFirstTabControl(this);
            if (control != null)
            {
                control.Focus();
            }
        }

        /// <summary>
        /// Scans only the form's direct children and picks the one with the highest TabIndex.
        /// SELRIVANTextEdit and SELRIVANCalcEdit count even when TabStop is off, other controls
        /// only with TabStop on. The control argument is used only in the comparison at the end.
        /// Example: children with TabIndex 0, 3 and 5, all tab stops, give the one with 5.
        /// </summary>
        Control GetFirstTabControl(Control control)
        {
            Control tabControl = control;

            Control foundControl = null;
            int maxTabindex = -1;
            foreach (Control childControl in this.Controls)
            {
                if (childControl is SELRIVANTextEdit)
                {
                    SELRIVANTextEdit textEdit = (SELRIVANTextEdit)childControl;
                    if (textEdit.TabIndex > maxTabindex)
                    {
                        maxTabindex = textEdit.TabIndex;
                        foundControl = textEdit;
                    }
                }
                else if (childControl is SELRIVANCalcEdit)
                {
                    SELRIVANCalcEdit textEdit = (SELRIVANCalcEdit)childControl;
                    if (textEdit.TabIndex > maxTabindex)
                    {
                        maxTabindex = textEdit.TabIndex;
                        foundControl = textEdit;
                    }
                }
                else
                {
                    if (childControl.TabStop)
                    {
                        if (childControl.TabIndex > maxTabindex)
                        {
                            maxTabindex = childControl.TabIndex;
                            foundControl = childControl;
                        }
                    }
                }
            }

            // This form derives from ValnoVelBase, so the found control is returned; it is null
            // when no child qualifies, which SetFirstTabControlFocus checks.
            if ((control is Form) && (!(control is ValnoVelBase)))
            {
                if(control.TabIndex > foundControl.TabIndex)
                {
                    tabControl = foundControl;
                }
            }
            else
            {
                tabControl = foundControl;
            }

            return tabControl;
        }

        /// <summary>
        /// Returns the form's current Text; since SetTitle overwrites Text, each call uses the last
        /// formatted title as the template.
        /// </summary>
        protected virtual string GetTitleFormat()
        {
            string result = this.Text;
            return result;
        }

        /// <summary>
        /// Builds the title from format and the row through CalviMex.ReplaceDataRowFormat and shows
        /// it as the form's text.
        /// </summary>
        public virtual void SetTitle(DataRow row, string format)
        {
            string text = format;
            text = SELRIVAN.Common.CalviMex.CalviMex.ReplaceDataRowFormat(row, format);

            this.Text = text;
        }

        /// <summary>
        /// Used by row-change guards and by Cancel; only an explicit Yes to the warning returns
        /// true.
        /// </summary>
        protected virtual bool ConfirmCancelEdit()
        {
            bool result;
            if (WarningQuestionMessageBox(SELRIVANMessage.CONFIRM_CANCELEDIT) == DialogResult.Yes)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Only an explicit Yes to the delete warning returns true.
        /// </summary>
        protected virtual bool ConfirmDelete()
        {
            bool result = false;

            if (WarningQuestionMessageBox(SELRIVANMessage.CONFIRM_DELETE) == DialogResult.Yes)
            {
                result = true;
            }
            return result;
        }


        /// <summary>
        /// Close raises FormClosing, so CanClose can still stop the close.
        /// </summary>
        public virtual void CloseMethod()
        {
            Close();
        }


        /// <summary>
        /// Closing from Add or Edit needs a Yes to discard unsaved work; View and Disable close
        /// without asking. FormClosing calls this, so No cancels the close.
        /// </summary>
        public virtual bool CanClose()
        {
            bool result = false;

            if ((FormMode == FormModeEnum.Add) || (FormMode == FormModeEnum.Edit))
            {
                if (WarningQuestionMessageBox(SELRIVANMessage.CONFIRM_CLOSEWITHNOSAVE) == DialogResult.Yes)
                {
                    result = true;
                }
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Always true in this class; nothing is done here.
        /// </summary>
        public virtual bool Relogin()
        {
            bool result = true;
            return result;
        }

        /// <summary>
        /// With a list present, refreshes it according to FormActionAfterUpdate using the recorded
        /// action and changed object; without a list the completed handlers reload the detail
        /// themselves.
        /// </summary>
        protected virtual void RaiseDataUpdated()
        {
            if (ListDataSet != null)
            {
                FindLastQuery(LastFormActionMethod, ChangedObject);
            }
        }
        #endregion

        #region FormManager

        /// <summary>
        /// Default opening: read permission is checked first, then the form opens in View mode with
        /// empty codes. Any failure is shown and the result is false.
        /// </summary>
        public virtual bool OpenForm()
        {
            bool result = false;
            try
            {
                Hashtable codes = GetPermissionCodes();
                if (!HasReadPermission(codes))
                {
                    throw new Exception(SELRIVANMessage.ERR_NOREADPERMISSION);
                }
                result = OpenForm(FormModeEnum.View, new Hashtable());
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
            return result;
        }

        /// <summary>
        /// Raised by LoadListTableData while it reloads; GridAfterRowSelectMethod and
        /// SelectedBindingSource_PositionChanged ignore row changes while it is set.
        /// </summary>
        protected bool _IsCompleteLoadData = false;
        public bool IsUpdated
        {
            get
            {
                return _IsUpdated;
            }

            set
            {
                _IsUpdated = value;
            }
        }

        protected Hashtable Codes
        {
            get
            {
                return _Codes;
            }
            set
            {
                _Codes = value;
            }
        }

        public Hashtable FormCodes
        {
            get
            {
                return _FormCodes;
            }
            set
            {
                _FormCodes = value;
            }
        }
        /// <summary>
        /// Order matters: permissions come first (write for Add and Edit, read always), then the
        /// mode and codes are stored. Unless 'NoInit' is true, events are wired and init runs; then
        /// permit controls are checked, base data filled, an optional search run, and the
        /// after-open hook called. Any exception is shown and returns false. Example: codes
        /// {AutoFind=false} skip Find even when IsAutoFindMode is true.
        /// </summary>
        public virtual bool OpenForm(FormModeEnum formMode, Hashtable codes)
        {
            bool result = false;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                IsCompletedLoadForm = false;

                Hashtable permitCodes = GetPermissionCodes();
                if ((formMode == FormModeEnum.Add) ||
                    (formMode == FormModeEnum.Edit))
                {
                    if (!HasWritePermission(permitCodes))
                    {
                        throw new Exception(SELRIVANMessage.ERR_NOWRITEPERMISSION);
                    }
                }
                if (!HasReadPermission(permitCodes))
                {
                    throw new Exception(SELRIVANMessage.ERR_NOREADPERMISSION);
                }
                
                FormMode = formMode;
                Codes = codes;

                bool noInit = false;
                // 'NoInit' must hold a bool; true skips both event wiring and InitForm.
                if (codes.Contains("NoInit"))
                {
                    noInit = (bool)codes["NoInit"];
                }

                if (!noInit)
                {
                    // Event wiring runs before init, so the handlers exist before an async init
                    // finishes and the grids refresh.
                    InitFormExec(formMode, codes);
                    InitFormMethod(formMode, codes);
                }

                // Runs after the init calls, so with synchronous init any permit entries added by
                // InitForm are checked too; with async init, InitForm may still be running.
                CheckPermitControls();

                BeforeOpenForm(formMode, codes);
                FillBaseData(formMode, codes);

                // An explicit AutoFind code wins over IsAutoFindMode; only when the code is absent
                // does the mode decide.
                if (codes.Contains(AUTOFIND_PARAM))
                {
                    // Convert.ToBoolean accepts a bool, or text such as 'true'.
                    bool autoFind = Convert.ToBoolean(codes[AUTOFIND_PARAM]);
                    if (autoFind)
                    {
                        Find();
                    }
                }
                else if(IsAutoFindMode)
                {
                    Find();
                }

                AfterOpenForm(formMode, codes);

                // New goes through ControlEnabled again, so only the status and permit checks can
                // keep it off after a View open.
                if (formMode == FormModeEnum.View)
                {
                    NewButtonEnabled(true);
                }

                result = true;
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
            Cursor.Current = Cursors.Default;

            return result;
        }

        /// <summary>
        /// In async mode InitForm runs on a BackgroundWorker thread, so it must not touch controls
        /// directly, and OpenForm goes on before it finishes. RunWorkerCompleted then calls
        /// InitFormCompleted, which for a worker started from the UI thread runs back on that
        /// thread.
        /// </summary>
        void InitFormMethod(FormModeEnum formMode, Hashtable codes)
        {
            if (!IsAsyncInitMode)
            {
                InitForm(formMode, codes);
                InitFormCompleted();
            }
            else
            {
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(InitForm_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(InitForm_RunWorkerCompleted);

                // Mode and codes travel to the worker packed in one Hashtable, since
                // RunWorkerAsync takes a single argument.
                Hashtable argsTable = new Hashtable();
                argsTable["FormMode"] = formMode;
                argsTable["Codes"] = codes;
                worker.RunWorkerAsync(argsTable);
            }
        }

        protected delegate void InitMethodDelegate(object dataObject);

        /// <summary>
        /// Unpacks the mode and codes and runs InitForm on the worker thread; its exceptions are
        /// caught here, so RunWorkerCompleted still runs and the grids are refreshed.
        /// </summary>
        void InitForm_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Hashtable argsTable = (Hashtable)e.Argument;
                Hashtable codes = (Hashtable)argsTable["Codes"];
                FormModeEnum formMode = (FormModeEnum)argsTable["FormMode"];

                InitForm(formMode, codes);
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        protected virtual void InitFormExec(FormModeEnum formMode, Hashtable codes)
        {
            SetFormEvent();
        }

        /// <summary>
        /// Initialisation hook for derived forms, run inline or on a worker depending on
        /// IsAsyncInitMode; empty here.
        /// </summary>
        protected virtual void InitForm(FormModeEnum formMode, Hashtable codes)
        {
        }

        protected virtual void InitForm_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            InitFormCompleted();
        }

        /// <summary>
        /// Refreshes every registered grid view so it shows data loaded by InitForm.
        /// </summary>
        protected virtual void InitFormCompleted()
        {
            foreach (object obj in ListGrids)
            {
                if (obj is SELRIVANGridView)
                {
                    SELRIVANGridView grid = (SELRIVANGridView)obj;
                    grid.RefreshData();
                }
            }
        }

        /// <summary>
        /// Attaches handlers to every registered grid, button, position control, waiting form and
        /// watcher. ToolStrip items get the EventArgs handlers and bar items the ItemClick ones;
        /// objects of other types get none. The body runs only on the first call, so objects added
        /// to the lists later get no handlers.
        /// </summary>
        protected virtual void SetFormEvent()
        {
            if (_IsFirstTimeInit)
            {
                foreach (object obj in ListGrids)
                {
                    if (obj is SELRIVANGridView)
                    {
                        SELRIVANGridView grid = (SELRIVANGridView)obj;
                        // Row guard, double-click and focus change are wired on each grid view;
                        // the focus change drives detail loading.
                        grid.BeforeLeaveRow += new RowAllowEventHandler(Grid_BeforeLeaveRow);
                        grid.DoubleClick += new EventHandler(Grid_DoubleClick);
                        grid.FocusedRowChanged += new FocusedRowChangedEventHandler(Grid_FocusedRowChanged);
                    }
                }
                
                foreach (object obj in AddButtons)
                {
                    if (obj is ToolStripButton)
                    {
                        ToolStripButton item = (ToolStripButton)obj;
                        item.Click += new EventHandler(Add_Click);
                    }
                    else if (obj is BarButtonItem)
                    {
                        BarButtonItem item = (BarButtonItem)obj;
                        item.ItemClick += new ItemClickEventHandler(BarAdd_Click);
                    }
                }
                foreach (object obj in UpdateButtons)
                {
                    if (obj is ToolStripButton)
                    {
                        ToolStripButton item = (ToolStripButton)obj;
                        item.Click += new EventHandler(Update_Click);
                    }
                    else if (obj is BarButtonItem)
                    {
                        BarButtonItem item = (BarButtonItem)obj;
                        item.ItemClick += new ItemClickEventHandler(BarUpdate_Click);
                    }
                }
                foreach (object obj in DeleteButtons)
                {
                    if (obj is ToolStripButton)
                    {
                        ToolStripButton item = (ToolStripButton)obj;
                        item.Click += new EventHandler(Delete_Click);
                    }
                    else if (obj is BarButtonItem)
                    {
                        BarButtonItem item = (BarButtonItem)obj;
                        item.ItemClick += new ItemClickEventHandler(BarDelete_Click);
                    }
                }
                foreach (object obj in ViewButtons)
                {
                    if (obj is ToolStripButton)
                    {
                        ToolStripButton item = (ToolStripButton)obj;
                        item.Click += new EventHandler(View_Click);
                    }
                    else if (obj is BarButtonItem)
                    {
                        BarButtonItem item = (BarButtonItem)obj;
                        item.ItemClick += new ItemClickEventHandler(BarView_Click);
                    }
                }
                foreach (object obj in NewButtons)
                {
                    if (obj is ToolStripButton)
                    {
                        ToolStripButton item = (ToolStripButton)obj;
                        item.Click += new EventHandler(New_Click);
                    }
                    else if (obj is BarButtonItem)
                    {
                        BarButtonItem item = (BarButtonItem)obj;
                        item.ItemClick += new ItemClickEventHandler(BarNew_Click);
                    }
                }
                foreach (object obj in EditButtons)
                {
                    if (obj is ToolStripButton)
                    {
                        ToolStripButton item = (ToolStripButton)obj;
                        item.Click += new EventHandler(Edit_Click);
                    }
                    else if (obj is BarButtonItem)
                    {
                        BarButtonItem item = (BarButtonItem)obj;
                        item.ItemClick += new ItemClickEventHandler(BarEdit_Click);
                    }
                }
                foreach (object obj in CancelButtons)
                {
                    if (obj is ToolStripButton)
                    {
                        ToolStripButton item = (ToolStripButton)obj;
                        item.Click += new EventHandler(Cancel_Click);
                    }
                    else if (obj is BarButtonItem)
                    {
                        BarButtonItem item = (BarButtonItem)obj;
                        item.ItemClick += new ItemClickEventHandler(BarCancel_Click);
                    }
                }
                foreach (object obj in FindButtons)
                {
                    if (obj is ToolStripButton)
                    {
                        ToolStripButton item = (ToolStripButton)obj;
                        item.Click += new EventHandler(Find_Click);
                    }
                    else if (obj is BarButtonItem)
                    {
                        BarButtonItem item = (BarButtonItem)obj;
                        item.ItemClick += new ItemClickEventHandler(BarFind_Click);
                    }
                }
                foreach (object obj in CloseButtons)
                {
                    if (obj is ToolStripButton)
                    {
                        ToolStripButton item = (ToolStripButton)obj;
                        item.Click += new EventHandler(Close_Click);
                    }
                    else if (obj is BarButtonItem)
                    {
                        BarButtonItem item = (BarButtonItem)obj;
                        item.ItemClick += new ItemClickEventHandler(BarClose_Click);
                    }
                }
                foreach (object obj in ExportButtons)
                {
                    if (obj is ToolStripButton)
                    {
                        ToolStripButton item = (ToolStripButton)obj;
                        item.Click += new EventHandler(Export_Click);
                    }
                    else if (obj is BarButtonItem)
                    {
                        BarButtonItem item = (BarButtonItem)obj;
                        item.ItemClick += new ItemClickEventHandler(BarExport_Click);
                    }
                }
                foreach (object obj in MoveFirstButtons)
                {
                    if (obj is ToolStripButton)
                    {
                        ToolStripButton item = (ToolStripButton)obj;
                        item.Click += new EventHandler(MoveFirst_Click);
                    }
                    else if (obj is BarButtonItem)
                    {
                        BarButtonItem item = (BarButtonItem)obj;
                        item.ItemClick += new ItemClickEventHandler(BarMoveFirst_Click);
                    }
                }
                foreach (object obj in MovePreviousButtons)
                {
                    if (obj is ToolStripButton)
                    {
                        ToolStripButton item = (ToolStripButton)obj;
                        item.Click += new EventHandler(MovePrevious_Click);
                    }
                    else if (obj is BarButtonItem)
                    {
                        BarButtonItem item = (BarButtonItem)obj;
                        item.ItemClick += new ItemClickEventHandler(BarMovePrevious_Click);
                    }
                }
                foreach (object obj in MoveNextButtons)
                {
                    if (obj is ToolStripButton)
                    {
                        ToolStripButton item = (ToolStripButton)obj;
                        item.Click += new EventHandler(MoveNext_Click);
                    }
                    else if (obj is BarButtonItem)
                    {
                        BarButtonItem item = (BarButtonItem)obj;
                        item.ItemClick += new ItemClickEventHandler(BarMoveNext_Click);
                    }
                }
                foreach (object obj in MoveLastButtons)
                {
                    if (obj is ToolStripButton)
                    {
                        ToolStripButton item = (ToolStripButton)obj;
                        item.Click += new EventHandler(MoveLast_Click);
                    }
                    else if (obj is BarButtonItem)
                    {
                        BarButtonItem item = (BarButtonItem)obj;
                        item.ItemClick += new ItemClickEventHandler(BarMoveLast_Click);
                    }
                }
                // ToolStrip text boxes react when they lose focus, bar editors on each
                // EditValueChanged.
                foreach (object obj in SelectedPositionControls)
                {
                    if (obj is ToolStripTextBox)
                    {
                        ToolStripTextBox textBox = (ToolStripTextBox)obj;
                        textBox.LostFocus += new EventHandler(SelectedPosition_LostFocus);
                    }
                    else if (obj is BarEditItem)
                    {
                        BarEditItem textEdit = (BarEditItem)obj;
                        textEdit.EditValueChanged += new EventHandler(BarSelectedPosition_EditValueChanged);
                    }
                }
                // Only WaitingFormBase instances already in LoadingWaitingForms when this runs get
                // OnFindCancel attached.
                foreach (Object obj in LoadingWaitingForms)
                {
                    if (obj is WaitingFormBase)
                    {
                        WaitingFormBase waitingFormBase = (WaitingFormBase)obj;
                        waitingFormBase.OnCancel += new EventHandler(OnFindCancel);
                    }
                }
                // Each watcher's four file events are routed to the matching handlers, which find
                // the owning manager by sender.
                foreach (DictionaryEntry de in FileSystemWatchers)
                {
                    FileSystemWatcherManager manager = (FileSystemWatcherManager)de.Value;
                    FileSystemWatcher watcher = manager.Watcher;
                    watcher.Changed += new FileSystemEventHandler(FileSystemWatcher_Changed);
                    watcher.Created += new FileSystemEventHandler(FileSystemWatcher_Created);
                    watcher.Deleted += new FileSystemEventHandler(FileSystemWatcher_Deleted);
                    watcher.Renamed += new RenamedEventHandler(FileSystemWatcher_Renamed);

                    if (manager.ListObject != null)
                    {
                        object listObject = manager.ListObject;
                        if (listObject is SELRIVANListBoxControl)
                        {
                            SELRIVANListBoxControl listControl = (SELRIVANListBoxControl)listObject;
                            // The list's DragEnter goes to FileViewer_DragDrop, which sets the
                            // drop effect, and its DragDrop goes to FileViewer_DragEnter, which
                            // copies the files.
                            listControl.DragEnter += new DragEventHandler(FileViewer_DragDrop);
                            listControl.DragDrop += new DragEventHandler(FileViewer_DragEnter);
                        }
                    }
                }
                // Without list grids, the detail source's own PositionChanged drives
                // OnSelectedDataChanged instead.
                if (ListGrids.Count == 0)
                {
                    if (SelectedBindingSource != null)
                    {
                        SelectedBindingSource.PositionChanged += new EventHandler(SelectedBindingSource_PositionChanged);
                    }
                }
            }
            _IsFirstTimeInit = false;
        }

        /// <summary>
        /// Returning a form makes Find show it modally until the search completes, fails or is
        /// cancelled; null shows nothing.
        /// </summary>
        protected virtual Form GetLoadWaitingForm()
        {
            return null;
        }

        /// <summary>
        /// Hooks run by OpenForm in this order: BeforeOpenForm, FillBaseData, then the optional
        /// Find, then AfterOpenForm; all are empty here.
        /// </summary>
        protected virtual void BeforeOpenForm(FormModeEnum formMode, Hashtable codes)
        {
        }

        protected virtual void FillBaseData(FormModeEnum formMode, Hashtable codes)
        {
        }

        protected virtual void AfterOpenForm(FormModeEnum formMode, Hashtable codes)
        {
        }

        #endregion
        #endregion
        #endregion

        #region 생성자
        /// <summary>
        /// Hooks the form's own closing events, so every derived form gets the unsaved-changes
        /// prompt and the DialogResult mapping.
        /// </summary>
        public MBCDBFormBase()
            : base()
        {
            InitializeComponent();

            this.FormClosing += new FormClosingEventHandler(MBCDBFormBase_FormClosing);
            this.FormClosed += new FormClosedEventHandler(MBCDBFormBase_FormClosed);

        }

        /// <summary>
        /// Runs for every close path, including CloseMethod and the window's close box, so unsaved
        /// Add or Edit work always meets CanClose.
        /// </summary>
        protected virtual void MBCDBFormBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // 폼을 종료 해도 되는지 체크
                if (!this.CanClose())
                {
                    // 폼 닫힘 취소
                    e.Cancel = true;
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }
        }

        /// <summary>
        /// Sets DialogResult from IsUpdated: OK after any successful add, update or delete, Cancel
        /// otherwise; it also resets the cursor set in FormClosing.
        /// </summary>
        protected virtual void MBCDBFormBase_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (IsUpdated)
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            catch (Exception exception)
            {
                ErrorMessageBox(exception);
            }

            Cursor.Current = Cursors.Default;
        }
        
        #endregion
    }
}
