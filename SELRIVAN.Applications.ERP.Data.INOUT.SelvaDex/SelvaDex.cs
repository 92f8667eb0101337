/*
 * Three proxies each build a business object by string key through CalviMex.CreateInstance and
 * store it in base.BusinessService. ImportExcelProxy also overrides OtherMethod_DoWork to route a
 * method name and an untyped argument array to a typed call on ImportExcelRule.
 */
using System;
using SELRIVAN.Common.CalviMex;

namespace SELRIVAN.Applications.ERP.Data.INOUT.SelvaDex.EXP
{
	/// <summary>
	/// ExportTemplateProxy ?????????Proxy?
	/// </summary>
	public class ExportTemplateProxy : SELRIVANBusinessProxyBase
	{
		public ExportTemplateProxy() : base()
		{
			// The key must be one CalviMex can resolve, because the created object becomes the
			// proxy's BusinessService.
			object businessService = SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("ExportTemplateService");
			base.BusinessService = businessService;
		}
	}
}

namespace SELRIVAN.Applications.ERP.Data.INOUT.SelvaDex.IMP
{
	/// <summary>
	/// ImportExcelProxy ????Excel?Proxy?
	/// </summary>
	public class ImportExcelProxy : SELRIVANBusinessProxyBase
	{
		public ImportExcelProxy() : base()
		{
			object businessService = SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("ImportExcelService");
			base.BusinessService = businessService;
		}
		public override object OtherMethod_DoWork( System.Collections.Hashtable codes, object businessService, string methodName, object[] parameters )
		{
			object localVar = null;
			// Only an IBusinessRule is handled, and the cast assumes that rule is an
			// ImportExcelRule.
			if( businessService is SELRIVAN.Common.CalviMex.Interfaces.IBusinessRule )
			{
				SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.IMP.ImportExcelRule service=(SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.IMP.ImportExcelRule)businessService;
				switch( methodName )
				{
					case "GenerateImportCacheDataSet":
						// parameters needs at least three items, in order: an import data row, a
						// string and a string array.
						localVar = service.GenerateImportCacheDataSet((SELRIVAN.Applications.ERP.Data.INOUT.DalleRex.IMP.ImportDataDataSet.SELRIVAN_IMP_ImportDataRow)parameters[0],(System.String)parameters[1],(System.String[])parameters[2]);
						break;
					default:
						break;
				}
			}
			// Returns null for an unknown methodName or a service that is not an IBusinessRule.
			return localVar;
		}
	}
}
namespace SELRIVAN.Applications.ERP.Data.INOUT.SelvaDex.EXP
{
	/// <summary>
	/// ExportExcelProxy ??EXCEL ?Proxy??
	/// </summary>
	public class ExportExcelProxy : SELRIVANBusinessProxyBase
	{
		public ExportExcelProxy() : base()
		{
			object businessService = SELRIVAN.Common.CalviMex.CalviMex.CreateInstance("ExportExcelRule");
			base.BusinessService = businessService;
		}
	}
}
