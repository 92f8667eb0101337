namespace SELRIVAN.Common.EvtaRen.Properties {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELRIVAN.Common.EvtaRen.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ALIAS_COMMONDATA {
            get {
                return ResourceManager.GetString("ALIAS_COMMONDATA", resourceCulture);
            }
        }
        
        internal static string CONFIRM_CANCEL {
            get {
                return ResourceManager.GetString("CONFIRM_CANCEL", resourceCulture);
            }
        }
        
        internal static string CONFIRM_CANCELEDIT {
            get {
                return ResourceManager.GetString("CONFIRM_CANCELEDIT", resourceCulture);
            }
        }
        
        internal static string CONFIRM_CLOSEAPPLICATION {
            get {
                return ResourceManager.GetString("CONFIRM_CLOSEAPPLICATION", resourceCulture);
            }
        }
        
        internal static string CONFIRM_CLOSEWITHNOSAVE {
            get {
                return ResourceManager.GetString("CONFIRM_CLOSEWITHNOSAVE", resourceCulture);
            }
        }
        
        internal static string CONFIRM_CONTINUED_ALREADYUPDATED {
            get {
                return ResourceManager.GetString("CONFIRM_CONTINUED_ALREADYUPDATED", resourceCulture);
            }
        }
        
        internal static string CONFIRM_DELETE {
            get {
                return ResourceManager.GetString("CONFIRM_DELETE", resourceCulture);
            }
        }
        
        internal static string CONFIRM_DELETEGROUPWITHMEMBERS {
            get {
                return ResourceManager.GetString("CONFIRM_DELETEGROUPWITHMEMBERS", resourceCulture);
            }
        }
        
        internal static string CONFIRM_OVERRIDETEMPLATE {
            get {
                return ResourceManager.GetString("CONFIRM_OVERRIDETEMPLATE", resourceCulture);
            }
        }
        
        internal static string CONFIRM_PROCESS {
            get {
                return ResourceManager.GetString("CONFIRM_PROCESS", resourceCulture);
            }
        }
        
        internal static string CONFIRM_STARTTOSENDALL {
            get {
                return ResourceManager.GetString("CONFIRM_STARTTOSENDALL", resourceCulture);
            }
        }
        
        internal static string CONFIRM_STARTTOSENDGROUP {
            get {
                return ResourceManager.GetString("CONFIRM_STARTTOSENDGROUP", resourceCulture);
            }
        }
        
        internal static string ERR_ALREADYASSIGNEDEMPLOYEE {
            get {
                return ResourceManager.GetString("ERR_ALREADYASSIGNEDEMPLOYEE", resourceCulture);
            }
        }
        
        internal static string ERR_ALREADYREGISTED {
            get {
                return ResourceManager.GetString("ERR_ALREADYREGISTED", resourceCulture);
            }
        }
        
        internal static string ERR_BUSYWORKER {
            get {
                return ResourceManager.GetString("ERR_BUSYWORKER", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOTCONNECTDATABASE {
            get {
                return ResourceManager.GetString("ERR_CANNOTCONNECTDATABASE", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOTCREATEINSTANCE {
            get {
                return ResourceManager.GetString("ERR_CANNOTCREATEINSTANCE", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOTGETSETTING {
            get {
                return ResourceManager.GetString("ERR_CANNOTGETSETTING", resourceCulture);
            }
        }
        
        internal static string ERR_DUPLICATEIMPORTCOLUMNNO {
            get {
                return ResourceManager.GetString("ERR_DUPLICATEIMPORTCOLUMNNO", resourceCulture);
            }
        }
        
        internal static string ERR_EXISTCHILDDATA {
            get {
                return ResourceManager.GetString("ERR_EXISTCHILDDATA", resourceCulture);
            }
        }
        
        internal static string ERR_EXISTFILENAME {
            get {
                return ResourceManager.GetString("ERR_EXISTFILENAME", resourceCulture);
            }
        }
        
        internal static string ERR_EXISTSUSERNAME {
            get {
                return ResourceManager.GetString("ERR_EXISTSUSERNAME", resourceCulture);
            }
        }
        
        internal static string ERR_INVALIDDATA {
            get {
                return ResourceManager.GetString("ERR_INVALIDDATA", resourceCulture);
            }
        }
        
        internal static string ERR_INVALIDFILE {
            get {
                return ResourceManager.GetString("ERR_INVALIDFILE", resourceCulture);
            }
        }
        
        internal static string ERR_INVALIDOLDPASSWORD {
            get {
                return ResourceManager.GetString("ERR_INVALIDOLDPASSWORD", resourceCulture);
            }
        }
        
        internal static string ERR_INVALIDVALUE {
            get {
                return ResourceManager.GetString("ERR_INVALIDVALUE", resourceCulture);
            }
        }
        
        internal static string ERR_LOGINFAILED {
            get {
                return ResourceManager.GetString("ERR_LOGINFAILED", resourceCulture);
            }
        }
        
        internal static string ERR_MAXUSERLICENSE {
            get {
                return ResourceManager.GetString("ERR_MAXUSERLICENSE", resourceCulture);
            }
        }
        
        internal static string ERR_NOASSIGNEMPLOYEETOUSER {
            get {
                return ResourceManager.GetString("ERR_NOASSIGNEMPLOYEETOUSER", resourceCulture);
            }
        }
        
        internal static string ERR_NOFOUNDFILE {
            get {
                return ResourceManager.GetString("ERR_NOFOUNDFILE", resourceCulture);
            }
        }
        
        internal static string ERR_NOREADPERMISSION {
            get {
                return ResourceManager.GetString("ERR_NOREADPERMISSION", resourceCulture);
            }
        }
        
        internal static string ERR_NOREGISTLOWEREDITION {
            get {
                return ResourceManager.GetString("ERR_NOREGISTLOWEREDITION", resourceCulture);
            }
        }
        
        internal static string ERR_NOSUPPORTDATATYPE {
            get {
                return ResourceManager.GetString("ERR_NOSUPPORTDATATYPE", resourceCulture);
            }
        }
        
        internal static string ERR_NOTEMPLATEFILEDATA {
            get {
                return ResourceManager.GetString("ERR_NOTEMPLATEFILEDATA", resourceCulture);
            }
        }
        
        internal static string ERR_NOTEQUAL {
            get {
                return ResourceManager.GetString("ERR_NOTEQUAL", resourceCulture);
            }
        }
        
        internal static string ERR_NOTFOUNDDATA {
            get {
                return ResourceManager.GetString("ERR_NOTFOUNDDATA", resourceCulture);
            }
        }
        
        internal static string ERR_NOWRITEPERMISSION {
            get {
                return ResourceManager.GetString("ERR_NOWRITEPERMISSION", resourceCulture);
            }
        }
        
        internal static string ERR_REGEXERROR {
            get {
                return ResourceManager.GetString("ERR_REGEXERROR", resourceCulture);
            }
        }
        
        internal static string ERR_REQUIREDTOINPUT {
            get {
                return ResourceManager.GetString("ERR_REQUIREDTOINPUT", resourceCulture);
            }
        }
        
        internal static string ERR_REQUIREDTOINPUT2 {
            get {
                return ResourceManager.GetString("ERR_REQUIREDTOINPUT2", resourceCulture);
            }
        }
        
        internal static string ERR_REQUIREDTOREINPUTPASSWORD {
            get {
                return ResourceManager.GetString("ERR_REQUIREDTOREINPUTPASSWORD", resourceCulture);
            }
        }
        
        internal static string ERR_REQUIREDTOSELECT {
            get {
                return ResourceManager.GetString("ERR_REQUIREDTOSELECT", resourceCulture);
            }
        }
        
        internal static string ERR_SAMEORGANIZATIONNAMEONSAMELEVEL {
            get {
                return ResourceManager.GetString("ERR_SAMEORGANIZATIONNAMEONSAMELEVEL", resourceCulture);
            }
        }
        
        internal static string ERR_SAMEPASSWORDINHISTORY {
            get {
                return ResourceManager.GetString("ERR_SAMEPASSWORDINHISTORY", resourceCulture);
            }
        }
        
        internal static string INFO_AVAILABLEDATACOUNT {
            get {
                return ResourceManager.GetString("INFO_AVAILABLEDATACOUNT", resourceCulture);
            }
        }
        
        internal static string INFO_CANCEL {
            get {
                return ResourceManager.GetString("INFO_CANCEL", resourceCulture);
            }
        }
        
        internal static string INFO_CHAGECONNECTIONSTRING {
            get {
                return ResourceManager.GetString("INFO_CHAGECONNECTIONSTRING", resourceCulture);
            }
        }
        
        internal static string INFO_COMPLETED {
            get {
                return ResourceManager.GetString("INFO_COMPLETED", resourceCulture);
            }
        }
        
        internal static string INFO_COMPLETED_DELETE {
            get {
                return ResourceManager.GetString("INFO_COMPLETED_DELETE", resourceCulture);
            }
        }
        
        internal static string INFO_COMPLETED_EXPORT {
            get {
                return ResourceManager.GetString("INFO_COMPLETED_EXPORT", resourceCulture);
            }
        }
        
        internal static string INFO_COMPLETED_UPDATE {
            get {
                return ResourceManager.GetString("INFO_COMPLETED_UPDATE", resourceCulture);
            }
        }
        
        internal static string INFO_COMPLETETESTCONNECT {
            get {
                return ResourceManager.GetString("INFO_COMPLETETESTCONNECT", resourceCulture);
            }
        }
        
        internal static string INFO_DATAADDED {
            get {
                return ResourceManager.GetString("INFO_DATAADDED", resourceCulture);
            }
        }
        
        internal static string INFO_DATADELETED {
            get {
                return ResourceManager.GetString("INFO_DATADELETED", resourceCulture);
            }
        }
        
        internal static string INFO_DATAUPDATED {
            get {
                return ResourceManager.GetString("INFO_DATAUPDATED", resourceCulture);
            }
        }
        
        internal static string INFO_EMPLOYEE {
            get {
                return ResourceManager.GetString("INFO_EMPLOYEE", resourceCulture);
            }
        }
        
        internal static string INFO_ERRORCOUNT {
            get {
                return ResourceManager.GetString("INFO_ERRORCOUNT", resourceCulture);
            }
        }
        
        internal static string INFO_MAILLISTGROUP {
            get {
                return ResourceManager.GetString("INFO_MAILLISTGROUP", resourceCulture);
            }
        }
        
        internal static string INFO_OPENFILE {
            get {
                return ResourceManager.GetString("INFO_OPENFILE", resourceCulture);
            }
        }
        
        internal static string INFO_ORGANIZATION {
            get {
                return ResourceManager.GetString("INFO_ORGANIZATION", resourceCulture);
            }
        }
        
        internal static string INFO_RESTARTBYSETTINGS {
            get {
                return ResourceManager.GetString("INFO_RESTARTBYSETTINGS", resourceCulture);
            }
        }
        
        internal static string INFO_SAVEAS {
            get {
                return ResourceManager.GetString("INFO_SAVEAS", resourceCulture);
            }
        }
        
        internal static string INFO_SELECTIMPORTSHEETNAME {
            get {
                return ResourceManager.GetString("INFO_SELECTIMPORTSHEETNAME", resourceCulture);
            }
        }
        
        internal static string INFO_SENDINGMAIL {
            get {
                return ResourceManager.GetString("INFO_SENDINGMAIL", resourceCulture);
            }
        }
        
        internal static string INFO_SENDTESTMAIL {
            get {
                return ResourceManager.GetString("INFO_SENDTESTMAIL", resourceCulture);
            }
        }
        
        internal static string INFO_SENTMAIL {
            get {
                return ResourceManager.GetString("INFO_SENTMAIL", resourceCulture);
            }
        }
        
        internal static string INFO_TESTCOMPANYNAME {
            get {
                return ResourceManager.GetString("INFO_TESTCOMPANYNAME", resourceCulture);
            }
        }
        
        internal static string INFO_TESTFIRSTNAME {
            get {
                return ResourceManager.GetString("INFO_TESTFIRSTNAME", resourceCulture);
            }
        }
        
        internal static string INFO_TESTLASTNAME {
            get {
                return ResourceManager.GetString("INFO_TESTLASTNAME", resourceCulture);
            }
        }
        
        internal static string INFO_TESTNAME {
            get {
                return ResourceManager.GetString("INFO_TESTNAME", resourceCulture);
            }
        }
        
        internal static string INFO_USERNAME {
            get {
                return ResourceManager.GetString("INFO_USERNAME", resourceCulture);
            }
        }
        
        internal static string ITEM_DIALOGTITLEFORMAT {
            get {
                return ResourceManager.GetString("ITEM_DIALOGTITLEFORMAT", resourceCulture);
            }
        }
        
        internal static string ITEM_FILENAME {
            get {
                return ResourceManager.GetString("ITEM_FILENAME", resourceCulture);
            }
        }
        
        internal static string ITEM_GROUP {
            get {
                return ResourceManager.GetString("ITEM_GROUP", resourceCulture);
            }
        }
        
        internal static string ITEM_GROUPCODE {
            get {
                return ResourceManager.GetString("ITEM_GROUPCODE", resourceCulture);
            }
        }
        
        internal static string ITEM_GROUPNAME {
            get {
                return ResourceManager.GetString("ITEM_GROUPNAME", resourceCulture);
            }
        }
        
        internal static string ITEM_MAILADDRESS {
            get {
                return ResourceManager.GetString("ITEM_MAILADDRESS", resourceCulture);
            }
        }
        
        internal static string ITEM_MAILBODY {
            get {
                return ResourceManager.GetString("ITEM_MAILBODY", resourceCulture);
            }
        }
        
        internal static string ITEM_MAILDBDESCRIPTION {
            get {
                return ResourceManager.GetString("ITEM_MAILDBDESCRIPTION", resourceCulture);
            }
        }
        
        internal static string ITEM_MAILENCODING {
            get {
                return ResourceManager.GetString("ITEM_MAILENCODING", resourceCulture);
            }
        }
        
        internal static string ITEM_MAILFROMADDRESS {
            get {
                return ResourceManager.GetString("ITEM_MAILFROMADDRESS", resourceCulture);
            }
        }
        
        internal static string ITEM_MAILFROMNAME {
            get {
                return ResourceManager.GetString("ITEM_MAILFROMNAME", resourceCulture);
            }
        }
        
        internal static string ITEM_MAILPUBLISHERDB {
            get {
                return ResourceManager.GetString("ITEM_MAILPUBLISHERDB", resourceCulture);
            }
        }
        
        internal static string ITEM_MAILREPLYTO {
            get {
                return ResourceManager.GetString("ITEM_MAILREPLYTO", resourceCulture);
            }
        }
        
        internal static string ITEM_MAILTITLE {
            get {
                return ResourceManager.GetString("ITEM_MAILTITLE", resourceCulture);
            }
        }
        
        internal static string ITEM_MDBEXTENTION {
            get {
                return ResourceManager.GetString("ITEM_MDBEXTENTION", resourceCulture);
            }
        }
        
        internal static string ITEM_MENUCLOSE {
            get {
                return ResourceManager.GetString("ITEM_MENUCLOSE", resourceCulture);
            }
        }
        
        internal static string ITEM_MENUEXIT {
            get {
                return ResourceManager.GetString("ITEM_MENUEXIT", resourceCulture);
            }
        }
        
        internal static string ITEM_MSACCESS {
            get {
                return ResourceManager.GetString("ITEM_MSACCESS", resourceCulture);
            }
        }
        
        internal static string ITEM_MSSQL {
            get {
                return ResourceManager.GetString("ITEM_MSSQL", resourceCulture);
            }
        }
        
        internal static string ITEM_NEWPASSWORD {
            get {
                return ResourceManager.GetString("ITEM_NEWPASSWORD", resourceCulture);
            }
        }
        
        internal static string ITEM_NEWPASSWORD2 {
            get {
                return ResourceManager.GetString("ITEM_NEWPASSWORD2", resourceCulture);
            }
        }
        
        internal static string ITEM_OLDPASSWORD {
            get {
                return ResourceManager.GetString("ITEM_OLDPASSWORD", resourceCulture);
            }
        }
        
        internal static string ITEM_PARENTUNIT {
            get {
                return ResourceManager.GetString("ITEM_PARENTUNIT", resourceCulture);
            }
        }
        
        internal static string ITEM_PREVIEW_PAGE {
            get {
                return ResourceManager.GetString("ITEM_PREVIEW_PAGE", resourceCulture);
            }
        }
        
        internal static string ITEM_PROVIDER {
            get {
                return ResourceManager.GetString("ITEM_PROVIDER", resourceCulture);
            }
        }
        
        internal static string ITEM_SCREENDISPLAYFORMAT {
            get {
                return ResourceManager.GetString("ITEM_SCREENDISPLAYFORMAT", resourceCulture);
            }
        }
        
        internal static string ITEM_SELECTEDCOUNTFORMAT {
            get {
                return ResourceManager.GetString("ITEM_SELECTEDCOUNTFORMAT", resourceCulture);
            }
        }
        
        internal static string ITEM_SENDMAIL {
            get {
                return ResourceManager.GetString("ITEM_SENDMAIL", resourceCulture);
            }
        }
        
        internal static string ITEM_SETTINGS {
            get {
                return ResourceManager.GetString("ITEM_SETTINGS", resourceCulture);
            }
        }
        
        internal static string ITEM_SMTPPORT {
            get {
                return ResourceManager.GetString("ITEM_SMTPPORT", resourceCulture);
            }
        }
        
        internal static string ITEM_SMTPSERVER {
            get {
                return ResourceManager.GetString("ITEM_SMTPSERVER", resourceCulture);
            }
        }
        
        internal static string ITEM_TABFORMAT {
            get {
                return ResourceManager.GetString("ITEM_TABFORMAT", resourceCulture);
            }
        }
        
        internal static string ITEM_TEMPLATEFILE {
            get {
                return ResourceManager.GetString("ITEM_TEMPLATEFILE", resourceCulture);
            }
        }
    }
}
