/*
 * Runs calls on a business-rule object, either at once or on a BackgroundWorker, by matching a
 * method name to a handler that checks which business-rule interface the object implements. Exec
 * calls the handler directly and returns its result. ExecAsync gives each call a rising process
 * number and records its worker in ProcessStack. It packs everything into a Hashtable that
 * Exec_DoWork reads, adds Result, Cancelled and Exception to, and hands to
 * Exec_RunWorkerCompleted, which passes it to the caller's OnWorkCompleted callback. Update and
 * delete first ask the rule whether the data is still the latest, and let OnConfirmOverride decide
 * whether to go on.
 */
#region Using

using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using SELRIVAN.Common.CalviMex.Interfaces;

#endregion

namespace SELRIVAN.Common.CalviMex
{
	/// <summary>
	/// Summary description for SELRIVANBusinessProxyBase.
	/// </summary>
	public class SELRIVANBusinessProxyBase : IBusinessProxy
	{
		#region Constant Declaration
		/// <summary>
		/// Method names that Exec and Exec_DoWork match in their switches; any other name falls
		/// through to OtherMethod_DoWork.
		/// </summary>
		public const string GETDATA_METHOD = "GetData";
		public const string GETDATABYCODE_METHOD = "GetDataByCode";
		public const string GETACTIVE_METHOD = "GetActive";
		public const string GETACTIVEBYCODE_METHOD = "GetActiveByCode";
		public const string ADD_METHOD = "Add";
		public const string UPDATE_METHOD = "Update";
		public const string DELETE_METHOD = "Delete";
		/// <summary>
		/// Keys of the Hashtable that ExecAsync builds, that Exec_DoWork adds Result, Cancelled or
		/// Exception to, and that the completion callback finally receives.
		/// </summary>
		public const string BUSINESSSERVICE_FIELD = "BusinessService";
		public const string CALLBACKMETHOD_FIELD = "CallBackMethod";
		public const string METHODNAME_FIELD = "MethodName";
		public const string PARAMETERS_FIELD = "Parameters";
		public const string PROCESSNO_FIELD = "ProcessNo";
		public const string CODES_FIELD = "Codes";
		public const string RESULT_FIELD = "Result";
		public const string CANCELLED_FIELD = "Cancelled";
		public const string EXCEPTION_FIELD = "Exception";
		#endregion

		#region Event Delegation
		/// <summary>
		/// Callbacks passed to ExecAsync must be of this type, because Exec_RunWorkerCompleted
		/// casts the stored callback to it before calling it.
		/// </summary>
		public delegate void OnWorkCompleted(object sender, System.Collections.Hashtable result);
		#endregion

		#region Event Declaration
		/// <summary>
		/// Raised from inside Exec_DoWork, so handlers run on the worker thread, not on the thread
		/// that called ExecAsync.
		/// </summary>
		public event ErrorHandler OnError;
		/// <summary>
		/// Its out argument decides whether an update or delete of data that is not the latest goes
		/// ahead; with no handler attached the operation proceeds.
		/// </summary>
		public event ConfirmOverrideHandler OnConfirmOverride;
		#endregion

		#region Properties
		/// <summary>
		/// Maps each process number returned by ExecAsync to its BackgroundWorker so Cancel can
		/// find it; entries are added here but not removed.
		/// </summary>
		protected Hashtable _ProcessStack = new System.Collections.Hashtable();
		public Hashtable ProcessStack
		{
			get{ return _ProcessStack;}
			set{ _ProcessStack = value;}
		}

		/// <summary>
		/// Last process number handed out; ExecAsync adds one to it before each new call.
		/// </summary>
		protected int _ProcessNo = 0;
		public int ProcessNo
		{
			get{ return _ProcessNo;}
			set{ _ProcessNo = value;}
		}

		/// <summary>
		/// Typed as object because each handler tests at run time which of IBusinessRule,
		/// IBusinessRule2 or ICommonBusinessRule it implements.
		/// </summary>
		protected object _BusinessService = null;
		/// <summary>
		/// Get IBusinessRule
		/// </summary>
		public object BusinessService
		{
			get{ return _BusinessService;}
			set{ _BusinessService = value;}
		}
		#endregion
	
		#region Function
		/// <summary>
		/// Execute Method of BusinessRule
		/// </summary>
		/// <param name="codes">Codes of Method</param>
		/// <param name="methodName">Method name to execute</param>
		/// <param name="parameters">Parameter of Method</param>
		/// <returns>Results of Method</returns>
		public virtual object Exec(Hashtable codes, string methodName, object[] parameters)
		{
			object result = null;
			object businesssService = this.BusinessService;
		
			// With no business service set, nothing is called and null is returned.
			if(businesssService != null)
			{
				// The list-data names are matched as literal strings, not through the constants
				// above.
				switch(methodName)
				{
					case "GetListData":
						result = GetListDataMethod_DoWork(codes, businesssService, parameters);
						break;
					case "UpdateListData":
						result = UpdateListDataMethod_DoWork(codes, businesssService, parameters);
						break;
					case GETDATA_METHOD:
						result = GetDataMethod_DoWork(codes, businesssService, parameters);
						break;
					case GETACTIVE_METHOD:
						result = GetActiveMethod_DoWork(codes, businesssService, parameters);
						break;
					case GETACTIVEBYCODE_METHOD:
						result = GetActiveByCodeMethod_DoWork(codes, businesssService, parameters);
						break;
					case ADD_METHOD:
						result = AddMethod_DoWork(codes, businesssService, parameters);
						break;
					case UPDATE_METHOD:
						result = UpdateMethod_DoWork(codes, businesssService, parameters);
						break;
					case DELETE_METHOD:
						result = DeleteMethod_DoWork(codes, businesssService, parameters);
						break;
					default:
						result = OtherMethod_DoWork(codes, businesssService, methodName, parameters);
						break;
				}
			}
			
			return result;
		}

		/// <summary>
		/// Execute Method of BusinessRule Async
		/// </summary>
		/// <param name="codes">Codes of Method</param>
		/// <param name="callBackMethod">OnWorkCompleted delegate to call when the work is done</param>
		/// <param name="methodName">Method name to execute</param>
		/// <param name="parameters">Parameter of Method</param>
		/// <returns>Process No</returns>
		public virtual int ExecAsync(Hashtable codes, object callBackMethod, string methodName, object[] parameters)
		{
			// Numbering is per instance: with ProcessNo at 0 the first call returns 1 and the next
			// returns 2.
			int result = ProcessNo;
			result ++;
			object businesssService = this.BusinessService;
		
			if(businesssService != null)
			{
				BackgroundWorker worker = new BackgroundWorker();
				worker.WorkerReportsProgress = true;
				worker.WorkerSupportsCancellation = true;
				worker.DoWork += new DoWorkEventHandler(Exec_DoWork);
				worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Exec_RunWorkerCompleted);
				// The worker is registered before it starts, so Cancel can reach it as soon as the
				// number is returned.
				ProcessStack.Add(result, worker);

				// All inputs travel to the worker thread in one table, which is the only argument
				// RunWorkerAsync passes on.
				Hashtable parms = new System.Collections.Hashtable();
				parms.Add(BUSINESSSERVICE_FIELD, businesssService);
				parms.Add(CALLBACKMETHOD_FIELD, callBackMethod);
				parms.Add(METHODNAME_FIELD, methodName);
				parms.Add(CODES_FIELD, codes);
				parms.Add(PROCESSNO_FIELD, result);
				parms.Add(PARAMETERS_FIELD, parameters);
				worker.RunWorkerAsync(parms);
			}
			
			// The number is consumed even when no service is set, and then no worker exists under
			// it.
			this.ProcessNo = result;
			return result;
		}

		#region Structured Threads

		/// <summary>
		/// Runs on a thread-pool thread; the table it puts in e.Result is what
		/// Exec_RunWorkerCompleted receives.
		/// </summary>
		protected virtual void Exec_DoWork(object sender, DoWorkEventArgs e)
		{
			Hashtable prms = (Hashtable)e.Argument;
			try
			{
				BackgroundWorker worker = (BackgroundWorker)sender;
				string methodName = (string)prms[METHODNAME_FIELD];
				object businesssService = prms[BUSINESSSERVICE_FIELD];
				object callBackMethod = prms[CALLBACKMETHOD_FIELD];
				Hashtable codes = (Hashtable)prms[CODES_FIELD];
				int processNo = (int)prms[PROCESSNO_FIELD];
				object[] parameters = (object[])prms[PARAMETERS_FIELD];
				
				object result = null;
				// Handlers can reach the worker through codes. Add throws if codes is null or
				// already holds this key, and that exception lands in the catch below.
				codes.Add("BackgroundWorker", worker);

				switch(methodName)
				{
					case "GetListData":
						result = GetListDataMethod_DoWork(codes, businesssService, parameters);
						break;
					case "UpdateListData":
						result = UpdateListDataMethod_DoWork(codes, businesssService, parameters);
						break;
					case GETDATA_METHOD:
						result = GetDataMethod_DoWork(codes, businesssService, parameters);
						break;
					case GETACTIVE_METHOD:
						result = GetActiveMethod_DoWork(codes, businesssService, parameters);
						break;
					case GETACTIVEBYCODE_METHOD:
						result = GetActiveByCodeMethod_DoWork(codes, businesssService, parameters);
						break;
					case ADD_METHOD:
						result = AddMethod_DoWork(codes, businesssService, parameters);
						break;
					case UPDATE_METHOD:
						result = UpdateMethod_DoWork(codes, businesssService, parameters);
						break;
					case DELETE_METHOD:
						result = DeleteMethod_DoWork(codes, businesssService, parameters);
						break;
					default:
						result = OtherMethod_DoWork(codes, businesssService, methodName, parameters);
						break;
				}

				// The input table is reused as the result, so the callback sees the original
				// inputs alongside the outcome.
				Hashtable workerResult = prms;

				// Cancellation is checked only after the handler returns, so a cancelled call
				// still runs to the end and keeps its result, flagged with Cancelled set to true.
				if(worker.CancellationPending)
				{
					workerResult.Add(CANCELLED_FIELD, true);
				}
				
				workerResult.Add(RESULT_FIELD, result);
				e.Result = workerResult;
			}
			catch(Exception ex)
			{
				if(this.OnError != null)
				{
                    this.OnError(this, ex);
				}
				
				// Storing the exception in the table tells the completion handler not to call the
				// callback.
				Hashtable workerResult = prms;
				workerResult.Add(EXCEPTION_FIELD, ex);
			 
				e.Result = workerResult;
			}
		}

		/// <summary>
		/// BackgroundWorker raises this on the thread that started the worker when that thread has
		/// a synchronization context, such as a Windows Forms UI thread; any exception here is
		/// discarded by the empty catch.
		/// </summary>
		protected void Exec_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				Hashtable result = (Hashtable)e.Result;
				// Calls that failed in Exec_DoWork already carry an Exception entry; the callback
				// is skipped for them and only OnError has reported them.
				if(!result.Contains(EXCEPTION_FIELD))
				{
					object callBackMethod = result[CALLBACKMETHOD_FIELD];
					if(!result.Contains(CANCELLED_FIELD))
					{
						// Cancelled is filled in as false so the callback always finds the key.
						result.Add(CANCELLED_FIELD, false);
					}
					// e.Error is added under the Exception key; because Exec_DoWork catches its
					// own exceptions, the callback sees whatever the worker recorded there.
					result.Add(EXCEPTION_FIELD, e.Error);

					if(callBackMethod != null)
					{
						bool exc = true;
						Hashtable codes = (Hashtable)result[CODES_FIELD];
						// A Form stored under Sender in codes ties the callback to that form: when
						// CalviMex.IsFormAvailable rejects it, the result is dropped.
						object sender1 = codes["Sender"];
						if(sender1 is Form)
						{
							Form frm = (Form)sender1;
							if(!SELRIVAN.Common.CalviMex.CalviMex.IsFormAvailable(frm))
							{
								exc = false;
							}
						}

						if(exc)
						{
							OnWorkCompleted work = (OnWorkCompleted)callBackMethod;
							work(this, result);
						}
					}
				}
			}
			catch{}
		}

		/// <summary>
		/// Cancel the process worked
		/// </summary>
		/// <param name="workerNo">Process no of the worker</param>
		public virtual void Cancel(int workerNo)
		{
			// Unknown numbers are ignored. CancelAsync only sets CancellationPending, which
			// Exec_DoWork reads after the handler finishes.
			if(ProcessStack.Contains(workerNo))
			{
				BackgroundWorker worker = (BackgroundWorker)ProcessStack[workerNo];
				worker.CancelAsync();
			}
		}
		#endregion

		/// <summary>
		/// Needs a rule implementing IBusinessRule2 and at least two parameters with a non-null
		/// second; for example, a single DataSet yields null. Other rule types go to
		/// OtherMethod_DoWork.
		/// </summary>
		public virtual object GetListDataMethod_DoWork(Hashtable codes, object businessService, object[] parameters)
		{
			object result = null;
			if(businessService is IBusinessRule2)
			{
				IBusinessRule2 businessService2 = (IBusinessRule2)businessService;
				if(parameters.Length >= 2 && parameters[1] != null)
				{
					result = businessService2.GetListData((DataSet)parameters[0], (DataSet)parameters[1]);
				}
			}
			else
			{
				result = OtherMethod_DoWork(codes, businessService, "GetListData", parameters);
			}
			
			return result;
		}

		/// <summary>
		/// Needs a rule implementing IBusinessRule2 and a non-null first parameter; otherwise null,
		/// or OtherMethod_DoWork for other rule types.
		/// </summary>
		public virtual object UpdateListDataMethod_DoWork(Hashtable codes, object businessService, object[] parameters)
		{
			object result = null;
			if(businessService is IBusinessRule2)
			{
				IBusinessRule2 businessService2 = (IBusinessRule2)businessService;
				if(parameters.Length >= 1 && parameters[0] != null)
				{
					result = businessService2.UpdateListData((DataSet)parameters[0]);
				}
			}
			else
			{
				result = OtherMethod_DoWork(codes, businessService, "UpdateListData", parameters);
			}
			
			return result;
		}

		/// <summary>
		/// Only rules implementing ICommonBusinessRule are served, and only when the first
		/// parameter is a DataSet; anything else yields null.
		/// </summary>
		public virtual object GetDataMethod_DoWork(Hashtable codes, object businessService, object[] parameters)
		{
			object result = null;
			if(businessService is ICommonBusinessRule)
			{
				ICommonBusinessRule businessService3 = (ICommonBusinessRule)businessService;
				if(parameters.Length >= 1 && parameters[0] is DataSet)
				{
					result = businessService3.GetData((DataSet)parameters[0]);
				}
			}
			
			return result;
		}

		public virtual object GetActiveMethod_DoWork(Hashtable codes, object businessService, object[] parameters)
		{
			object result = null;
			// With a DataSet as first parameter the filtered overload is used; with none, or any
			// other first parameter, the parameterless GetActiveData runs.
			if(businessService is IBusinessRule)
			{
				IBusinessRule businessService2 = (IBusinessRule)businessService;
				if(parameters.Length >= 1 && parameters[0] is DataSet)
				{
					result = businessService2.GetActiveData((DataSet)parameters[0]);
				}
				else
				{
					result = businessService2.GetActiveData();
				}
			}
			
			return result;
		}

		public virtual object GetActiveByCodeMethod_DoWork(Hashtable codes, object businessService, object[] parameters)
		{
			object result = null;
			if(businessService is IBusinessRule)
			{
				IBusinessRule businessService2 = (IBusinessRule)businessService;
				// Two parameters with a null second match neither branch: (row, null) returns
				// null. One parameter calls the single-row overload.
				if(parameters.Length >= 2 && parameters[1] != null)
				{
					result = businessService2.GetActiveDataByCode((DataRow)parameters[0], (DataSet)parameters[1]);
				}
				else if(parameters.Length == 1)
				{
					result = businessService2.GetActiveDataByCode((DataRow)parameters[0]);
				}
			}
			
			return result;
		}

		/// <summary>
		/// IBusinessRule is tested before ICommonBusinessRule, so a rule implementing both takes
		/// the first branch. parameters must hold at least one element or indexing throws.
		/// </summary>
		public virtual object AddMethod_DoWork(Hashtable codes, object businessService, object[] parameters)
		{
			object result = null;
			if(businessService is IBusinessRule)
			{
				IBusinessRule businessService2 = (IBusinessRule)businessService;
				if(parameters[0] is DataSet)
				{
					DataSet ds = (DataSet)parameters[0];
					result = businessService2.DataAdd(ds);
				}
				else if(parameters[0] is DataRow)
				{
					DataRow rw = (DataRow)parameters[0];
					// Common add fields are set only on this path, a DataRow sent to an
					// IBusinessRule; DataSets and ICommonBusinessRule rows are passed on as given.
					rw = SELRIVAN.Common.CalviMex.MBCDBCommon.SetCommonFieldDataForAdd(rw);
					result = businessService2.DataAdd(rw);
				}			
			}
			else if(businessService is ICommonBusinessRule)
			{
				ICommonBusinessRule businessService3 = (ICommonBusinessRule)businessService;
				if(parameters[0] is DataSet)
				{
					DataSet ds = (DataSet)parameters[0];
					result = businessService3.DataAdd(ds);
				}
				else if(parameters[0] is DataRow)
				{
					DataRow rw = (DataRow)parameters[0];
					result = businessService3.DataAdd(rw);
				}			
			}
			
			return result;
		}

		public virtual object UpdateMethod_DoWork(Hashtable codes, object businessService, object[] parameters)
		{
			object result = null;
			if(businessService is IBusinessRule)
			{
				IBusinessRule businessService2 = (IBusinessRule)businessService;
				if(parameters[0] is DataSet)
				{
					bool pass = true;
					DataSet ds = (DataSet)parameters[0];
					// A stale DataSet sets pass to false before the handler runs, so the handler's
					// out value alone decides whether the update runs.
					if(!businessService2.IsLatest(ds))
					{
						if(this.OnConfirmOverride != null)
						{
							pass = false;
							this.OnConfirmOverride(this, out pass);
						}
					}
					if(pass)
					{
						// Every row of every table is passed to SetCommonFieldDataForUpdate before
						// the whole DataSet goes to DataUpdate.
						foreach(DataTable tbl in ds.Tables)
						{
							foreach(DataRow row in tbl.Rows)
							{
								DataRow rw = row;
								rw = SELRIVAN.Common.CalviMex.MBCDBCommon.SetCommonFieldDataForUpdate(rw);
							}
						}
						result = businessService2.DataUpdate(ds, true);
					}
				}
				else if(parameters[0] is DataRow)
				{
					bool pass = true;
					DataRow rw = (DataRow)parameters[0];
					if(!businessService2.IsLatest(rw))
					{
						if(this.OnConfirmOverride != null)
						{
							pass = false;
							this.OnConfirmOverride(this, out pass);
						}
					}
					if(pass)
					{
						rw = SELRIVAN.Common.CalviMex.MBCDBCommon.SetCommonFieldDataForUpdate(rw);
						result = businessService2.DataUpdate(rw, true);
					}
				}			
			}
			else if(businessService is ICommonBusinessRule)
			{
				ICommonBusinessRule businessService3 = (ICommonBusinessRule)businessService;
				if(parameters[0] is DataSet)
				{
					DataSet ds = (DataSet)parameters[0];
					result = businessService3.DataUpdate(ds, true);
				}
				else if(parameters[0] is DataRow)
				{
					DataRow rw = (DataRow)parameters[0];
					// Under ICommonBusinessRule only a single DataRow gets common update fields
					// set, and no IsLatest check is made on either path.
					rw = SELRIVAN.Common.CalviMex.MBCDBCommon.SetCommonFieldDataForUpdate(rw);
					result = businessService3.DataUpdate(rw, true);
				}			
			}
			
			return result;
		}

		/// <summary>
		/// Mirrors UpdateMethod_DoWork: IBusinessRule deletes are gated by IsLatest and
		/// OnConfirmOverride, ICommonBusinessRule deletes are passed straight through, and no
		/// common fields are set.
		/// </summary>
		public virtual object DeleteMethod_DoWork(Hashtable codes, object businessService, object[] parameters)
		{
			object result = null;
			if(businessService is IBusinessRule)
			{
				IBusinessRule businessService2 = (IBusinessRule)businessService;
				if(parameters[0] is DataSet)
				{
					bool pass = true;
					DataSet ds = (DataSet)parameters[0];
					if(!businessService2.IsLatest(ds))
					{
						if(this.OnConfirmOverride != null)
						{
							pass = false;
							this.OnConfirmOverride(this, out pass);
						}
					}
					if(pass)
					{
						result = businessService2.DataDelete(ds, true);
					}
				}
				else if(parameters[0] is DataRow)
				{
					bool pass = true;
					DataRow rw = (DataRow)parameters[0];
					if(!businessService2.IsLatest(rw))
					{
						if(this.OnConfirmOverride != null)
						{
							pass = false;
							this.OnConfirmOverride(this, out pass);
						}
					}
					if(pass)
					{
						result = businessService2.DataDelete(rw, true);
					}
				}			
			}
			else if(businessService is ICommonBusinessRule)
			{
				ICommonBusinessRule businessService3 = (ICommonBusinessRule)businessService;
				if(parameters[0] is DataSet)
				{
					DataSet ds = (DataSet)parameters[0];
					result = businessService3.DataDelete(ds, true);
				}
				else if(parameters[0] is DataRow)
				{
					DataRow rw = (DataRow)parameters[0];
					result = businessService3.DataDelete(rw, true);
				}			
			}
			
			return result;
		}

		/// <summary>
		/// Target of the default case and of the list-data fallbacks; it returns null here, so
		/// unknown method names produce null unless a subclass overrides it.
		/// </summary>
		public virtual object OtherMethod_DoWork(Hashtable codes, object businessService, string methodName, object[] parameters)
		{
			object result = null;
			return result;
		}
		#endregion
	}
}
