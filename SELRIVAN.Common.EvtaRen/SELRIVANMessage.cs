namespace SELRIVAN.Common.EvtaRen {
    /// <summary>
    /// Each string in this class is a static, read-only property that forwards to the member of the
    /// same name on Properties.Resources. Nothing is stored or cached here, so each read returns
    /// whatever that member yields at that moment. The class has no instance members, so an
    /// instance offers nothing beyond the static properties. Each getter compiles only if a
    /// Resources member with exactly the same spelling exists. To add a message, add the resource
    /// entry first, then a getter with the identical name.
    /// </summary>
    public class SELRIVANMessage {
        public static string ERR_CANNOTCREATEINSTANCE {
            get {
                // The global:: prefix makes the name resolve from the root namespace. Without it,
                // a type or namespace called SELRIVAN nested inside SELRIVAN.Common.EvtaRen could
                // shadow the path to the resources class. Every getter below uses the same fully
                // qualified path for this reason.
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_CANNOTCREATEINSTANCE;
            }
        }

        public static string ERR_INVALIDOLDPASSWORD {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_INVALIDOLDPASSWORD;
            }
        }

        public static string ERR_ALREADYASSIGNEDEMPLOYEE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_ALREADYASSIGNEDEMPLOYEE;
            }
        }

        public static string ERR_SAMEPASSWORDINHISTORY {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_SAMEPASSWORDINHISTORY;
            }
        }

        public static string ERR_INVALIDDATA {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_INVALIDDATA;
            }
        }
        
        public static string INFO_USERNAME {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_USERNAME;
            }
        }

        public static string ERR_SAMEORGANIZATIONNAMEONSAMELEVEL {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_SAMEORGANIZATIONNAMEONSAMELEVEL;
            }
        }

        public static string ERR_EXISTCHILDDATA {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_EXISTCHILDDATA;
            }
        }
        
        public static string INFO_ORGANIZATION {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_ORGANIZATION;
            }
        }

        public static string INFO_EMPLOYEE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_EMPLOYEE;
            }
        }

        public static string ERR_NOASSIGNEMPLOYEETOUSER {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_NOASSIGNEMPLOYEETOUSER;
            }
        }

        public static string ERR_LOGINFAILED {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_LOGINFAILED;
            }
        }

        public static string ERR_EXISTSUSERNAME {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_EXISTSUSERNAME;
            }
        }
        
        public static string ERR_NOREGISTLOWEREDITION {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_NOREGISTLOWEREDITION;
            }
        }
        
        public static string ERR_MAXUSERLICENSE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_MAXUSERLICENSE;
            }
        }
        
        public static string ITEM_PARENTUNIT {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_PARENTUNIT;
            }
        }
        
        public static string ERR_NOTEMPLATEFILEDATA {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_NOTEMPLATEFILEDATA;
            }
        }
        
        public static string ERR_INVALIDFILE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_INVALIDFILE;
            }
        }
        
        public static string ERR_NOSUPPORTDATATYPE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_NOSUPPORTDATATYPE;
            }
        }
        
        public static string ERR_NOREADPERMISSION {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_NOREADPERMISSION;
            }
        }
        
        public static string ERR_NOWRITEPERMISSION {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_NOWRITEPERMISSION;
            }
        }
        
        public static string ERR_REQUIREDTOINPUT {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_REQUIREDTOINPUT;
            }
        }
        
        public static string CONFIRM_CANCELEDIT {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.CONFIRM_CANCELEDIT;
            }
        }
        
        public static string CONFIRM_DELETE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.CONFIRM_DELETE;
            }
        }
        
        public static string CONFIRM_CONTINUED_ALREADYUPDATED {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.CONFIRM_CONTINUED_ALREADYUPDATED;
            }
        }
        
        public static string CONFIRM_OVERRIDETEMPLATE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.CONFIRM_OVERRIDETEMPLATE;
            }
        }
        
        public static string CONFIRM_PROCESS {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.CONFIRM_PROCESS;
            }
        }
        
        public static string ERR_REQUIREDTOSELECT {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_REQUIREDTOSELECT;
            }
        }
        
        public static string INFO_ERRORCOUNT {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_ERRORCOUNT;
            }
        }
        
        public static string INFO_COMPLETED_UPDATE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_COMPLETED_UPDATE;
            }
        }
        
        public static string INFO_MAILLISTGROUP {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_MAILLISTGROUP;
            }
        }
        
        public static string ITEM_PREVIEW_PAGE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_PREVIEW_PAGE;
            }
        }
        
        public static string ERR_CANNOTGETSETTING {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_CANNOTGETSETTING;
            }
        }
        
        public static string ITEM_MAILFROMNAME {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_MAILFROMNAME;
            }
        }
        
        public static string ITEM_MAILFROMADDRESS {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_MAILFROMADDRESS;
            }
        }
        
        public static string ITEM_MAILREPLYTO {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_MAILREPLYTO;
            }
        }
        
        public static string ITEM_SMTPSERVER {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_SMTPSERVER;
            }
        }
        
        public static string ITEM_MAILTITLE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_MAILTITLE;
            }
        }
        
        public static string ITEM_SMTPPORT {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_SMTPPORT;
            }
        }
        
        public static string ITEM_GROUP {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_GROUP;
            }
        }
        
        public static string ITEM_MAILBODY {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_MAILBODY;
            }
        }
        
        public static string CONFIRM_STARTTOSENDALL {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.CONFIRM_STARTTOSENDALL;
            }
        }
        
        public static string CONFIRM_STARTTOSENDGROUP {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.CONFIRM_STARTTOSENDGROUP;
            }
        }
        
        public static string ERR_BUSYWORKER {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_BUSYWORKER;
            }
        }
        
        public static string ITEM_SENDMAIL {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_SENDMAIL;
            }
        }
        
        public static string INFO_TESTNAME {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_TESTNAME;
            }
        }
        
        public static string INFO_TESTLASTNAME {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_TESTLASTNAME;
            }
        }
        
        public static string INFO_TESTFIRSTNAME {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_TESTFIRSTNAME;
            }
        }
        
        public static string INFO_TESTCOMPANYNAME {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_TESTCOMPANYNAME;
            }
        }
        
        public static string ITEM_MAILENCODING {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_MAILENCODING;
            }
        }
        
        public static string INFO_SENDTESTMAIL {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_SENDTESTMAIL;
            }
        }
        
        public static string INFO_CANCEL {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_CANCEL;
            }
        }
        
        public static string CONFIRM_CANCEL {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.CONFIRM_CANCEL;
            }
        }
        
        public static string INFO_SENTMAIL {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_SENTMAIL;
            }
        }
        
        public static string INFO_SENDINGMAIL {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_SENDINGMAIL;
            }
        }
        
        public static string ERR_ALREADYREGISTED {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_ALREADYREGISTED;
            }
        }
        
        public static string ERR_DUPLICATEIMPORTCOLUMNNO {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_DUPLICATEIMPORTCOLUMNNO;
            }
        }
        
        public static string INFO_SELECTIMPORTSHEETNAME {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_SELECTIMPORTSHEETNAME;
            }
        }
        
        public static string ERR_REGEXERROR {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_REGEXERROR;
            }
        }
        
        public static string ITEM_MAILADDRESS {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_MAILADDRESS;
            }
        }
        
        public static string ERR_CANNOTCONNECTDATABASE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_CANNOTCONNECTDATABASE;
            }
        }
        
        public static string INFO_COMPLETETESTCONNECT {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_COMPLETETESTCONNECT;
            }
        }
        
        public static string INFO_RESTARTBYSETTINGS {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_RESTARTBYSETTINGS;
            }
        }
        
        public static string INFO_COMPLETED_EXPORT {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_COMPLETED_EXPORT;
            }
        }
        
        public static string CONFIRM_DELETEGROUPWITHMEMBERS {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.CONFIRM_DELETEGROUPWITHMEMBERS;
            }
        }
        
        public static string INFO_COMPLETED_DELETE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_COMPLETED_DELETE;
            }
        }
        
        public static string ITEM_MDBEXTENTION {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_MDBEXTENTION;
            }
        }
        
        public static string ITEM_MAILDBDESCRIPTION {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_MAILDBDESCRIPTION;
            }
        }
        
        public static string ITEM_MSSQL {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_MSSQL;
            }
        }
        
        public static string ITEM_MSACCESS {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_MSACCESS;
            }
        }
        
        public static string ERR_INVALIDVALUE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_INVALIDVALUE;
            }
        }
        
        public static string ITEM_PROVIDER {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_PROVIDER;
            }
        }
        
        public static string INFO_AVAILABLEDATACOUNT {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_AVAILABLEDATACOUNT;
            }
        }
        
        public static string INFO_CHAGECONNECTIONSTRING {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_CHAGECONNECTIONSTRING;
            }
        }
        
        public static string INFO_SAVEAS {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_SAVEAS;
            }
        }
        
        public static string ITEM_MAILPUBLISHERDB {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_MAILPUBLISHERDB;
            }
        }
        
        public static string CONFIRM_CLOSEWITHNOSAVE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.CONFIRM_CLOSEWITHNOSAVE;
            }
        }
        
        public static string INFO_DATAADDED {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_DATAADDED;
            }
        }
        
        public static string INFO_DATAUPDATED {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_DATAUPDATED;
            }
        }
        
        public static string INFO_DATADELETED {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_DATADELETED;
            }
        }
        
        public static string ITEM_MENUCLOSE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_MENUCLOSE;
            }
        }
        
        public static string ITEM_MENUEXIT {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_MENUEXIT;
            }
        }
        
        public static string ITEM_SELECTEDCOUNTFORMAT {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_SELECTEDCOUNTFORMAT;
            }
        }
        
        public static string ITEM_TABFORMAT {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_TABFORMAT;
            }
        }
        
        public static string CONFIRM_CLOSEAPPLICATION {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.CONFIRM_CLOSEAPPLICATION;
            }
        }
        
        public static string ITEM_DIALOGTITLEFORMAT {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_DIALOGTITLEFORMAT;
            }
        }
        
        /// <summary>
        /// ERR_REQUIREDTOINPUT2 reads its own resource entry, separate from ERR_REQUIREDTOINPUT.
        /// The two can hold different text, and editing one entry leaves the other unchanged.
        /// </summary>
        public static string ERR_REQUIREDTOINPUT2 {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_REQUIREDTOINPUT2;
            }
        }
        
        public static string ERR_REQUIREDTOREINPUTPASSWORD {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_REQUIREDTOREINPUTPASSWORD;
            }
        }
        
        public static string ERR_NOTEQUAL {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_NOTEQUAL;
            }
        }
        
        public static string ITEM_OLDPASSWORD {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_OLDPASSWORD;
            }
        }
        
        public static string ITEM_NEWPASSWORD {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_NEWPASSWORD;
            }
        }
        
        /// <summary>
        /// Like ERR_REQUIREDTOINPUT2, ITEM_NEWPASSWORD2 maps to its own entry, distinct from
        /// ITEM_NEWPASSWORD. Keep both resource entries present even if their text matches.
        /// </summary>
        public static string ITEM_NEWPASSWORD2 {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_NEWPASSWORD2;
            }
        }
        
        public static string ITEM_GROUPCODE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_GROUPCODE;
            }
        }
        
        public static string ITEM_GROUPNAME {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_GROUPNAME;
            }
        }
        
        public static string ITEM_SETTINGS {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_SETTINGS;
            }
        }
        
        public static string INFO_COMPLETED {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_COMPLETED;
            }
        }
        
        public static string ERR_EXISTFILENAME {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_EXISTFILENAME;
            }
        }
        
        public static string ERR_NOFOUNDFILE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_NOFOUNDFILE;
            }
        }
        
        public static string ITEM_TEMPLATEFILE {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_TEMPLATEFILE;
            }
        }
        
        public static string ALIAS_COMMONDATA {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ALIAS_COMMONDATA;
            }
        }
        
        public static string ERR_NOTFOUNDDATA {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ERR_NOTFOUNDDATA;
            }
        }
        
        public static string ITEM_SCREENDISPLAYFORMAT {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_SCREENDISPLAYFORMAT;
            }
        }
        
        public static string ITEM_FILENAME {
            get {
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.ITEM_FILENAME;
            }
        }
        
        public static string INFO_OPENFILE {
            get {
                // Like every getter here, this returns the Resources value directly with no null
                // or empty check, so callers must handle whatever that member returns.
                return global::SELRIVAN.Common.EvtaRen.Properties.Resources.INFO_OPENFILE;
            }
        }
    }
}
