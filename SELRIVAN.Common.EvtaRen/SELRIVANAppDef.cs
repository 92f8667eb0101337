/*
 * Holds the string constants shared across the SELRIVAN code. They cover keys for values passed
 * between components, Windows Forms control type names, settings and registry names, permission
 * and role names with their prefixes and delimiter, and the names of data-set, rule, proxy,
 * service and form classes and of methods. Every member is a public const, so callers read them as
 * SELRIVANAppDef.NAME without creating an instance. No code runs here; the constants matter only
 * where other code compares or looks up strings with them. Because C# copies const values into
 * each assembly that uses them, a changed value reaches other assemblies only after they are
 * rebuilt.
 */
namespace SELRIVAN.Common.EvtaRen 
{
    #region SELRIVANAppDef

    /// <summary>
    /// The class has no instance members, so an instance carries nothing and every constant is
    /// reached through the type name.
    /// </summary>
    public class SELRIVANAppDef
    {
        public const string ENCRYPT_KEY = @"ENCRYPT_KEY_PLACEHOLDER";

        /// <summary>
        /// Thirteen characters long; a key can be tested against it with an ordinal StartsWith, and
        /// the text after it then begins at index 13.
        /// </summary>
        public const string KEYSTARTSTRING_VALUE = @"#MBCRESERVE#_";	
        #region constant field

        /// <summary>
        /// Names under which values are stored or looked up, such as a mail header name, connection
        /// strings, a result and a sender. Default string equality in .NET is ordinal and
        /// case-sensitive, so "result" would not match RESULT_FIELD.
        /// </summary>
        public const string X_MAILER_FIELD = "X-Mailer";
        public const string APPLICATIONNAME_FIELD = "ApplicationName";
        public const string CONNECTIONSTRING_FIELD = "ConnectionString";
        public const string DBPROVIDERNAME_FIELD = "DBProviderName";
        public const string DBFILENAMEENC_FIELD = "DBFileNameEnc";
        public const string CONNECTIONSTRINGFORUPDATE_FIELD = "ConnectionStringForUpdate";
        public const string RESULT_FIELD = "Result";
        public const string CHECKBOX_FIELD = "CheckBox";
        public const string SENDER_FIELD = "Sender";
        public const string BACKGROUNDWORKER_FIELD = "BackgroundWorker";
        public const string LISTNAME_FIELD = "ListName";
        /// <summary>
        /// These match Windows Forms control type names, plus the SELRIVAN control types, so
        /// controls can be told apart by their type name.
        /// </summary>
        public const string MBCLABEL_FIELD = "SELRIVANLabel";
        /// <summary>
        /// A suffix or substring test on "TextBox" also matches "SELRIVANTextBox", and "Label"
        /// likewise matches "SELRIVANLabel". Telling a plain control from its SELRIVAN counterpart
        /// therefore takes a whole-name comparison.
        /// </summary>
        public const string LABEL_FIELD = "Label";
        public const string MBCTEXTBOX_FIELD = "SELRIVANTextBox";
        public const string TEXTBOX_FIELD = "TextBox";
        public const string MBCCOMBO_FIELD = "SELRIVANCombo";
        public const string DATETIMEPICKER_FIELD = "DateTimePicker";
        public const string DATAGRIDVIEW_FIELD = "DataGridView";
        public const string MASKTEXTBOX_FIELD = "MaskedTextBox";
        public const string MBCNUMERICEDIT_FIELD = "SELRIVANNumericEdit";
        public const string NUMERICUPDOWN_FIELD = "NumericUpDown";	
        /// <summary>
        /// Key names for form and permission details: form name, submenu flag, codes, form mode,
        /// control object, enabled state, read and write permission, control and cache arrays, the
        /// no-init flag and contents.
        /// </summary>
        public const string FORMNAME_FIELD = "FormName";
        public const string ISSUBMENU_FIELD = "IsSubMenu";
        public const string CODES_FIELD = "Codes";
        public const string FORMMODE_FIELD = "FormMode";
        public const string CONTROLOBJECT_FIELD = "ControlObject";
        public const string ENABLED_FIELD = "Enabled";
        public const string READPERMISSION_FIELD = "ReadPermission";
        public const string WRITEPERMISSION_FIELD = "WritePermission";
        public const string CONTROLARRAY_FIELD = "ControlArray";
        public const string CACHEARRAY_FIELD = "CacheArray";
        public const string NOINIT_FIELD = "NoInit";
        public const string CONTENTS_FIELD = "Contents";
        /// <summary>
        /// Carries the _VALUE suffix rather than _FIELD, so it is a value to compare against, not a
        /// key name, although it sits among the keys.
        /// </summary>
        public const string EXPORTER_COMMONDATA_VALUE = "Common";
        /// <summary>
        /// Names of mail settings. SMTPPort names the port setting and is not itself a port number.
        /// </summary>
        public const string MAILFROMNAME_FIELD = "MailFromName";
        public const string MAILFROM_FIELD = "MailFrom";
        public const string MAILREPLYTO_FIELD = "MailReplyTo";
        public const string SMTPSERVER_FIELD = "SMTPServer";
        public const string MAILENCODING_FIELD = "MailEncoding";	
        public const string SMTPPORT_FIELD = "SMTPPort";
        /// <summary>
        /// These equal Type.Name of System.Decimal, System.Boolean and System.DateTime, not the C#
        /// keywords decimal or bool. A comparison with Type.Name matches them, while a comparison
        /// with keyword text does not.
        /// </summary>
        public const string DECIMAL_TYPE = "Decimal";
        public const string BOOLEAN_TYPE = "Boolean";
        public const string DATETIME_TYPE = "DateTime";
        /// <summary>
        /// WindowSettings names the group, and the five constants after it name entries for window
        /// state, position and size. X and Y are single letters, so another setting with either of
        /// those names in the same group would collide with them.
        /// </summary>
        public const string WINDOW_SETTINGS_SETTING = @"WindowSettings";
        public const string WINDOW_STATE_SETTING = @"WindowState";
        public const string WINDOW_X_SETTING = @"X";
        public const string WINDOW_Y_SETTING = @"Y";
        public const string WINDOW_HEIGHT_SETTING = @"Height";
        public const string WINDOW_WIDTH_SETTING = @"Width";
        public const string FORMSKININFO_SETTING = @"FormSkin";
        /// <summary>
        /// Three separate names record the agreement itself, its date and its version. A check for
        /// an agreement can therefore look at the version as well as the flag.
        /// </summary>
        public const string LICENSEAGREEMENT_SETTING = @"LicenseAgreement";
        public const string LICENSEAGREEMENT_DATE_SETTING = @"LicenseAgreementDate";
        public const string LICENSEAGREEMENT_VERSION_SETTING = @"LicenseAgreementVersion";
        public const string INITSTARTUP_SETTING = @"InitStartup";
        /// <summary>
        /// The two connection-string settings have different names, so the general database and the
        /// admin database can be stored side by side.
        /// </summary>
        public const string MBCDBCONNECTSTRING_SETTING = @"MBCDBConnectString";
        public const string MBCADMINDBCONNECTSTRING_SETTING = @"SELRIVANAdminDBConnectString";
        /// <summary>
        /// Upper-case labels for the kind of hardware identifier, a MAC address or a computer.
        /// Under ordinal comparison, "mac" would not match.
        /// </summary>
        public const string HARDWARE_TYPE_MACADDRESS = @"MAC";
        public const string HARDWARE_TYPE_COMPUTER  = @"COMPUTER";
        /// <summary>
        /// Name of a registry folder for users and of two entries for the primary project and the
        /// project list.
        /// </summary>
        public const string REG_USERS_FOLDER  = @"Users";
        public const string REG_PRIMARYPROJECT_FIELD  = @"PrimaryProject";
        public const string REG_PROJECTS_FIELD  = @"Projects";
        /// <summary>
        /// Lower-case permission levels. ADMIN_PERMISSION_VALUE and MANAGER_PERMISSION_VALUE hold
        /// the same text as ADMIN_ROLE and MANAGER_ROLE, so a bare string cannot show whether it
        /// came from the permission set or the role set.
        /// </summary>
        public const string ADMIN_PERMISSION_VALUE  = @"admin";
        public const string MANAGER_PERMISSION_VALUE  = @"manager";
        public const string WRITE_PERMISSION_VALUE  = @"write";
        public const string READ_PERMISSION_VALUE  = @"read";
        /// <summary>
        /// WRITER_ROLE and READER_ROLE ("writer", "reader") differ from WRITE_PERMISSION_VALUE and
        /// READ_PERMISSION_VALUE ("write", "read"). Mixing the two sets makes an equality test
        /// fail.
        /// </summary>
        public const string ADMIN_ROLE  = @"admin";
        public const string MANAGER_ROLE  = @"manager";
        public const string WRITER_ROLE  = @"writer";
        public const string READER_ROLE  = @"reader";
        /// <summary>
        /// Department roles run from department1 to department5, so a sixth numbered level has no
        /// constant here.
        /// </summary>
        public const string ASSIGNDEPARTMENT_ROLE  = @"assigneddepartment";
        public const string BU_ROLE  = @"bu";
        public const string DEPARTMENT1_ROLE  = @"department1";
        public const string DEPARTMENT2_ROLE  = @"department2";
        public const string DEPARTMENT3_ROLE  = @"department3";
        public const string DEPARTMENT4_ROLE  = @"department4";
        public const string DEPARTMENT5_ROLE  = @"department5";
        /// <summary>
        /// Each prefix is four characters ending in "_", and their first three letters all differ.
        /// A name can therefore begin with at most one of them, and the remainder starts at index
        /// 4.
        /// </summary>
        public const string APPLICATION_PREFIX  = @"APP_";
        public const string DEPARTMENT_PREFIX  = @"DEP_";
        public const string PROJECT_PREFIX  = @"PRJ_";
        public const string OBJECT_PREFIX  = @"OBJ_";
        /// <summary>
        /// One character long. If text is split on it with string.Split, a name that itself
        /// contains "$" yields extra parts. None of the role or prefix constants here contains "$".
        /// </summary>
        public const string ROLEDELIMITER_DEF = @"$";
    
        /// <summary>
        /// MAINMENUFORM_FIELD holds the same text as MAINMENUFORM_CLASS, so the two are
        /// interchangeable wherever only the string is compared.
        /// </summary>
        public const string MBCSETTINGS_CLASS = "SELRIVANSettings";
        public const string MAINMENUFORM_FIELD = "MainMenuForm";

        /// <summary>
        /// Plain class names without namespaces, grouped by entity into DataSet, Rule, Proxy and
        /// Service names. They are written as literals rather than with nameof, so renaming a class
        /// does not update them.
        /// </summary>
        public const string SEQUENCEDATASET_CLASS = "SequenceDataSet";
        public const string SEQUENCERULE_CLASS = "SequenceRule";
        public const string SEQUENCEPROXY_CLASS = "SequenceProxy";
        public const string SEQUENCEDETAILDATASET_CLASS = "SequenceDetailDataSet";
        public const string SEQUENCEDETAILRULE_CLASS = "SequenceDetailRule";
        public const string SEQUENCEDETAILPROXY_CLASS = "SequenceDetailProxy";

        public const string CLASSDATASET_CLASS = "ClassDataSet";
        public const string CLASSRULE_CLASS = "ClassRule";
        public const string CLASSSERVICE_CLASS = "ClassService";
        public const string CLASSPROXY_CLASS = "ClassProxy";
        public const string CLASSSETTINGDATASET_CLASS = "ClassSettingDataSet";
        public const string CLASSSETTINGRULE_CLASS = "ClassSettingRule";
        public const string CLASSSETTINGPROXY_CLASS = "ClassSettingProxy";
        public const string CLASSSETTINGSERVICE_CLASS = "ClassSettingService";	

        public const string AUTHENTICATERULE_CLASS = "AuthenticateRule";
        public const string APPLICENSERULE_CLASS = "AppLicenseRule";
        public const string APPLICENSEDATASET_CLASS = "AppLicenseDataSet";
        public const string USERLICENSERULE_CLASS = "UserLicenseRule";
        public const string USERLICENSEDATASET_CLASS = "UserLicenseDataSet";	
        public const string USERDATASET_CLASS = "UserDataSet";
        public const string USERRULE_CLASS = "UserRule";
        
     	public const string EXPORTTEMPLATEDATASET_CLASS = "ExportTemplateDataSet";
        public const string EXPORTTEMPLETERULE_CLASS = "ExportTemplateRule";
		public const string EXPORTTEMPLETEPROXY_CLASS = "ExportTemplateProxy";
        public const string EXPORTTEMPLETESERVICE_CLASS = "ExportTemplateService";	

        public const string EXPORTEXCELDATASET_CLASS = "ExportExcelDataSet";
        public const string EXPORTEXCELERULE_CLASS = "ExportExcelRule";
        public const string EXPORTEXCELEPROXY_CLASS = "ExportExcelProxy";
        public const string EXPORTEXCELESERVICE_CLASS = "ExportExcelRule";	
        
        public const string IMPORTDATADATASET_CLASS = "ImportDataDataSet";
        public const string IMPORTDATARULE_CLASS = "ImportDataRule";
        
        public const string IMPORTEXCELRULE_CLASS = "ImportExcelRule";
        public const string IMPORTEXCELSERVICE_CLASS = "ImportExcelService";
        public const string IMPORTEXCELPROXY_CLASS = "ImportExcelProxy";

		/// <summary>
		/// Names of the exporter, its manager and the forms for editing export templates, in the
		/// same plain-name form as the data classes above.
		/// </summary>
		public const string MBCEXCELEXPORTER_CLASS = "SELRIVANExcelExporter";
		public const string MBCEXCELEXPORTERMANAGER_CLASS = "SELRIVANExcelExporterManager";
		public const string MBCEXPORTEREDITORFORM_CLASS = "SELRIVANExporterEditorForm";
        public const string SIMPLEEXPORTTEMPLATEFORM_CLASS = "SimpleExportTemplateForm";
        public const string EXPORTTEMPLATEFORM_CLASS = "ExportTemplateForm";

        public const string EMPLOYEEDATASET_CLASS = "EmployeeDataSet";
        public const string EMPLOYEERULE_CLASS = "EmployeeRule";
        
        public const string ORGANIZATIONDATASET_CLASS = "OrganizationDataSet";
        public const string ORGANIZATIONRULE_CLASS = "OrganizationRule";
            
        public const string QUOTEDATASET_CLASS = "QuoteDataSet";
        public const string QUOTERULE_CLASS = "QuoteRule";
        public const string QUOTEPROXY_CLASS = "QuoteProxy";
        public const string QUOTESERVICE_CLASS = "QuoteRule";
        
        public const string QUOTEHEADERDATASET_CLASS = "QuoteHeaderDataSet";
        public const string QUOTEHEADERRULE_CLASS = "QuoteHeaderRule";
                
        public const string QUOTEDETAILDATASET_CLASS = "QuoteDetailDataSet";
        public const string QUOTEDETAILRULE_CLASS = "QuoteDetailRule";                      

        /// <summary>
        /// Names of the application's forms, from login and main menu to data-source and
        /// Excel-sheet selection. They must match the form class names exactly for any comparison
        /// by name to succeed.
        /// </summary>
        public const string CHANGEPASSWORDFORM_CLASS = "ChangePasswordForm";
        public const string LOGINFORM_CLASS = "LoginForm";
        public const string MAINFORM_CLASS = "MainForm";
        public const string MAINMENUFORM_CLASS = "MainMenuForm";
        public const string ABOUTBOXFORM_CLASS = "AboutBoxForm";
        public const string SPLASHSCREENFORM_CLASS = "SplashScreenForm";
        public const string QUOTELISTFORM_CLASS = "QuoteListForm";
        public const string GENERATEDATABASECONNECTSTRINGFORM_CLASS = "GenerateDatabaseConnectStringForm";
        public const string GENERATEACCESSCONNECTSTRINGFORM_CLASS = "GenerateAccessConnectStringForm";
        public const string SELECTDATASOURCEFORM_CLASS = "SelectDatasourceForm";
        public const string SELECTEXCELSHEETFORM_CLASS = "SelectExcelSheetForm";

        /// <summary>
        /// Names of the mail list classes and their forms, including group assignment, import and
        /// its result, renaming and settings.
        /// </summary>
        public const string MAILATTACHMENTDATASET_CLASS = "MailAttachment";
        public const string MAILLISTDATASET_CLASS = "MailListDataSet";
        public const string MAILLISTRULE_CLASS = "MailListRule";
        public const string MAILLISTPROXY_CLASS = "MailListProxy";
        public const string MAILLISTSERVICE_CLASS = "MailListRule";
        public const string MAILLISTGROUPDATASET_CLASS = "MailListGroupDataSet";
        public const string MAILLISTGROUPRULE_CLASS = "MailListGroupRule";
        public const string MAILLISTGROUPPROXY_CLASS = "MailListGroupProxy";
        public const string MAILLISTGROUPSERVICE_CLASS = "MailListGroupRule";
        public const string MAILCLIENTCOMMON_CLASS = "MailClientCommon";
        public const string MAILLISTFORM_CLASS = "MailListForm";
        public const string MAILLISTDATAFORM_CLASS = "MailListDataForm";
        public const string MAILSETTINGFORM_CLASS = "MailSettingForm";
        public const string TASKSENDMAILFORM_CLASS = "TaskSendMailForm";
        public const string PROGRESSTASKFORM_CLASS = "ProgressTaskForm"; 
        public const string GROUPASSIGNMENTFORM_CLASS = "GroupAssignmentForm"; 
        public const string GROUPUNASSIGNMENTFORM_CLASS = "GroupUnAssignmentForm"; 
        public const string MAILLISTIMPORTFORM_CLASS = "MailListImportForm"; 
        public const string MAILLISTIMPORTRESULTFORM_CLASS = "MailListImportResultForm"; 
        public const string RENAMEGROUPFORM_CLASS = "RenameGroupForm"; 
        public const string SETTINGFORM_CLASS = "SettingForm"; 
        /// <summary>
        /// Method names kept as strings. Renaming a method leaves these literals unchanged, and the
        /// compiler does not check them, so a mismatch can only surface at run time where the
        /// string is used.
        /// </summary>
        public const string GETLISTDATA_METHOD = "GetListData";
		public const string SETNEWNUMBER_METHOD = "SetNewNumber";
		public const string UPDATELISTDATA_METHOD = "UpdateListData";
		public const string CHANGEDISPLAYVALUE_METHOD = "ChangeDisplayValue";
		public const string DELETEBYCLASSCLASSCODECLASSCLASSCODE2CLASSNAME_METHOD = "DeleteByClassClassCodeClassClassCode2ClassName";
		public const string ADDCLASSNAMEDISPLAYVALUE_METHOD = "AddClassNameDisplayValue";
		public const string GETDATABYACTIVECLASSCLASSCODECLASSCLASSCODE2_METHOD = "GetDataByActiveClassClassCodeClassClassCode2";
		public const string GENERATEIMPORTCACHEDATASET_METHOD = "GenerateImportCacheDataSet";
		public const string GETACTIVEDATABYGROUPCODE_METHOD = "GetActiveDataByGroupCode";
		public const string GETACTIVEDATABYGROUPCODEFORSENDING_METHOD = "GetActiveDataByGroupCodeForSending";
		public const string GETACTIVEDATAFORSENDING_METHOD = "GetActiveDataForSending";
		public const string IMPORTFROMCACHEDATA_METHOD = "ImportFromCacheData";
		public const string GETDATABYACTIVEMAILLISTCODE_METHOD = "GetDataByActiveMailListCode";
		public const string ASSIGNGROUP_METHOD = "AssignGroup";
		public const string RELEASEGROUP_METHOD = "ReleaseGroup";
		public const string ASSIGNGROUPS_METHOD = "AssignGroups";
		public const string DELETEBYGROUPCODE_METHOD = "DeleteByGroupCode";

        #endregion     
    }
    #endregion
   
}
