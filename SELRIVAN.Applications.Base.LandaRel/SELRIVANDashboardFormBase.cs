using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using SELRIVAN.Common.CalviMex.Interfaces;
using static SELRIVAN.Common.CalviMex.SELRIVANBusinessProxyBase;
using SELRIVAN.Common.CalviMex.Common;
using SELRIVAN.Common.EvtaRen;

namespace SELRIVAN.Applications.Base.LandaRel
{
	/// <summary>
	/// Summary description for SELRIVANDashboardFormBase.
	/// </summary>
	public class SELRIVANDashboardFormBase : SELRIVAN.Applications.Base.LandaRel.MBCDBFormBase
	{
		#region Init
		/// <summary>
		/// FormMode Như chế độ mặc định khi tạo đối tượng Form
		/// </summary>
		protected override FormModeEnum FormMode
		{
			get
			{
				return base.FormMode;
			}
			set
			{
				// Add and Edit put every list in Disabled, so while the main record is being
				// edited the lists cannot be searched or browsed; only Find turns them back on.
				FormModeEnum formMode = value;
				//điều chỉnh theo FormMode bởi lớp kế thừa
				switch (formMode)
				{
					case FormModeEnum.Add:
						// The list modes are set before base.FormMode so that any refresh the base
						// setter triggers already sees the new list modes.
						SetDetailFormMode(FormModeEnum.Disabled);
						break;
					case FormModeEnum.Edit:
						SetDetailFormMode(FormModeEnum.Disabled);
						break;
					case FormModeEnum.Find:
						SetDetailFormMode(FormModeEnum.Find);
						break;
					case FormModeEnum.Disabled:
						SetDetailFormMode(FormModeEnum.Disabled);
						break;
				}
				// A mode not listed, such as View, leaves the list modes as they were and changes
				// only the form's own mode.
				base.FormMode = formMode;
			}
		}

		/// <summary>
		/// Đối tượng Proxy truy vấn tương ứng từng List
		/// </summary>
		/// <param name="listName">Tên đối tượng truy vấn</param>
		/// <returns>Proxy</returns>
		public virtual IBusinessProxy GetDetailIMainProxy(string listName)
		{
			return null;
		}

		/// <summary>
		/// Thiết lập FormMode cho tất cả các List
		/// </summary>
		/// <param name="formMode">FormMode</param>
		protected void SetDetailFormMode(FormModeEnum formMode)
		{
			// The default is updated as well, so a list name added after this call and missing
			// from the table still reads this mode through GetDetailFormMode.
			foreach (object listName in DetailListNames)
			{
				_DetailFormModes[listName] = formMode;
			}
			_DetailDefaultFormMode = formMode;
		}

		/// <summary>
		/// Thiết lập FormMode cho một List
		/// </summary>
		/// <param name="listName">Tên đối tượng</param>
		/// <param name="formMode">FormMode</param>
		protected void SetDetailFormMode(string listName, FormModeEnum formMode)
		{
			// Hashtable's indexer already adds missing keys, so both branches end the same way:
			// the list ends up with this mode.
			if (!_DetailFormModes.Contains(listName))
			{
				_DetailFormModes.Add(listName, formMode);
			}
			else
			{
				_DetailFormModes[listName] = formMode;
			}
		}

		/// <summary>
		/// Lấy FormMode của một List
		/// </summary>
		/// <param name="listName">Tên đối tượng</param>
		/// <returns>FormMode</returns>
		protected FormModeEnum GetDetailFormMode(string listName)
		{
			// A list with no mode of its own falls back to the last mode set for all lists, which
			// starts as Disabled.
			FormModeEnum formMode = _DetailDefaultFormMode;
			if (_DetailFormModes.Contains(listName))
			{
				formMode = (FormModeEnum)_DetailFormModes[listName];
			}
			return formMode;
		}

		private ArrayList _DetailListNames = new ArrayList();
		//Danh sách Tên đối tượng dữ liệu (List) như: dmChuongLoai, CMLoai, ...
		private FormModeEnum _DetailDefaultFormMode = FormModeEnum.Disabled;
		//FormMode mặc định các Detail.
		private Hashtable _DetailFormModes = new Hashtable();
		//FormMode tương ứng từng List.
		private Hashtable _DetailCodes = new Hashtable();
		//Dictionary chứa tham biến khi mở Form. Ví dụ: ctsach - 25
		private Hashtable _DetailListDataSets = new Hashtable();
//DataSet tương ứng từng List chứa thông tin cấu trúc dữ liệu và dữ liệu của chính.
		private Hashtable _DetailListBindingSources = new Hashtable();
//BindingSource tương ứng từng List
		private Hashtable _DetailLastMethodNames = new Hashtable();
		//Tên phương thức find cuối cùng
		private Hashtable _DetailLastQueryDataSets = new Hashtable();
		//QueryDataSet cuối cùng
		private Hashtable _DetailLastQueryDataSet2s = new Hashtable();
		//QueryDataSet 2 cuối cùng
		private Hashtable _DetailListGridss = new Hashtable();//Dictionary những Đối tượng Lưới dữ liệu
		private Hashtable _DetailFindButtonss = new Hashtable();//Dictionary những Nút tìm kiếm
		private Hashtable _DetailViewButtonss = new Hashtable();//Dictionary những Nút Xem chi tiết
		private Hashtable _DetailNewButtonss = new Hashtable();//Dictionary những Nút tạo mới
		private Hashtable _DetailExportButtonss = new Hashtable();//Dictionary những Nút xuất dữ liệu
		/// <summary>
		/// False applies read-only to the list's own registered controls only; true walks every
		/// control on the form.
		/// </summary>
		private bool _DetailControlAllReadOnlyObjects = false;
		//Mặc định loại chỉ duyệt riêng Control của khung (True: Tất cả Control)
		private Hashtable _DetailFormActionAfterUpdateEnums = new Hashtable();
		//Hàm Find cuối cùng sau khi hàm cập nhật thành công
		private Hashtable _DetailLastFormActionMethods = new Hashtable();
		//FormActionMethodEnum cuối cùng
		private Hashtable _DetailChangedObjects = new Hashtable();
		//DataObject liên quan cuối cùng(DataSet, DataTable, DataRow)
		private Hashtable _DetailControlss = new Hashtable();//Danh sách Controls
		private Hashtable _DetailTabPageControlss = new Hashtable();//Danh sách TabPageControls
		private Hashtable _DetailLastTabstopDisabledControlss = new Hashtable();
		//Danh sách lưu trữ đối tượng TabStop = false
		private FormActionAfterUpdateEnum _DefaultDetailFormActionAfterUpdateEnum = FormActionAfterUpdateEnum.MergeDataSet;
		//Hàm Find mặc định sau khi hàm cập nhật thành công
		private Hashtable _DetailMoveFirstButtonss = new Hashtable();
		private Hashtable _DetailMovePreviousButtonss = new Hashtable();
		private Hashtable _DetailMoveNextButtonss = new Hashtable();
		private Hashtable _DetailMoveLastButtonss = new Hashtable();
		private Hashtable _DetailSelectedPositionControlss = new Hashtable();
		private Hashtable _DetailSelectedCountControlss = new Hashtable();
		/// <summary>
		/// Holds a boxed bool per list name, true only while DetailLoadListTableData is refilling
		/// that list.
		/// </summary>
		private Hashtable _DetailIsLoadingListDatas = new Hashtable();
		//Trạng thái đang nạp dữ liệu tương ứng từng List
		private System.ComponentModel.IContainer components = null;

		public SELRIVANDashboardFormBase()
		{
			InitializeComponent();
		}

		#region Properties
		/// <summary>
		/// Danh sách Các ListName
		/// </summary>
		public ArrayList DetailListNames
		{
			get
			{
				return _DetailListNames;
			}
		}
		/// <summary>
		/// Dictionary chứa tham biến khi mở Form. Ví dụ: ctsach - 25
		/// </summary>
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
		/// Dictionary gồm các DataSet tương ứng từng List(DataSet) chứa thông tin cấu trúc dữ liệu và dữ liệu của chính.
		/// </summary>
		public Hashtable DetailListDataSets
		{
			get
			{
				return _DetailListDataSets;
			}
			set
			{
				_DetailListDataSets = value;
			}
		}
		/// <summary>
		/// Dictionary gồm các BindingSource (Object) tương ứng từng List(DataSet)
		/// </summary>
		public Hashtable DetailListBindingSources
		{
			get
			{
				return _DetailListBindingSources;
			}
			set
			{
				_DetailListBindingSources = value;
			}
		}
		/// <summary>
		/// Tham số truy vấn cuối cùng
		/// Dictionary: Đối tượng (control), Loại truy vấn, tham số truy vấn (SELRIVANQueryDataSet)
		/// </summary>
		public Hashtable DetailLastQueryDataSets
		{
			get
			{
				return _DetailLastQueryDataSets;
			}
			set
			{
				_DetailLastQueryDataSets = value;
			}
		}
		/// <summary>
		/// Tham số truy vấn thứ 2 cuối cùng
		/// Dictionary: Đối tượng (control), Loại truy vấn, tham số truy vấn (SELRIVANQueryDataSet)
		/// </summary>
		public Hashtable DetailLastQueryDataSet2s
		{
			get
			{
				return _DetailLastQueryDataSet2s;
			}
			set
			{
				_DetailLastQueryDataSet2s = value;
			}
		}
		/// <summary>
		/// Loại chỉ đọc hay không: Kiểm tra sự thay đổi dữ liệu toàn bộ control, hay chỉ duyệt riêng Control thay đổi
		/// True: Duyệt tất cả Control
		/// </summary>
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
		/// <summary>
		/// Tên phương thức (Method) truy vấn cuối cùng
		/// Dictionary: Đối tượng (control), tên phương thức truy vấn cuối cùng(method)
		/// </summary>
		public Hashtable DetailLastMethodNames
		{
			get
			{
				return _DetailLastMethodNames;
			}
			set
			{
				_DetailLastMethodNames = value;
			}
		}
		/// <summary>
		/// Hàm Find sau khi hàm cập nhật thành công
		/// Dictionary: Đối tượng Code, hàm ...
		/// </summary>
		public Hashtable DetailFormActionAfterUpdates
		{
			get
			{
				return _DetailFormActionAfterUpdateEnums;
			}
			set
			{
				_DetailFormActionAfterUpdateEnums = value;
			}
		}
		/// <summary>
		/// Loại Action cuối cùng
		/// </summary>
		public Hashtable DetailLastFormActionMethods
		{
			get
			{
				return _DetailLastFormActionMethods;
			}
			set
			{
				_DetailLastFormActionMethods = value;
			}
		}
		/// <summary>
		/// DataObject liên quan cuối cùng(DataSet, DetailTable, DataRow)
		/// </summary>
		public Hashtable DetailChangedObjects
		{
			get
			{
				return _DetailChangedObjects;
			}
			set
			{
				_DetailChangedObjects = value;
			}
		}
		/// <summary>
		/// Mode FormMode tương ứng từng đối tượng Tham chiếu ví dụ: cmloai, ctsach, ...
		/// </summary>
		protected Hashtable DetailFormModes
		{
			get
			{
				return _DetailFormModes;
			}
			set
			{
				_DetailFormModes = value;
			}
		}
		#endregion Properties
		#region Hashtable
		/// <summary>
		/// Dictionary những Đối tượng Lưới dữ liệu (list - Controls)
		/// </summary>
		public Hashtable DetailListGridss
		{
			get
			{
				return _DetailListGridss;
			}
		}
		/// <summary>
		/// Dictionary những Nút tìm kiếm (list - Controls)
		/// </summary>
		public Hashtable DetailFindButtonss
		{
			get
			{
				return _DetailFindButtonss;
			}
		}
		/// <summary>
		/// Dictionary những Nút Xem chi tiết (list - Controls)
		/// </summary>
		public Hashtable DetailViewButtonss
		{
			get
			{
				return _DetailViewButtonss;
			}
		}
		/// <summary>
		/// Dictionary những Nút tạo mới (list - Controls)
		/// </summary>
		public Hashtable DetailNewButtonss
		{
			get
			{
				return _DetailNewButtonss;
			}
		}
		/// <summary>
		/// Dictionary những Nút xuất dữ liệu (list - Controls)
		/// </summary>
		public Hashtable DetailExportButtonss
		{
			get
			{
				return _DetailExportButtonss;
			}
		}
		/// <summary>
		/// Danh sách các nút Chuyển đến bản ghi đầu tiên
		/// </summary>
		public Hashtable DetailMoveFirstButtonss
		{
			get
			{
				return _DetailMoveFirstButtonss;
			}
		}
		/// <summary>
		/// Danh sách các nút Chuyển đến bản ghi kế đầu tiên trước đó
		/// </summary>
		public Hashtable DetailMovePreviousButtonss
		{
			get
			{
				return _DetailMovePreviousButtonss;
			}
		}
		/// <summary>
		/// Danh sách các nút Chuyển đến bản ghi kế trước đó
		/// </summary>
		public Hashtable DetailMoveNextButtonss
		{
			get
			{
				return _DetailMoveNextButtonss;
			}
		}
		/// <summary>
		/// Danh sách các nút Chuyển đến bản ghi cuối cùng
		/// </summary>
		public Hashtable DetailMoveLastButtonss
		{
			get
			{
				return _DetailMoveLastButtonss;
			}
		}
		/// <summary>
		/// Danh sách các đối tượng thể hiện vị trí bản ghi hiện hành
		/// </summary>
		public Hashtable DetailSelectedPositionControlss
		{
			get
			{
				return _DetailSelectedPositionControlss;
			}
		}
		/// <summary>
		/// Danh sách các đối tượng Số lượng List entry(s)...
		/// </summary>
		public Hashtable DetailSelectedCountControlss
		{
			get
			{
				return _DetailSelectedCountControlss;
			}
		}
		/// <summary>
		/// Danh sách Control
		/// </summary>
		public Hashtable DetailControlss
		{
			get
			{
				return _DetailControlss;
			}
		}
		/// <summary>
		/// Danh sách trang TabPage
		/// </summary>
		public Hashtable DetailTabPageControlss
		{
			get
			{
				return _DetailTabPageControlss;
			}
		}
		/// <summary>
		/// Danh sách lưu trữ các control được thiết lập đặc tính ReadOnly
		/// </summary>
		public Hashtable DetailLastTabstopDisabledControlss
		{
			get
			{
				return _DetailLastTabstopDisabledControlss;
			}
		}
		#endregion Hashtable
		#endregion Init
		#region OpenForm
		/// <summary>
		/// Mở đối tượng form ở mode find
		/// </summary>
		/// <returns>Thành công</returns>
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
		/// Mở đối tượng form ở mode xác định
		/// </summary>
		/// <param name="formMode">FormMode</param>
		/// <param name="codes">Tham số truyền vào gồm Bộ (Key, value)</param>
		/// <returns>Thành công</returns>
		public override bool OpenForm(FormModeEnum formMode, Hashtable codes)
		{
			bool result = base.OpenForm(formMode, codes);
			if (result)
			{
				FormModeEnum detailFormMode = formMode;
				result = DetailOpenForm(detailFormMode, codes);
			}
			return result;
		}

		/// <summary>
		/// Mở đối tượng form ở mode find
		/// </summary>
		/// <returns>Thành công</returns>
		public virtual bool DetailOpenForm()
		{
			// The read check runs here and again in the overload it calls, so a denied user gets
			// one error message and false.
			bool result = false;
			try
			{
				Hashtable codes = GetPermissionCodes();
				//Kiểm tra person có quyền liên quan Returns quyền
				if (!HasReadPermission(codes))
				{
					throw new Exception(SELRIVANMessage.ERR_NOREADPERMISSION);
				}
				// The no-argument open always starts in Find with empty codes, so there is no
				// NoInit and no auto find.
				result = DetailOpenForm(FormModeEnum.Find, new Hashtable());
			}
			catch (Exception exception)
			{
				ErrorMessageBox(exception);
			}
			return result;
		}

		/// <summary>
		/// Mở đối tượng form ở mode xác định
		/// </summary>
		/// <param name="formMode">FormMode</param>
		/// <param name="codes">Tham số truyền vào gồm Bộ key, value</param>
		/// <returns>Thành công</returns>
		public virtual bool DetailOpenForm(FormModeEnum formMode, Hashtable codes)
		{
			bool result = false;
			// The wait cursor is restored after the catch, so it returns to Default whether
			// opening worked or not.
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				Hashtable permissionCodes = GetPermissionCodes();
				//Kiểm tra person có quyền liên quan Returns quyền
				if (!HasReadPermission(permissionCodes))
				{
					throw new Exception(SELRIVANMessage.ERR_NOREADPERMISSION);
				}

				// The modes and codes are stored before any hook runs, so overrides of the init,
				// before, fill and after hooks can read DetailFormModes and DetailCodes.
				SetDetailFormMode(formMode);
				DetailCodes = codes;

				bool noInit = false;
                // NoInit must be a boxed bool; it skips event wiring so that opening again does
                // not hook the same handlers twice.
                if (codes.Contains("NoInit"))
                {
					// The cast throws if NoInit holds anything other than a bool, and the open
					// then fails through the message box.
					noInit = (bool)codes["NoInit"];
				}

				//Khởi tạo ban đầu tạ Form (sự kiện , ...)
				if (!noInit)
				{
					// DetailSetFormEvent adds handlers with +=, so running it twice on the same
					// controls makes each click run its action twice.
					DetailInitForm(formMode, codes);
				}
				//Xử lý trước khi gọi truy vấn
				DetailBeforeOpenForm(formMode, codes);

				//Tải dữ liệu về
				DetailFillBaseData(formMode, codes);

				//Đặc tính tự động tìm kiếm (find)
				if (codes.Contains(AUTOFIND_PARAM))
				{
					// Convert.ToBoolean takes a bool or a string such as "true"; any other value
					// throws and the open fails.
					bool autoFind = Convert.ToBoolean(codes[AUTOFIND_PARAM]);
					if (autoFind)
					{
						// Auto find searches every list after the base data is filled and before
						// DetailAfterOpenForm, so that hook runs after the searches have been
						// started.
						DetailFind();
					}
				}

				//Đặt trạng thái Chỉ đọc/Có rồi gọi sự kiện CompleteLoadData()
				DetailAfterOpenForm(formMode, codes);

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
		/// Khởi tạo các đặc tính của FORM khi mở FORM
		/// </summary>
		/// <param name="formMode">FormMode</param>
		/// <param name="codes">Tham số truyền vào</param>
		protected virtual void DetailInitForm(FormModeEnum formMode, Hashtable codes)
		{
			//Yêu cầu đưa ra giá trị của tham số trước khi gọi
			//bổ sung tham số vào codes

			//Thiết lập sự kiện cho FORM
			DetailSetFormEvent();
		}

		/// <summary>
		/// Thiết lập các đặc tính FORM
		/// </summary>
		protected virtual void DetailSetFormEvent()
		{
			#region Các sự kiện điều khiển
			// Each registry maps a list name to an ArrayList of controls; a value that is not an
			// ArrayList makes these casts throw.
			foreach (DictionaryEntry dictionary in DetailListGridss)
			{
				ArrayList gridControls = (ArrayList)dictionary.Value;
				foreach (object objectControl in gridControls)
				{
					// Only GridView entries get the double-click; other objects sharing the grid
					// list are used only for the list-name lookup.
					if (objectControl is GridView)
					{
						GridView gridViewClient = (GridView)objectControl;
						gridViewClient.DoubleClick += new EventHandler(DetailGrid_DoubleClick);
					}
				}
			}
			foreach (DictionaryEntry dictionary in DetailViewButtonss)
			{
				ArrayList viewControls = (ArrayList)dictionary.Value;
				foreach (object objectControl in viewControls)
				{
					object tempObjectControl = objectControl;
					if (tempObjectControl is ToolStripButton)
					{
						ToolStripButton toolStripButton = (ToolStripButton)tempObjectControl;
						toolStripButton.Click += new EventHandler(DetailView_Click);
					}
					else if (tempObjectControl is BarButtonItem)
					{
						BarButtonItem barButtonItem = (BarButtonItem)tempObjectControl;
						barButtonItem.ItemClick += new ItemClickEventHandler(DetailBarView_Click);
					}
				}
			}
			foreach (DictionaryEntry dictionary in DetailNewButtonss)
			{
				ArrayList newControls = (ArrayList)dictionary.Value;
				foreach (object objectControl in newControls)
				{
					object tempObjectControl = objectControl;
					if (tempObjectControl is ToolStripButton)
					{
						ToolStripButton toolStripButton = (ToolStripButton)tempObjectControl;
						toolStripButton.Click += new EventHandler(DetailNew_Click);
					}
					else if (tempObjectControl is BarButtonItem)
					{
						BarButtonItem barButtonItem = (BarButtonItem)tempObjectControl;
						barButtonItem.ItemClick += new ItemClickEventHandler(DetailBarNew_Click);
					}
				}
			}
			foreach (DictionaryEntry dictionary in DetailFindButtonss)
			{//Tìm
				ArrayList findControls = (ArrayList)dictionary.Value;
				foreach (object objectControl in findControls)
				{
					object tempObjectControl = objectControl;
					if (tempObjectControl is ToolStripButton)
					{
						ToolStripButton toolStripButton = (ToolStripButton)tempObjectControl;
						toolStripButton.Click += new EventHandler(DetailFind_Click);
					}
					else if (tempObjectControl is BarButtonItem)
					{
						BarButtonItem barButtonItem = (BarButtonItem)tempObjectControl;
						barButtonItem.ItemClick += new ItemClickEventHandler(DetailBarFind_Click);
					}
				}
			}
			foreach (DictionaryEntry dictionary in DetailExportButtonss)
			{//Xuất
				ArrayList exportControls = (ArrayList)dictionary.Value;
				foreach (object objectControl in exportControls)
				{
					object tempObjectControl = objectControl;
					if (tempObjectControl is ToolStripButton)
					{
						ToolStripButton toolStripButton = (ToolStripButton)tempObjectControl;
						toolStripButton.Click += new EventHandler(DetailExport_Click);
					}
					else if (tempObjectControl is BarButtonItem)
					{
						BarButtonItem barButtonItem = (BarButtonItem)tempObjectControl;
						barButtonItem.ItemClick += new ItemClickEventHandler(DetailBarExport_Click);
					}
				}
			}
			foreach (DictionaryEntry dictionary in DetailMoveFirstButtonss)
			{//Chuyển đến bản ghi đầu tiên, ...
				ArrayList moveControls = (ArrayList)dictionary.Value;
				foreach (object objectControl in moveControls)
				{
					object tempObjectControl = objectControl;
					if (tempObjectControl is ToolStripButton)
					{
						ToolStripButton toolStripButton = (ToolStripButton)tempObjectControl;
						toolStripButton.Click += new EventHandler(DetailMoveFirst_Click);
					}
					else if (tempObjectControl is BarButtonItem)
					{
						BarButtonItem barButtonItem = (BarButtonItem)tempObjectControl;
						barButtonItem.ItemClick += new ItemClickEventHandler(DetailBarMoveFirst_Click);
					}
				}
			}
			foreach (DictionaryEntry dictionary in DetailMovePreviousButtonss)
			{//Chuyển đến bản ghi đầu tiên, ...
				ArrayList moveControls = (ArrayList)dictionary.Value;
				foreach (object objectControl in moveControls)
				{
					object tempObjectControl = objectControl;
					if (tempObjectControl is ToolStripButton)
					{
						ToolStripButton toolStripButton = (ToolStripButton)tempObjectControl;
						toolStripButton.Click += new EventHandler(DetailMovePrevious_Click);
					}
					else if (tempObjectControl is BarButtonItem)
					{
						BarButtonItem barButtonItem = (BarButtonItem)tempObjectControl;
						barButtonItem.ItemClick += new ItemClickEventHandler(DetailBarMovePrevious_Click);
					}
				}
			}
			foreach (DictionaryEntry dictionary in DetailMoveNextButtonss)
			{//Chuyển đến bản ghi đầu tiên, ...
				ArrayList moveControls = (ArrayList)dictionary.Value;
				foreach (object objectControl in moveControls)
				{
					object tempObjectControl = objectControl;
					if (tempObjectControl is ToolStripButton)
					{
						ToolStripButton toolStripButton = (ToolStripButton)tempObjectControl;
						toolStripButton.Click += new EventHandler(DetailMoveNext_Click);
					}
					else if (tempObjectControl is BarButtonItem)
					{
						BarButtonItem barButtonItem = (BarButtonItem)tempObjectControl;
						barButtonItem.ItemClick += new ItemClickEventHandler(DetailBarMoveNext_Click);
					}
				}
			}
			foreach (DictionaryEntry dictionary in DetailMoveLastButtonss)
			{//Chuyển đến bản ghi đầu tiên, ...
				ArrayList moveControls = (ArrayList)dictionary.Value;
				foreach (object objectControl in moveControls)
				{
					object tempObjectControl = objectControl;
					if (tempObjectControl is ToolStripButton)
					{
						ToolStripButton toolStripButton = (ToolStripButton)tempObjectControl;
						toolStripButton.Click += new EventHandler(DetailMoveLast_Click);
					}
					else if (tempObjectControl is BarButtonItem)
					{
						BarButtonItem barButtonItem = (BarButtonItem)tempObjectControl;
						barButtonItem.ItemClick += new ItemClickEventHandler(DetailBarMoveLast_Click);
					}
				}
			}
			// A ToolStripTextBox position box acts on LostFocus, so a typed number applies when
			// the user leaves the box, while a BarEditItem acts on every value change.
			foreach (DictionaryEntry dictionary in DetailSelectedPositionControlss)
			{//Trường hiển thị vị trí bản ghi
				ArrayList selectedPositionControls = (ArrayList)dictionary.Value;
				foreach (object objectControl in selectedPositionControls)
				{
					if (objectControl is ToolStripTextBox)
					{
						ToolStripTextBox toolStripTextBox = (ToolStripTextBox)objectControl;
						toolStripTextBox.LostFocus += new EventHandler(DetailSelectedPosition_LostFocus);
					}
					else if (objectControl is BarEditItem)
					{
						BarEditItem barEditItem = (BarEditItem)objectControl;
						barEditItem.EditValueChanged += new EventHandler(DetailBarSelectedPosition_EditValueChanged);
					}
				}
			}
			// A null BindingSource entry is allowed and skipped; those lists get no
			// position-change handling.
			foreach (DictionaryEntry dictionary in DetailListBindingSources)
			{//BindingSource
				BindingSource bindingSource = (BindingSource)dictionary.Value;
				if (bindingSource != null)
				{
					bindingSource.PositionChanged += new EventHandler(DetailListBindingSource_PositionChanged);
				}
			}
			#endregion Các sự kiện điều khiển
		}
		/// <summary>
		/// Bổ sung xử lý trước khi gọi hàm truy vấn
		/// </summary>
		/// <param name="formMode">FormMode</param>
		/// <param name="codes">Tham số truyền vào</param>
		protected virtual void DetailBeforeOpenForm(FormModeEnum formMode, Hashtable codes)
		{
		}

		/// <summary>
		/// Tải dữ liệu cơ bản trước khi gọi CompleteLoadData ()
		/// </summary>
		///<param name="formMode">FormMode</param>
		///<param name="codes">Tham số truyền vào</param>
		protected virtual void DetailFillBaseData(FormModeEnum formMode, Hashtable codes)
		{
		}

		/// <summary>
		/// Bổ sung xử lý sau khi tải và hiển thị các dữ liệu
		/// </summary>
		///<param name="formMode">FormMode</param>
		///<param name="codes">Tham số truyền vào</param>
		protected virtual void DetailAfterOpenForm(FormModeEnum formMode, Hashtable codes)
		{
		}
		#endregion OpenForm
		#region Nút Tìm
		/// <summary>
		/// Tên phương thức tìm kiếm tản client
		/// </summary>
		/// <returns>Tên hàm</returns>
		protected virtual string DetailGetFindMethodName(string listName)
		{
			// The default server method is "GetActive" for every list; override this to give a
			// list a different find method.
			return "GetActive";
		}

		/// <summary>
		/// Sự kiện Tìm
		/// </summary>
		/// <param name="sender">Đối tượng thực hiện sự kiện</param>
		/// <param name="e">e</param>
		protected virtual void DetailFind_Click(object sender, EventArgs e)
		{
			// GetListNameFromHash returns an empty string when the button is not registered, and
			// the search then runs under that empty list name.
			string listName = GetListNameFromHash(sender, DetailFindButtonss);
			DetailFind(listName);
		}
		protected virtual void DetailBarFind_Click(object sender, ItemClickEventArgs e)
		{
			string listName = GetListNameFromHash(e.Item, DetailFindButtonss);
			DetailFind(listName);
		}

		/// <summary>
		/// Lists are searched one by one; when a waiting form is shown, each search blocks on its
		/// dialog before the next one starts.
		/// </summary>
		public virtual void DetailFind()
		{
			foreach (string listName in DetailListNames)
			{
				DetailFind(listName);
			}
		}
		/// <summary>
		/// Tìm kiếm
		/// </summary>
		/// <param name="listName">Tên đối tượng truy vấn</param>
		public virtual void DetailFind(string listName)
		{
			try
			{
				SELRIVANQueryDataSet param1 = DetailGetFindDataSet(listName);
				SELRIVANQueryDataSet param2 = DetailGetFindDataSet2(listName);

				DetailFind(listName, DetailGetFindMethodName(listName), param1, param2);
			}
			catch (Exception exception)
			{
				ErrorMessageBox(exception);
			}
		}
		/// <summary>
		/// Tìm kiếm lại
		/// </summary>
		/// <param name="listName">Tên đối tượng truy vấn</param>
		public virtual void DetailFindLastQuery(string listName)
		{
			// The cast is on a boxed enum, so it throws if no last action was recorded for this
			// list; callers must record one before asking for a re-query.
			FormActionMethodEnum lastFormMode = (FormActionMethodEnum)DetailLastFormActionMethods [listName];
			object dataObject = DetailChangedObjects [listName];

			DetailFindLastQuery(listName, lastFormMode, dataObject);
		}

		/// <summary>
		/// Tìm kiếm
		/// </summary>
		/// <param name="listName">Tên đối tượng truy vấn</param>
		/// <param name="lastFormMode">Loại truy vấn (Thêm, tham trữ, ...)</param>
		/// <param name="dataObject">Đổi tượng dữ liệu liên quan cuối cùng (Row, Table, Set)</param>
		public virtual void DetailFindLastQuery(string listName, FormActionMethodEnum lastFormMode, object dataObject)
		{
			// With no entry for the list, the default action is MergeDataSet, so after an update
			// the returned data is merged in unless a list chooses FindLastQuery.
			FormActionAfterUpdateEnum formActionAfterUpdate = DetailFormActionAfterUpdates.Contains (listName) ?
                                                              (FormActionAfterUpdateEnum)DetailFormActionAfterUpdates[listName] : _DefaultDetailFormActionAfterUpdateEnum;
			SELRIVANQueryDataSet param1 = DetailLastQueryDataSets.Contains (listName) ? 
                                     (SELRIVANQueryDataSet)DetailLastQueryDataSets[listName] : null;
			SELRIVANQueryDataSet param2 = DetailLastQueryDataSet2s.Contains (listName) ? 
                                     (SELRIVANQueryDataSet)DetailLastQueryDataSet2s[listName] : null;
			if (formActionAfterUpdate == FormActionAfterUpdateEnum.FindLastQuery)
			{//Tìm lại lần cuối
				// The last method name is used when present so a re-query runs the same server
				// method as the search on screen, not only the default.
				string methodName = (string)DetailLastMethodNames [listName];
				if (!String.IsNullOrEmpty (methodName))
				{//Tìm lại kết quả cuối cùng
					DetailFind(listName, methodName, param1, param2);
				}
				else
				{//Tìm mặc định
					DetailFind(listName, DetailGetFindMethodName(listName), param1, param2);
				}
			}
			else if (formActionAfterUpdate == FormActionAfterUpdateEnum.MergeDataSet)
			{//Hợp nhất dữ liệu
				// In merge mode a null changed object means nothing is merged and AcceptChanges is
				// not called.
				if (dataObject != null)
				{
					// The list's DataSet is null when none was registered, and every merge branch
					// below then throws.
					DataSet detailDataSet = DetailListDataSets.Contains (listName) ?
                                            (DataSet)DetailListDataSets[listName] : null;

					#region void MergeData ()
					if (dataObject is DataSet)
					{
						DataSet data = (DataSet)dataObject;
						detailDataSet.Merge (data);
					}
					else
					{
						DataTable table;
						DataTable changedTable;
						table = null;
						changedTable = null;

						if (dataObject is DataTable)
						{
							changedTable = (DataTable)dataObject;
							// Tables are matched by name only; a changed table whose name is not
							// in the list's DataSet is dropped quietly.
							foreach (DataTable data in detailDataSet.Tables)
							{
								if (changedTable.TableName == data.TableName)
								{
									data.Merge (changedTable);
								}
							}
						}
						else if (dataObject is DataRow)
						{
							DataRow changedRow = (DataRow)dataObject;
							changedTable = changedRow.Table;

							// For a single row, Add and Update merge the whole table the row
							// belongs to, not just the row, so every row in that table is merged
							// in.
							if (lastFormMode == FormActionMethodEnum.Add
                                || lastFormMode == FormActionMethodEnum.Update)
							{//Thêm, Cập nhật
								foreach (DataTable data in detailDataSet.Tables)
								{
									if (changedTable.TableName == data.TableName)
									{
										data.Merge (changedTable);
									}
								}
							}
							else if (lastFormMode == FormActionMethodEnum.Delete)
							{//Xóa
								foreach (DataTable data in detailDataSet.Tables)
								{
									if (changedTable.TableName == data.TableName)
									{
										// Deletes are matched on the changed table's primary key;
										// a table with no key matches no row, so nothing is
										// deleted.
										foreach (DataRow row in data.Rows)
										{
											bool isEqual = changedTable.PrimaryKey.Length > 0;
											foreach (DataColumn column in changedTable.PrimaryKey)
											{
												if (!changedRow [column.ColumnName].Equals (row [column.ColumnName]))
												{
													isEqual = false;
													break;
												}
											}
											if (isEqual)
											{
												// Calling Delete while looping over Rows is allowed
												// here only because the row stays in the collection
												// as Deleted until AcceptChanges below removes it.
												row.Delete ();
											}
										}
									}
								}
							}
						}
					}
					#endregion MergeData
					// AcceptChanges removes the deleted rows and marks merged rows as Unchanged,
					// so the list shows no pending edits after a refresh.
					detailDataSet.AcceptChanges ();
				}
			}
		}

		/// <summary>
		/// Tìm kiếm
		/// </summary>
		/// <param name="listName">Tên đối tượng truy vấn</param>
		/// <param name="methodName">Tên phương thức truy vấn</param>
		/// <param name="param1">Tham số truy vấn</param>
		public virtual void DetailFind(string listName, string methodName, SELRIVANQueryDataSet param1)
		{
			DetailFind(listName, methodName, param1, null);
		}
		/// <summary>
		/// Tìm kiếm
		/// </summary>
		/// <param name="listName">Tên đối tượng truy vấn</param>
		/// <param name="methodName">Tên phương thức truy vấn</param>
		/// <param name="param1">Tham số truy vấn</param>
		/// <param name="param2">Tham số truy vấn 2</param>
		public virtual void DetailFind(string listName, string methodName, SELRIVANQueryDataSet param1, SELRIVANQueryDataSet param2)
		{
			object[] parameters;

			// A null param2 calls the proxy method with one argument rather than two nulls, so the
			// one-argument and two-argument server overloads are each reached.
			if (param2 == null)
			{
				parameters = new object[] { param1 };
			}
			else
			{
				parameters = new object[] { param1, param2 };
			}
			// Both query sets are stored even when null, so a later FindLastQuery runs the same
			// search again, including the case with no second parameter.
			DetailLastQueryDataSets [listName] = param1;
			DetailLastQueryDataSet2s [listName] = param2;
			DetailFind(listName, methodName, parameters);
		}
		/// <summary>
		/// Tìm kiếm
		/// </summary>
		/// <param name="listName">Tên đối tượng truy vấn</param>
		/// <param name="methodName">Tên phương thức truy vấn</param>
		/// <param name="parameters">Mãng Tham số truy vấn</param>
		public virtual void DetailFind(string listName, string methodName, Object[] parameters)
		{
			try
			{
				// The proxy comes from the overridable GetDetailIMainProxy, whose base returns
				// null; a subclass must override it for every list it searches, or the call below
				// throws and the error is shown in a message box.
				IBusinessProxy businessProxy = GetDetailIMainProxy(listName);
				OnWorkCompleted onWorkCompleted = new OnWorkCompleted(DetailFindWorkerCompleted);
				// These codes go out with the async call and come back in the result, and
				// "ListName" is how the completion handler knows which list to fill; several lists
				// can be searched at once.
				Hashtable codes = new Hashtable ();
				codes.Add ("Sender", this);
				codes.Add ("ListName", listName);
				// The method name is recorded only after ExecAsync returns without throwing, so a
				// failed start leaves the previous method name for FindLastQuery.
				int objectNo = businessProxy.ExecAsync(codes, onWorkCompleted, methodName, parameters);
				DetailLastMethodNames [listName] = methodName;
				//Hiển thị form chờ
				object loadWaitingForm = GetLoadWaitingForm();
				if (loadWaitingForm != null)
				{
					// The form is listed before its dialog is shown, so a completion arriving
					// while the dialog is open closes it.
					LoadingWaitingForms.Add (loadWaitingForm);
					if (loadWaitingForm is WaitingFormBase)
					{
						WaitingFormBase waitingForm = (WaitingFormBase)loadWaitingForm;
						waitingForm.ObjectNo = objectNo;
						waitingForm.ProxyObject = businessProxy;
						// ShowDialog blocks here until the completion handler closes the waiting
						// form, so the search behaves as modal for the user even though it runs in
						// the background.
						waitingForm.ShowDialog ();
					}
					else if (loadWaitingForm is System.Windows.Forms.Form)
					{
						System.Windows.Forms.Form waitingForm = (System.Windows.Forms.Form)loadWaitingForm;
						waitingForm.ShowDialog ();
					}
				}
			}
			catch (Exception exception)
			{
				ErrorMessageBox(exception);
			}
		}
		/// <summary>
		/// Tải xong bộ nhớ đồi tượng
		/// </summary>
		/// <param name="sender">Đối tượng thực hiện gọi</param>
		/// <param name="methodResult">Kết quả phương thức</param>
		protected virtual void DetailFindWorkerCompleted(object sender, Hashtable methodResult)
		{
			try
			{
				// The result must hold "Cancelled", "Exception" and "Codes"; a missing "Cancelled"
				// entry makes the unboxing throw and the error goes to the message box.
				bool cancelled = (bool)methodResult ["Cancelled"];
				Exception exception = (Exception)methodResult ["Exception"];
				Hashtable codes = (Hashtable)methodResult ["Codes"];
				string listName = (string)codes ["ListName"];

				// A cancelled or failed search leaves the current grid data in place; only the
				// waiting forms are closed.
				if (!cancelled && exception == null)
				{
					object result = methodResult ["Result"];
					DetailFindCompleted(listName, result);
				}
				// Every waiting form still in the list is closed, not just the one for this list,
				// so with several searches running the first one to finish dismisses them all.
				foreach (object loadWaitingForm in LoadingWaitingForms)
				{
					if (loadWaitingForm is System.Windows.Forms.Form)
					{
						System.Windows.Forms.Form waitingForm = (System.Windows.Forms.Form)loadWaitingForm;
						waitingForm.Close ();
					}
				}
				LoadingWaitingForms.Clear ();
			}
			catch (Exception exception)
			{
				ErrorMessageBox(exception);
			}
		}
		/// <summary>
		/// Nạp dữ liệu cho một dataset theo tên truy vấn nhưng không hiển thị dữ liệu
		/// </summary>
		/// <param name="listName">Tên đối tượng truy vấn</param>
		/// <param name="dataObject">Đối tượng dữ liệu. Ví dụ: DataSet, DataTable, ...</param>
		protected virtual void DetailFindCompleted(string listName, object dataObject)
		{
			// A list with no DataSet registered, or a null result, is skipped quietly and nothing
			// on screen changes.
			DataSet detailDataSet = (DataSet)DetailListDataSets [listName];
			if (dataObject != null && detailDataSet != null)
			{
				if (dataObject is DataTable)
				{
					DataTable loadingTable = (DataTable)dataObject;
					// A single loaded DataTable is offered to each table in the list's DataSet,
					// and only the table with the same name takes it.
					foreach (DataTable table in detailDataSet.Tables)
					{
						DetailLoadListTableData (listName, table, loadingTable);
					}
				}
				else if (dataObject is DataSet)
				{
					DataSet loadingDataSet = (DataSet)dataObject;
					// Each table in the result is tried against each table in the list's DataSet;
					// the name check in DetailLoadListTableData keeps only matching pairs, so
					// extra tables in the result are ignored.
					foreach (DataTable table in detailDataSet.Tables)
					{
						foreach (DataTable loadingTable in loadingDataSet.Tables)
						{
							DetailLoadListTableData (listName, table, loadingTable);
						}
					}
				}
			}
		}

		/// <summary>
		/// Lấy dữ liệu cho param1
		/// </summary>
		/// <param name="listName">Tên Đối tượng truy vấn</param>
		/// <returns>Đối tượng truy vấn</returns>
		public virtual SELRIVANQueryDataSet DetailGetFindDataSet(string listName)
		{
			SELRIVANQueryDataSet result = new SELRIVANQueryDataSet();
			return result;
		}
		/// <summary>
		/// Lấy dữ liệu cho param2
		/// </summary>
		/// <param name="listName">Tên Đối tượng truy vấn</param>
		/// <returns>Đối tượng truy vấn</returns>
		public virtual SELRIVANQueryDataSet DetailGetFindDataSet2(string listName)
		{
			// The default second parameter is null, which makes the proxy call with param1 only.
			SELRIVANQueryDataSet result = null;
			return result;
		}

		/// <summary>
		/// Nạp dữ liệu về và hiển thị
		/// </summary>
		/// <param name="listTable">Bảng được nạp</param>
		/// <param name="loadingTable">Bảng dữ liệu nguồn</param>
		/// <param name="listName">Tên Đối tượng truy vấn</param>
		protected virtual void DetailLoadListTableData(string listName, DataTable listTable, DataTable loadingTable)
		{
			DetailLoadListTableData(listName, listTable, loadingTable, true);
		}

		/// <summary>
		/// Nạp dữ liệu về và hiển thị
		/// </summary>
		/// <param name="listTable">Bảng được nạp</param>
		/// <param name="loadingTable">Bảng dữ liệu nguồn</param>
		/// <param name="listName">Tên Đối tượng truy vấn</param>
		/// <param name="withSelection">Vị trí bản ghi sau khi nap dữ liệu mới</param>
		protected virtual void DetailLoadListTableData(string listName, DataTable listTable, DataTable loadingTable, bool withSelection)
		{
			ArrayList exportButtons = (ArrayList)DetailExportButtonss [listName];
			ArrayList gridControls = (ArrayList)DetailListGridss [listName];
			Hashtable tabPageControls = (Hashtable)DetailTabPageControlss[listName];
			BindingSource bindingSource = (BindingSource)DetailListBindingSources[listName];
			// Only the table whose name matches the loaded table is touched; any other pairing
			// does nothing, which is why the callers may pass every table against every loaded
			// table.
			if (listTable.TableName == loadingTable.TableName)
			{
				// Selections are captured before the table is cleared, because clearing resets
				// every grid's focused row and the primary key values are the only way to find the
				// same record again afterwards.
				Hashtable gridSelections = new Hashtable();

                #region Lưu trữ ban đầu dữ liệu hiển thị ở lưới
                if (gridControls != null)
                {
                    foreach (object objectControl in gridControls)
                    {
                        object tempObjectControl = objectControl;
                        if (tempObjectControl is GridView)
                        {
                            GridView gridView = (GridView)tempObjectControl;
                            // With withSelection false no entry is added for the grid, so the
                            // restore step finds no saved keys and leaves the grid on whatever row
                            // the reload gives it.
                            if (withSelection)
                            {
                                Hashtable originalDataCodes = new Hashtable();
                                // Only the first selected row is saved; with several rows
                                // selected, the rest are not restored.
                                if (gridView.SelectedRowsCount > 0)
                                {
                                    object rowObject = gridView.GetRow(gridView.GetSelectedRows()[0]);
                                    if (rowObject is DataRowView)
                                    {
                                        DataRowView rowView = (DataRowView)rowObject;
                                        // A table with no primary key saves an empty set of keys,
                                        // and the restore loop then matches the very first row it
                                        // checks.
                                        foreach (DataColumn primaryColumn in rowView.Row.Table.PrimaryKey)
                                        {
                                            DataColumn column = primaryColumn;
                                            originalDataCodes[column.ColumnName] = rowView.Row[column];
                                        }
                                    }
                                }
                                gridSelections.Add(gridView, originalDataCodes);
                            }
                        }
                    }
                }
                #endregion Lưu trữ ban đầu dữ liệu hiển thị ở lưới
				//Xử lý trước khi gọi hàm nạp dữ liệu
				DetailBeforeFindData(listName, listTable);

                // This flag is set for the length of the reload so other code can tell that the
                // list is being refilled rather than edited by the user.
                _DetailIsLoadingListDatas[listName] = true;

				// The table is cleared and refilled in place rather than swapped, so the
				// BindingSource and the grids bound to this same DataTable instance stay bound.
				listTable.Clear();
				// Rows are copied into a clone by walking DefaultView, so the rows that reach the
				// list are only those passing the loaded table's own RowFilter, in its Sort order;
				// rows going straight from loadingTable would skip that view.
				DataTable clonedTable = loadingTable.Clone();

				foreach (DataRowView rowView in loadingTable.DefaultView)
				{
					clonedTable.ImportRow (rowView.Row);
				}

				// AcceptChanges after the merge marks the freshly loaded rows as Unchanged, so
				// they do not look like pending inserts to later update or merge logic.
				listTable.Merge (clonedTable);
                listTable.AcceptChanges ();
				
				#region Khôi phục trạng thái ban đầu của GridView
				if (gridControls != null)
				{
					foreach (object objectControl in gridControls)
					{
						object tempObjectControl = objectControl;
						if (tempObjectControl is GridView)
						{
							GridView gridView = (GridView)tempObjectControl;
							Hashtable parameterCodes = (Hashtable)gridSelections[gridView];
							// ListBindingSource is the base form's source, not this list's
							// bindingSource; if it is null no grid on this dashboard gets its
							// selection back.
							if (ListBindingSource != null && parameterCodes != null)
							{
								// MoveBy(k) moves relative to the current focused row, so it lands
								// on row k only when focus is on row 0 after the reload; for
								// example, focus on row 2 and a match at k = 3 ends on row 5.
								for (int k = 0; k < gridView.RowCount; k++)
								{
									object rowObject = gridView.GetRow(k);
									if (rowObject is DataRowView)
									{
										bool selected = true;
										DataRowView rowView = (DataRowView)rowObject;
										foreach (DataColumn primaryColumn in rowView.Row.Table.PrimaryKey)
										{
											DataColumn column = primaryColumn;
											string columnName = column.ColumnName;
                                            object objectValue = parameterCodes[column.ColumnName];
											// Equals is used on boxed values, so a key stored as
											// Int32 does not match the same number stored as
											// Int64; a key column missing from the saved set
											// compares against null and never matches.
											if (!rowView.Row[columnName].Equals(objectValue))
											{
												selected = false;
												break;
											}
										}
										if (selected)
										{
											gridView.MoveBy(k);
											break;
										}
									}
								}
							}
						}
					}
				}
				#endregion Khôi phục trạng thái ban đầu của GridView

				// A list with no BindingSource registered counts the rows of its table instead.
				int rowCount = bindingSource != null ? bindingSource.Count : listTable.Rows.Count;
				if (tabPageControls != null && tabPageControls.Count > 0)
				{
					foreach (DictionaryEntry dictionary in tabPageControls)
					{
						object tabPageControl = dictionary.Value;
						// Each tab entry's key is its caption, and ITEM_TABFORMAT gets that key as
						// {0} and the row count as {1}, so a tab keyed "Orders" with 12 rows shows
						// the formatted caption with 12.
						string key = (string)dictionary.Key;
						string text = SELRIVANMessage.ITEM_TABFORMAT;
						text = String.Format(text, key, rowCount);
						if (tabPageControl is TabPage)
						{
							TabPage tabPageObject = (TabPage)tabPageControl;
							tabPageObject.Text = text;
						}
						else if (tabPageControl is DevExpress.XtraLayout.LayoutControlGroup)
						{
							DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup = (DevExpress.XtraLayout.LayoutControlGroup)tabPageControl;
							layoutControlGroup.Text = text;
						}
						else if (tabPageControl is DevExpress.XtraTab.XtraTabPage)
						{
							DevExpress.XtraTab.XtraTabPage xTabTabPage = (DevExpress.XtraTab.XtraTabPage)tabPageControl;
							xTabTabPage.Text = text;
						}
					}
				}

				// Export is allowed only when there is at least one row, so an empty result never
				// offers an empty export.
				if (bindingSource != null && exportButtons != null)
				{
					bool enabled = false;
					if (bindingSource.Count > 0)
					{
						enabled = true;
					}
					else
					{
						enabled = false;
					}
					foreach (object exportButton in exportButtons)
					{
						if (exportButton is ToolStripButton)
						{
							ToolStripButton itemObject = (ToolStripButton)exportButton;
							itemObject.Enabled = enabled;
						}
						else if (exportButton is BarButtonItem)
						{
							BarButtonItem itemObject = (BarButtonItem)exportButton;
							itemObject.Enabled = enabled;
						}
					}
				}

                // The loading flag is cleared before the selection callback so that handler sees
                // the list as settled.
                _DetailIsLoadingListDatas[listName] = false;

				if (bindingSource != null)
				{
					// Current is null when the reloaded list is empty, so
					// DetailOnSelectedDataChanged must accept a null row.
					DataRowView rowView = (DataRowView)bindingSource.Current;
					DetailOnSelectedDataChanged(listName, rowView);
				}

				// The base DetailAfterFindData calls DetailCompleteLoadData, so button states and
				// position text are worked out again after every load.
				DetailAfterFindData(listName, listTable);
			}
		}
		/// <summary>
		/// Xử lý trước khi gọi Nạp dữ liệu
		/// </summary>
		/// <param name="listName">Tên đối tượng được nạp</param>
		/// <param name="table">table</param>
		protected virtual void DetailBeforeFindData(string listName, DataTable table)
		{
		}

		/// <summary>
		/// Sau khi nạp xong dữ liệu
		/// </summary>
		/// <param name="listName">Tên đối tượng được nạp</param>
		/// <param name="table">table</param>
		protected virtual void DetailAfterFindData(string listName, DataTable table)
		{
			DetailCompleteLoadData (listName);
		}
		/// <summary>
		/// Sau khi thay đổi đối tượng hiện đang chọn trong lưới (Sự kiện)
		/// </summary>
		/// <param name="listName">Tên đối tượng</param>
		/// <param name="rowView">Dòng tương ứng</param>
		protected virtual void DetailOnSelectedDataChanged(string listName, DataRowView rowView)
		{
		}
		#endregion Nút Tìm
		#region CompleteLoadData
		/// <summary>
		/// Tải xong dữ liệu lên các đối tượng (Kiểm soát nút, textbox, ...)
		/// </summary>
		public override void CompleteLoadData()
		{
			// The base form's own CompleteLoadData runs first, and each list's state is then
			// applied over it.
			CompleteLoadDataMethod();
			//Xử lý từng List
			foreach (string listName in DetailListNames)
			{
				DetailCompleteLoadData(listName);
			}
		}
        public void CompleteLoadDataMethod()
        {
            base.CompleteLoadData();
        }
		/// <summary>
		/// Tải xong dữ liệu lên các đối tượng (Kiểm soát nút, textbox, ...)
		/// </summary>
        public virtual void DetailCompleteLoadData(string listName)
		{
			// A list with no stored mode is treated as Disabled here, which differs from
			// GetDetailFormMode's fallback to the shared default.
			if (DetailFormModes.Contains (listName))
			{
				switch ((FormModeEnum)DetailFormModes [listName])
				{
					case FormModeEnum.Disabled:
						DetailCompleteLoadDataForDisableMode(listName);
						break;
					case FormModeEnum.Find:
						DetailCompleteLoadDataForViewMode(listName);
						break;
					case FormModeEnum.Add:
						DetailCompleteLoadDataForAddMode(listName);
						break;
					case FormModeEnum.Edit:
						DetailCompleteLoadDataForEditMode(listName);
						break;
				}
			}
			else
			{
				DetailCompleteLoadDataForDisableMode(listName);
			}

			BindingSource bindingSource = (BindingSource)DetailListBindingSources[listName];
			if (bindingSource != null)
			{
				// Position is zero-based and is shown one-based, so the first row shows "1"; an
				// empty list has Position -1 and shows "0".
				DetailSetTextSelectedPositionControls(listName, Convert.ToString(bindingSource.Position + 1));
				DetailSetTextSelectedCountControls(listName, String.Format(SELRIVANMessage.ITEM_SELECTEDCOUNTFORMAT, bindingSource.Count));
			}
		}

		/// <summary>
		/// Tải xong dữ liệu lên các đối tượng (Kiểm soát nút, textbox, ...) xử lý mode Add
		/// </summary>
        protected virtual void DetailCompleteLoadDataForAddMode(string listName)
		{
			try
			{
				// permissionCodes is read but not used in this method, so this mode does not hide
				// buttons by permission.
				Hashtable permissionCodes = GetPermissionCodes();

				DetailControlsEnabled(listName, true);
				DetailNewButtonEnabled(listName, false);
				DetailViewButtonEnabled(listName, false);
				DetailFindButtonEnabled(listName, false);
				DetailMoveFirstEnabled(listName, false);
				DetailMovePreviousButtonEnabled(listName, false);
				DetailMoveNextButtonEnabled(listName, false);
				DetailMoveLastButtonEnabled(listName, false);
				DetailSelectedPositionControlsEnabled(listName, false);

				DetailSetReadOnly(listName, false);

			}
			catch (Exception exception)
			{
				ErrorMessageBox(exception);
			}
		}

		/// <summary>
		/// Tải xong dữ liệu lên các đối tượng (Kiểm soát nút, textbox, ...) xử lý mode Edit
		/// </summary>
        protected virtual void DetailCompleteLoadDataForEditMode(string listName)
		{
			try
			{
				Hashtable permissionCodes = GetPermissionCodes();

				DetailControlsEnabled(listName, true);
				DetailNewButtonEnabled(listName, false);
				DetailViewButtonEnabled(listName, false);
				DetailFindButtonEnabled(listName, false);
				DetailFindButtonEnabled(listName, false);
				DetailMoveFirstEnabled(listName, false);
				DetailMovePreviousButtonEnabled(listName, false);
				DetailMoveNextButtonEnabled(listName, false);
				DetailMoveLastButtonEnabled(listName, false);
				DetailSelectedPositionControlsEnabled(listName, false);

				DetailSetReadOnly(listName, false);
			}
			catch (Exception exception)
			{
				ErrorMessageBox(exception);
			}
		}

		/// <summary>
		/// Tải xong dữ liệu lên các đối tượng (Kiểm soát nút, textbox, ...) xử lý mode View
		/// </summary>
		protected virtual void DetailCompleteLoadDataForViewMode(string listName)
		{
			try
			{
				Hashtable permissionCodes = GetPermissionCodes();

				DetailControlsEnabled(listName, true);
				DetailNewButtonEnabled(listName, true);
				DetailViewButtonEnabled(listName, true);
				DetailFindButtonEnabled(listName, true);
				// When no BindingSource is registered, all four move buttons are turned off
				// because there is no position to move.
				if (DetailListBindingSources[listName] == null)
				{
					DetailMoveFirstEnabled(listName, false);
					DetailMovePreviousButtonEnabled(listName, false);
					DetailMoveNextButtonEnabled(listName, false);
					DetailMoveLastButtonEnabled(listName, false);
				}
				else
				{
					BindingSource bindingSource = (BindingSource)DetailListBindingSources[listName];
					if (bindingSource != null)
					{
						// Previous and First are on only from the second row onward; Position 0
						// and the empty case, -1, both turn them off.
						if (bindingSource.Position >= 1)
						{
							DetailMoveFirstEnabled(listName, true);
							DetailMovePreviousButtonEnabled(listName, true);
                        }
                        else
                        {
                            DetailMoveFirstEnabled(listName, false);
                            DetailMovePreviousButtonEnabled(listName, false);
                        }
                        // On an empty list Position is -1 and Count - 1 is also -1, so Next and
                        // Last turn off; with 5 rows they are on for positions 0 to 3.
                        if (bindingSource.Position != bindingSource.Count - 1)
                        {
                            DetailMoveNextButtonEnabled(listName, true);
							DetailMoveLastButtonEnabled(listName, true);
                        }
                        else
                        { 
						    DetailMoveNextButtonEnabled(listName, false);
							DetailMoveLastButtonEnabled(listName, false);
                        }
					}
				}
				DetailSelectedPositionControlsEnabled(listName, true);

				DetailSetReadOnly(listName, true);

			}
			catch (Exception exception)
			{
				ErrorMessageBox(exception);
			}
		}

		/// <summary>
		/// Tải xong dữ liệu lên các đối tượng (Kiểm soát nút, textbox, ...) xử lý mode Disabled
		/// </summary>
		protected virtual void DetailCompleteLoadDataForDisableMode(string listName)
		{
			try
			{
				DetailControlsEnabled(listName, false);
				DetailNewButtonEnabled(listName, false);
				DetailViewButtonEnabled(listName, false);
				DetailFindButtonEnabled(listName, false);
				DetailFindButtonEnabled(listName, false);
				DetailMoveFirstEnabled(listName, false);
				DetailMovePreviousButtonEnabled(listName, false);
				DetailMoveNextButtonEnabled(listName, false);
				DetailMoveLastButtonEnabled(listName, false);

				DetailSelectedPositionControlsEnabled(listName, false);

				DetailSetReadOnly(listName, true);
			}
			catch (Exception exception)
			{
				ErrorMessageBox(exception);
			}
		}

		/// <summary>
		/// Sự kiện Thay đổi trạng thái hiển thị nút Thêm
		/// </summary>
		/// <param name="listName">Tên đối tượng</param>
		/// <param name="enabled">Trạng thái</param>
		protected virtual void DetailNewButtonEnabled(string listName, bool enabled)
		{
			if (DetailNewButtonss.Contains (listName))
			{
				ArrayList buttons = (ArrayList)DetailNewButtonss[listName];
				ControlListEnabled(buttons, enabled);
			}
		}
		/// <summary>
		/// Sự kiện Thay đổi trạng thái hiển thị nút Tìm
		/// </summary>
		/// <param name="listName">Tên đối tượng</param>
		/// <param name="enabled">Trạng thái</param>
		protected virtual void DetailFindButtonEnabled(string listName, bool enabled)
		{
			if (DetailFindButtonss.Contains (listName))
			{
				ArrayList buttons = (ArrayList)DetailFindButtonss[listName];
				ControlListEnabled(buttons, enabled);
			}
		}
		/// <summary>
		/// Sự kiện Thay đổi trạng thái hiển thị nút Xem
		/// </summary>
		/// <param name="listName">Tên đối tượng</param>
		/// <param name="enabled">Trạng thái</param>
		protected virtual void DetailViewButtonEnabled(string listName, bool enabled)
		{
			if (DetailViewButtonss.Contains (listName))
			{
				ArrayList buttons = (ArrayList)DetailViewButtonss[listName];
				ControlListEnabled(buttons, enabled);
			}
		}


		/// <summary>
		/// Sự kiện Thay đổi trạng thái các Control
		/// </summary>
		/// <param name="listName">Tên đối tượng</param>
		/// <param name="enabled">Trạng thái</param>
		protected virtual void DetailControlsEnabled(string listName, bool enabled)
		{
			if (DetailControlss.Contains (listName))
			{
				ArrayList controls = (ArrayList)DetailControlss[listName];
				foreach (object control in controls)
				{
					ControlEnabled(control, enabled);
				}
			}
		}

		/// <summary>
		/// Sự kiện Thay đổi trạng thái Chỉ đọc
		/// </summary>
		/// <param name="listName">Tên đối tượng</param>
		/// <param name="readOnly">True: Chỉ đọc</param>
		protected virtual void DetailSetReadOnly(string listName, bool readOnly)
		{
			// Nothing changes unless a list already has a tab stop registry, so a subclass must
			// add an ArrayList under the list name to opt in.
			if (DetailLastTabstopDisabledControlss.Contains (listName))
			{
				ArrayList detailListTabstopDisabledControls = (ArrayList)DetailLastTabstopDisabledControlss[listName];
				foreach (object detailListTabstopDisabledControl in detailListTabstopDisabledControls)
				{
					Control control = (Control)detailListTabstopDisabledControl;
					// Tab stops turned off by the last read-only pass are restored first and the
					// registry is emptied, so each pass starts from a clean state.
					control.TabStop = true;
				}
				detailListTabstopDisabledControls.Clear ();

				if (DetailControlAllReadOnlyObjects)
				{
					// All-controls mode walks only the form's direct children; SetReadOnlyToObject
					// gets the same registry so it can record the controls it changes.
					foreach (object controlObject in Controls)
					{
						Control control = (Control)controlObject;
						DetailSetReadOnlyToObject (detailListTabstopDisabledControls, control, readOnly);
					}
				}
				else
				{
					// The per-list branch walks the controls registered for this list.
					ArrayList detailControls = (ArrayList)DetailControlss[listName];
					if (detailControls != null)
					{
						foreach (object controlObject in detailControls)
						{
							if (controlObject is Control)
							{
								Control control = (Control)controlObject;
								DetailSetReadOnlyToObject (detailListTabstopDisabledControls, control, readOnly);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Thiết lập thuộc tính chỉ đọc cho đối tượng
		/// </summary>
		/// <param name="detailListTabstopDisabledControls">Danh sách Controls được thiết lập readonly</param>
		/// <param name="controlObject">Đối tượng thiết lập</param>
		/// <param name="readOnly">Chỉ đọc</param>
		protected virtual void DetailSetReadOnlyToObject(ArrayList detailListTabstopDisabledControls, Control controlObject, bool readOnly)
		{
			SetReadOnlyToObject(detailListTabstopDisabledControls, controlObject, readOnly);
		}

		#endregion CompleteLoadData
		#region Lưới dữ liệu
		/// <summary>
		/// Sự kiện DoubleClick lưới
		/// </summary>
		/// <param name="sender">Đối tượng thực hiện sự kiện</param>
		/// <param name="e">e</param>
		protected virtual void DetailGrid_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			DetailGridDoubleClickMethod(sender);
		}
		/// <summary>
		/// Sự kiện DoubleClick lưới
		/// </summary>
		/// <param name="sender">Đối tượng thực hiện sự kiện</param>
		/// <param name="e">e</param>
		protected virtual void DetailGrid_DoubleClick(object sender, EventArgs e)
		{
			DetailGridDoubleClickMethod(sender);
		}
		/// <summary>
		/// Sự kiện DoubleClick lưới
		/// Phương thức
		/// </summary>
		/// <param name="sender">Đối tượng thực hiện sự kiện</param>
		protected virtual void DetailGridDoubleClickMethod(object sender)
		{
			string listName = GetListNameFromHash(sender, DetailListGridss);
			DetailViewMethod(listName);
		}
		#endregion Lưới dữ liệu
		#region Xem thông tin
		/// <summary>
		/// Sự kiện Nút Xem thông tin
		/// </summary>
		/// <param name="sender">Đối tượng thực hiện sự kiện</param>
		/// <param name="e">e</param>
		protected virtual void DetailView_Click(object sender, EventArgs e)
		{
			string listName = GetListNameFromHash(sender, DetailViewButtonss);
			DetailViewMethod(listName);
		}
		protected virtual void DetailBarView_Click(object sender, ItemClickEventArgs e)
		{
			string listName = GetListNameFromHash(e.Item, DetailViewButtonss);
			DetailViewMethod(listName);
		}
		/// <summary>
		/// Xem thông tin
		/// </summary>
		protected virtual void DetailViewMethod(string listName)
		{
		}
		#endregion Xem thông tin
		#region Nút Thêm
		/// <summary>
		/// Sự kiện Thêm
		/// </summary>
		/// <param name="sender">Đối tượng thực hiện sự kiện</param>
		/// <param name="e">e</param>
		protected virtual void DetailNew_Click(object sender, EventArgs e)
		{
			string listName = GetListNameFromHash(sender, DetailNewButtonss);
			DetailNewMethod(listName);
		}
		protected virtual void DetailBarNew_Click(object sender, ItemClickEventArgs e)
		{
			string listName = GetListNameFromHash(e.Item, DetailNewButtonss);
			DetailNewMethod(listName);
		}
		/// <summary>
		/// Sự kiện Thêm mới
		/// </summary>
		protected virtual void DetailNewMethod(string listName)
		{
		}
		#endregion Nút Thêm
		#region Nút Export
		/// <summary>
		/// Sự kiện Export
		/// </summary>
		/// <param name="sender">Đối tượng thực hiện sự kiện</param>
		/// <param name="e">e</param>
		protected virtual void DetailExport_Click(object sender, EventArgs e)
		{
			// Export buttons are looked up in the export-button registry; an unregistered
			// button gives an empty list name.
			string listName = GetListNameFromHash(sender, DetailExportButtonss);
			DetailExportMethod(listName);
		}
		protected virtual void DetailBarExport_Click(object sender, ItemClickEventArgs e)
		{
			string listName = GetListNameFromHash(e.Item, DetailExportButtonss);
			DetailExportMethod(listName);
		}
		/// <summary>
		/// Thực hiện export dữ liệu
		/// </summary>
		protected virtual void DetailExportMethod(string listName)
		{
		}
		#endregion Nút Export
		#region Điều hướng bản ghi
		/// <summary>
		/// Các sự kiện trên các đối tượng di chuyển BindingSource
		/// </summary>
		protected virtual void DetailMoveFirstEnabled(string listName, bool enabled)
		{
			// A list with no buttons of this kind passes null here, so ControlListEnabled must
			// accept a null list.
			ArrayList moveFirstButtons = (ArrayList)DetailMoveFirstButtonss[listName];
			ControlListEnabled(moveFirstButtons, enabled);
		}
		protected virtual void DetailMovePreviousButtonEnabled(string listName, bool enabled)
		{
			ArrayList movePreviousButtons = (ArrayList)DetailMovePreviousButtonss[listName];
			ControlListEnabled(movePreviousButtons, enabled);
		}
		protected virtual void DetailMoveNextButtonEnabled(string listName, bool enabled)
		{
			ArrayList moveNextButtons = (ArrayList)DetailMoveNextButtonss[listName];
			ControlListEnabled(moveNextButtons, enabled);
		}
		protected virtual void DetailMoveLastButtonEnabled(string listName, bool enabled)
		{
			ArrayList moveLastButtons = (ArrayList)DetailMoveLastButtonss[listName];
			ControlListEnabled(moveLastButtons, enabled);
		}
		/// <summary>
		/// Trường hiển thị số bản ghi hiện hành và Tổng số bản ghi
		/// </summary>
		protected virtual void DetailSelectedPositionControlsEnabled(string listName, bool enabled)
		{
			ArrayList selectedPositionButtons = (ArrayList)DetailSelectedPositionControlss[listName];
			ControlListEnabled(selectedPositionButtons, enabled);
		}
		/// <summary>
		/// Thay đổi giá trị hiển thị số bản ghi hiện hành 
		/// </summary>
		protected virtual void DetailSetTextSelectedPositionControls(string listName, string content)
		{
			ArrayList selectedPositionButtons = (ArrayList)DetailSelectedPositionControlss[listName];
			if (selectedPositionButtons != null)
			{
				foreach (object objectControl in selectedPositionButtons)
				{
					object tempObjectControl = objectControl;
					if (tempObjectControl is ToolStripTextBox)
					{
						ToolStripTextBox toolStripTextBox = (ToolStripTextBox)tempObjectControl;
						toolStripTextBox.Text = content;
					}
					else if(tempObjectControl is BarEditItem)
					{
						BarEditItem barEditItem = (BarEditItem)tempObjectControl;
						barEditItem.EditValue = content;
					}
				}
			}
		}
		/// <summary>
		/// Thay đổi giá trị hiển thị số lượng bản ghi trong form
		/// </summary>
		protected virtual void DetailSetTextSelectedCountControls(string listName, string content)
		{
			ArrayList selectedCountControls = (ArrayList)DetailSelectedCountControlss[listName];
			if (selectedCountControls != null)
			{
				foreach (object objectControl in selectedCountControls)
				{
					object tempObjectControl = objectControl;
					if (tempObjectControl is ToolStripTextBox)
					{
						ToolStripTextBox toolStripTextBox = (ToolStripTextBox)tempObjectControl;
						toolStripTextBox.Text = content;
					}
					else if (tempObjectControl is ToolStripLabel)
					{
						ToolStripLabel toolStripLabel = (ToolStripLabel)tempObjectControl;
						toolStripLabel.Text = content;
					}
					else if (tempObjectControl is BarStaticItem)
					{
						BarStaticItem barStaticItem = (BarStaticItem)tempObjectControl;
						barStaticItem.Caption = content;
					}
				}
			}
		}
		protected virtual void DetailListBindingSource_PositionChanged(object sender, EventArgs e)
		{
			try
			{
				// Position changes are ignored while the base form is in its complete-load pass,
				// so refreshing buttons does not feed back into itself.
				if (!_IsCompleteLoadData && !true.Equals(_DetailIsLoadingListDatas[GetListNameFromHash(sender, DetailListBindingSources)]))
				{
					string listName = GetListNameFromHash(sender, DetailListBindingSources);
					if (!string.IsNullOrEmpty(listName))
					{
						BindingSource detailBindingSource = (BindingSource)DetailListBindingSources[listName];
						if (detailBindingSource != null)
						{
							DataRowView rowView = (DataRowView)detailBindingSource.Current;
							// An empty list has no current row, so no state refresh runs on a
							// position change there.
							if (rowView != null)
							{
								DetailOnListDataChanged(listName, rowView);
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				ErrorMessageBox(exception);
			}
		}
		protected virtual void DetailOnListDataChanged(string listName, DataRowView rowView)
		{
			DetailCompleteLoadData (listName);
		}
		/// <summary>
		/// Sự kiện Chuyển đến bản ghi đầu tiên
		/// </summary>
		/// <param name="sender">Đối tượng thực hiện sự kiện</param>
		/// <param name="e">e</param>
		protected virtual void DetailMoveFirst_Click(object sender, EventArgs e)
		{
			string listName = GetListNameFromHash(sender, DetailMoveFirstButtonss);
			DetailMoveSelectedBindingSource(listName, MovePositionEnum.First);
		}
		protected virtual void DetailBarMoveFirst_Click(object sender, ItemClickEventArgs e)
		{
			string listName = GetListNameFromHash(e.Item, DetailMoveFirstButtonss);
			DetailMoveSelectedBindingSource(listName, MovePositionEnum.First);
		}
		/// <summary>
		/// Chuyển đến bản ghi kế đầu tiên trước đó
		/// </summary>
		/// <param name="sender">Đối tượng thực hiện sự kiện</param>
		/// <param name="e">e</param>
		protected virtual void DetailMovePrevious_Click(object sender, EventArgs e)
		{
			string listName = GetListNameFromHash(sender, DetailMovePreviousButtonss);
			DetailMoveSelectedBindingSource(listName, MovePositionEnum.Previous);
		}
		protected virtual void DetailBarMovePrevious_Click(object sender, ItemClickEventArgs e)
		{
			string listName = GetListNameFromHash(e.Item, DetailMovePreviousButtonss);
			DetailMoveSelectedBindingSource(listName, MovePositionEnum.Previous);
		}
		/// <summary>
		/// Chuyển đến bản ghi kế Tiếp
		/// </summary>
		/// <param name="sender">Đối tượng thực hiện sự kiện</param>
		/// <param name="e">e</param>
		protected virtual void DetailMoveNext_Click(object sender, EventArgs e)
		{
			string listName = GetListNameFromHash(sender, DetailMoveNextButtonss);
			DetailMoveSelectedBindingSource(listName, MovePositionEnum.Next);
		}
		protected virtual void DetailBarMoveNext_Click(object sender, ItemClickEventArgs e)
		{
			string listName = GetListNameFromHash(e.Item, DetailMoveNextButtonss);
			DetailMoveSelectedBindingSource(listName, MovePositionEnum.Next);
		}
		/// <summary>
		/// Chuyển đến bản ghi Cuối cùng
		/// </summary>
		/// <param name="sender">Đối tượng thực hiện sự kiện</param>
		/// <param name="e">e</param>
		protected virtual void DetailMoveLast_Click(object sender, EventArgs e)
		{
			string listName = GetListNameFromHash(sender, DetailMoveLastButtonss);
			DetailMoveSelectedBindingSource(listName, MovePositionEnum.Last);
		}
		protected virtual void DetailBarMoveLast_Click(object sender, ItemClickEventArgs e)
		{
			string listName = GetListNameFromHash(e.Item, DetailMoveLastButtonss);
			DetailMoveSelectedBindingSource(listName, MovePositionEnum.Last);
		}
		/// <summary>
		/// Sự kiện Di chuyển con trỏ đến bản ghi thứ nhất nào đó
		/// </summary>
		/// <param name="sender">Đối tượng thực hiện sự kiện</param>
		/// <param name="e">e</param>
		protected virtual void DetailSelectedPosition_LostFocus(object sender, EventArgs e)
		{
			try
			{
				string listName = GetListNameFromHash(sender, DetailSelectedPositionControlss);
				BindingSource bindingSource = (BindingSource)DetailListBindingSources[listName];

				if (bindingSource != null)
				{
					if (sender is ToolStripTextBox)
					{
						bool check = false;
						string objectValue = ((ToolStripTextBox)sender).Text;
						if (!string.IsNullOrEmpty(objectValue))
						{
							try
							{
								int value = int.Parse(objectValue);
								// Input is one-based and must be between 1 and Count; anything
								// else, including text that does not parse, resets the box to the
								// current position.
								if (value > 0 && value <= bindingSource.Count)
								{
									DetailMovePosition(listName, value - 1);
									check = true;
								}
							}
							catch
							{
							}
						}
						if (!check)
						{
							((ToolStripTextBox)sender).Text = Convert.ToString(bindingSource.Position + 1);
						}
					}
				}
			}
			catch (Exception exception)
			{
				ErrorMessageBox(exception);
			}
		}
		protected virtual void DetailBarSelectedPosition_EditValueChanged(object sender, EventArgs e)
		{
			try
			{
				string listName = GetListNameFromHash(sender, DetailSelectedPositionControlss);
				BindingSource bindingSource = (BindingSource)DetailListBindingSources[listName];

				if (bindingSource != null)
				{
					if (sender is BarEditItem)
					{
						BarEditItem barEditItem = (BarEditItem) sender;
				
						bool hasMoved = false;
						bool unChanged = false;
						// The cast expects a string edit value; any other type throws and ends in
						// the message box.
						string objectValue = (string) barEditItem.EditValue;
						if (!string.IsNullOrEmpty(objectValue))
						{
							try
							{
								int value = int.Parse(objectValue);
								if (value > 0 && value <= bindingSource.Count)
								{
									// The typed row is moved to only when it differs from the
									// current one, and writing the reset value back below only
									// changes the value when it differs, which limits this handler
									// firing again.
									if (value - 1 != bindingSource.Position)
									{
										DetailMovePosition(listName, value - 1);
										hasMoved = true;
									}
									else
									{
										unChanged = true;
									}
								}
							}
							catch
							{
							}
						}
						if (!hasMoved && !unChanged)
						{
							// With an empty list Position is -1, so the invalid text is left as
							// typed instead of being replaced with "0".
							if(bindingSource.Position >= 0)
							{
								barEditItem.EditValue = Convert.ToString(bindingSource.Position + 1);
							}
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
		/// Di chuyển đến bản ghi position
		/// </summary>
		/// <param name="position">Vị trí bản ghi được di chuyển</param>
		protected virtual void DetailMovePosition(string listName, int position)
		{
			BindingSource bindingSource = (BindingSource)DetailListBindingSources[listName];
			// A list with no BindingSource throws here; callers check the source before moving.
			bindingSource.Position = position;
			// Moving to a row always puts the list back in Find mode, so browsing after an add or
			// edit unlocks the buttons again.
			DetailFormModes[listName] = FormModeEnum.Find;
			DetailCompleteLoadData(listName);
		}
		/// <summary>
		/// Phương thức chuyển bản ghi
		/// </summary>
		/// <param name="movePosition">Loại chuyển</param>
		protected virtual void DetailMoveSelectedBindingSource(string listName, MovePositionEnum movePosition)
		{
			try
			{
				BindingSource bindingSource = (BindingSource)DetailListBindingSources[listName];
				if (bindingSource != null)
				{
					// The mode is set before the move because MoveFirst and the others raise
					// PositionChanged, and that handler then refreshes with Find already in place.
					DetailFormModes[listName] = FormModeEnum.Find;
					switch (movePosition)
					{
						case MovePositionEnum.First:
							bindingSource.MoveFirst();
							break;
						case MovePositionEnum.Previous:
							bindingSource.MovePrevious();
							break;
						case MovePositionEnum.Next:
							bindingSource.MoveNext();
							break;
						case MovePositionEnum.Last:
							bindingSource.MoveLast();
							break;
					}
					DetailCompleteLoadData(listName);
				}
			}
			catch (Exception exception)
			{
				ErrorMessageBox(exception);
			}
		}
		#endregion Điều hướng bản ghi
		#region Functions
		/// <summary>
		/// Kiểm tra một Control có tồn tại trong control hay không
		/// </summary>
		/// <param name="controlObject">Đối tượng điều khiển cần tìm OBJECT DANH SÁCH CÁC CONTROL</param>
		/// <param name="hashObject">Hash chứa danh sách các control</param>
		protected string GetListNameFromHash(object controlObject, Hashtable hashObject)
		{
			string listName = string.Empty;
			// The search goes through every key and the break leaves only the inner loop, so if a
			// control is registered under two lists the last match in Hashtable order wins.
			foreach (object key in hashObject.Keys)
			{
				object controlItemObject = hashObject [key];
				if (controlItemObject is ArrayList)
				{
					ArrayList addControls = (ArrayList)controlItemObject;
					foreach (object addControl in addControls)
					{
						// Matching uses reference equality on object, so only the very same
						// control instance is found, never an equal copy.
						if (controlObject == addControl)
						{
							listName = (string)key;
							break;
						}
					}
				}
				else
				{
					// Values that are not an ArrayList, such as a BindingSource, are compared
					// directly, which lets the same lookup serve the binding source registry.
					if (controlObject == controlItemObject)
					{
						listName = (string)key;
						break;
					}
				}
			}
			// An empty string means the control is registered under no list.
			return listName;
		}
		#endregion Functions
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SELRIVANDashboardFormBase
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(284, 263);
			this.Name = "SELRIVANDashboardFormBase";
			this.Text = "SELRIVANDashboardFormBase";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
