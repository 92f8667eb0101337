-- The empty mail database (resource "mbcmaildb"): the tables behind the 13 TableAdapters and the class rows the forms read.
-- Built by lib/parts/oledb.props with sqlite3; opened through the Jet OLE DB stand-in (stubs/OleDb).
-- Declared types tell the stand-in what to return: BOOLEAN -> bool (stored 1/0), DATETIME -> DateTime (stored as
-- 'yyyy-MM-dd HH:mm:ss.fffffff' text), NUMERIC -> decimal, BLOB -> byte[]. COLLATE NOCASE: Jet compares text case-insensitively.

-- ClassDataSet
CREATE TABLE SELRIVAN_APB_Class (
    ClassCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    ClassClassCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    ClassClassCode2 VARCHAR(50) COLLATE NOCASE NOT NULL,
    ClassClassNumber NUMERIC,
    ClassName VARCHAR(255) COLLATE NOCASE NOT NULL,
    ClassDisplayValue VARCHAR(255) COLLATE NOCASE,
    ViewOrder NUMERIC,
    Active BOOLEAN NOT NULL DEFAULT 1,
    Owner VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    OwnerGroup VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    Permission TEXT NOT NULL DEFAULT '',
    CreateBy VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    CreateDate DATETIME NOT NULL DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'),
    CreateIP VARCHAR(40) COLLATE NOCASE,
    CreateHost VARCHAR(255) COLLATE NOCASE,
    UpdateBy VARCHAR(256) COLLATE NOCASE,
    UpdateDate DATETIME,
    UpdateIP VARCHAR(40) COLLATE NOCASE,
    UpdateHost VARCHAR(255) COLLATE NOCASE,
    LockBy VARCHAR(50) COLLATE NOCASE,
    LockDate DATETIME,
    LockCode VARCHAR(50) COLLATE NOCASE,
    PRIMARY KEY (ClassCode)
);

-- ClassSettingDataSet
CREATE TABLE SELRIVAN_APB_ClassSetting (
    ClassSettingCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    ClassClassCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    ClassClassCode2 VARCHAR(50) COLLATE NOCASE NOT NULL,
    SequenceFormat VARCHAR(256) COLLATE NOCASE,
    Active BOOLEAN NOT NULL DEFAULT 1,
    Owner VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    OwnerGroup VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    Permission TEXT NOT NULL DEFAULT '',
    CreateBy VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    CreateDate DATETIME NOT NULL DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'),
    CreateIP VARCHAR(40) COLLATE NOCASE,
    CreateHost VARCHAR(255) COLLATE NOCASE,
    UpdateBy VARCHAR(256) COLLATE NOCASE,
    UpdateDate DATETIME,
    UpdateIP VARCHAR(40) COLLATE NOCASE,
    UpdateHost VARCHAR(255) COLLATE NOCASE,
    LockBy VARCHAR(50) COLLATE NOCASE,
    LockDate DATETIME,
    LockCode VARCHAR(50) COLLATE NOCASE,
    PRIMARY KEY (ClassSettingCode)
);

-- SequenceDataSet
CREATE TABLE SELRIVAN_APB_Sequence (
    SequenceCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    Sequence NUMERIC NOT NULL DEFAULT 0,
    SequenceFormat VARCHAR(256) COLLATE NOCASE,
    SequenceRule VARCHAR(50) COLLATE NOCASE,
    LastIssueDate DATETIME NOT NULL,
    ProcessOption TEXT,
    Active BOOLEAN NOT NULL DEFAULT 1,
    Owner VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    OwnerGroup VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    Permission TEXT NOT NULL DEFAULT '',
    CreateBy VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    CreateDate DATETIME NOT NULL DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'),
    CreateIP VARCHAR(40) COLLATE NOCASE,
    CreateHost VARCHAR(255) COLLATE NOCASE,
    UpdateBy VARCHAR(256) COLLATE NOCASE,
    UpdateDate DATETIME,
    UpdateIP VARCHAR(40) COLLATE NOCASE,
    UpdateHost VARCHAR(255) COLLATE NOCASE,
    LockBy VARCHAR(50) COLLATE NOCASE,
    LockDate DATETIME,
    LockCode VARCHAR(50) COLLATE NOCASE,
    PRIMARY KEY (SequenceCode)
);

-- MailListDataSet
CREATE TABLE SELRIVAN_MAIL_MailList (
    MailListCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    MailAddress VARCHAR(255) COLLATE NOCASE,
    Name VARCHAR(255) COLLATE NOCASE,
    LastName VARCHAR(50) COLLATE NOCASE,
    FirstName VARCHAR(50) COLLATE NOCASE,
    LastNameYomi VARCHAR(50) COLLATE NOCASE,
    FirstNameYomi VARCHAR(50) COLLATE NOCASE,
    CompanyName VARCHAR(50) COLLATE NOCASE,
    Remark TEXT,
    IsRejected BOOLEAN NOT NULL DEFAULT 0,
    Active BOOLEAN NOT NULL DEFAULT 1,
    Owner VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    OwnerGroup VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    Permission TEXT NOT NULL DEFAULT '',
    CreateBy VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    CreateDate DATETIME NOT NULL DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'),
    CreateIP VARCHAR(40) COLLATE NOCASE,
    CreateHost VARCHAR(255) COLLATE NOCASE,
    UpdateBy VARCHAR(256) COLLATE NOCASE,
    UpdateDate DATETIME,
    UpdateIP VARCHAR(40) COLLATE NOCASE,
    UpdateHost VARCHAR(255) COLLATE NOCASE,
    LockBy VARCHAR(50) COLLATE NOCASE,
    LockDate DATETIME,
    LockCode VARCHAR(50) COLLATE NOCASE,
    PRIMARY KEY (MailListCode)
);

-- MailListGroupDataSet
CREATE TABLE SELRIVAN_MAIL_MailListGroup (
    MailListGroupCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    MailListCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    GroupCode VARCHAR(255) COLLATE NOCASE NOT NULL,
    Active BOOLEAN NOT NULL DEFAULT 1,
    Owner VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    OwnerGroup VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    Permission TEXT NOT NULL DEFAULT '',
    CreateBy VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    CreateDate DATETIME NOT NULL DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'),
    CreateIP VARCHAR(40) COLLATE NOCASE,
    CreateHost VARCHAR(255) COLLATE NOCASE,
    UpdateBy VARCHAR(256) COLLATE NOCASE,
    UpdateDate DATETIME,
    UpdateIP VARCHAR(40) COLLATE NOCASE,
    UpdateHost VARCHAR(255) COLLATE NOCASE,
    LockBy VARCHAR(50) COLLATE NOCASE,
    LockDate DATETIME,
    LockCode VARCHAR(50) COLLATE NOCASE,
    PRIMARY KEY (MailListGroupCode)
);

-- ExportExcelDataSet
CREATE TABLE SELRIVAN_EXP_ExportExcel (
    ExportExcelCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    FormatName VARCHAR(255) COLLATE NOCASE,
    FormatTypeCode VARCHAR(50) COLLATE NOCASE,
    Remark TEXT,
    IsUsable BOOLEAN NOT NULL DEFAULT 0,
    TemplateFileName VARCHAR(255) COLLATE NOCASE,
    SheetName VARCHAR(255) COLLATE NOCASE,
    SheetMaxX NUMERIC,
    SheetMaxY NUMERIC,
    HeaderSheetName VARCHAR(255) COLLATE NOCASE,
    HeaderSheetMaxX NUMERIC,
    HeaderSheetMaxY NUMERIC,
    DetailSheetName VARCHAR(255) COLLATE NOCASE,
    DetailSheetMaxX NUMERIC,
    DetailSheetMaxY NUMERIC,
    MaxItems NUMERIC,
    DetailSheetName2 VARCHAR(255) COLLATE NOCASE,
    DetailSheet2MaxX NUMERIC,
    DetailSheet2MaxY NUMERIC,
    MaxItems2 NUMERIC,
    Active BOOLEAN NOT NULL DEFAULT 1,
    Owner VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    OwnerGroup VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    Permission TEXT NOT NULL DEFAULT '',
    CreateBy VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    CreateDate DATETIME NOT NULL DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'),
    CreateIP VARCHAR(40) COLLATE NOCASE,
    CreateHost VARCHAR(255) COLLATE NOCASE,
    UpdateBy VARCHAR(256) COLLATE NOCASE,
    UpdateDate DATETIME,
    UpdateIP VARCHAR(40) COLLATE NOCASE,
    UpdateHost VARCHAR(255) COLLATE NOCASE,
    LockBy VARCHAR(50) COLLATE NOCASE,
    LockDate DATETIME,
    LockCode VARCHAR(50) COLLATE NOCASE,
    PRIMARY KEY (ExportExcelCode)
);

-- ExportTemplateDataSet
CREATE TABLE SELRIVAN_EXP_ExportTemplate (
    ExportExcelCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    Attachment BLOB,
    Active BOOLEAN NOT NULL DEFAULT 1,
    Owner VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    OwnerGroup VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    Permission TEXT NOT NULL DEFAULT '',
    CreateBy VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    CreateDate DATETIME NOT NULL DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'),
    CreateIP VARCHAR(40) COLLATE NOCASE,
    CreateHost VARCHAR(255) COLLATE NOCASE,
    UpdateBy VARCHAR(256) COLLATE NOCASE,
    UpdateDate DATETIME,
    UpdateIP VARCHAR(40) COLLATE NOCASE,
    UpdateHost VARCHAR(255) COLLATE NOCASE,
    LockBy VARCHAR(50) COLLATE NOCASE,
    LockDate DATETIME,
    LockCode VARCHAR(50) COLLATE NOCASE,
    PRIMARY KEY (ExportExcelCode)
);

-- ImportDataDataSet
CREATE TABLE SELRIVAN_IMP_ImportData (
    ImportDataCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    FormatName VARCHAR(255) COLLATE NOCASE,
    FieldNameList TEXT,
    PrimaryKeyList VARCHAR(255) COLLATE NOCASE,
    StartRow NUMERIC,
    DataIDField VARCHAR(255) COLLATE NOCASE,
    DataFileNameField VARCHAR(255) COLLATE NOCASE,
    DataSheetNameField VARCHAR(255) COLLATE NOCASE,
    DataRowNoField VARCHAR(255) COLLATE NOCASE,
    DataRowDataField VARCHAR(255) COLLATE NOCASE,
    DataKeyField VARCHAR(255) COLLATE NOCASE,
    Active BOOLEAN NOT NULL DEFAULT 1,
    Owner VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    OwnerGroup VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    Permission TEXT NOT NULL DEFAULT '',
    CreateBy VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    CreateDate DATETIME NOT NULL DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'),
    CreateIP VARCHAR(40) COLLATE NOCASE,
    CreateHost VARCHAR(255) COLLATE NOCASE,
    UpdateBy VARCHAR(256) COLLATE NOCASE,
    UpdateDate DATETIME,
    UpdateIP VARCHAR(40) COLLATE NOCASE,
    UpdateHost VARCHAR(255) COLLATE NOCASE,
    LockBy VARCHAR(50) COLLATE NOCASE,
    LockDate DATETIME,
    LockCode VARCHAR(50) COLLATE NOCASE,
    PRIMARY KEY (ImportDataCode)
);

-- OrganizationDataSet
CREATE TABLE SELRIVAN_RSC_Organization (
    OrganizationCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    ParentOrganizationCode VARCHAR(50) COLLATE NOCASE,
    Name VARCHAR(255) COLLATE NOCASE NOT NULL,
    Active BOOLEAN NOT NULL DEFAULT 1,
    Owner VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    OwnerGroup VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    Permission TEXT NOT NULL DEFAULT '',
    CreateBy VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    CreateDate DATETIME NOT NULL DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'),
    CreateIP VARCHAR(40) COLLATE NOCASE,
    CreateHost VARCHAR(255) COLLATE NOCASE,
    UpdateBy VARCHAR(256) COLLATE NOCASE,
    UpdateDate DATETIME,
    UpdateIP VARCHAR(40) COLLATE NOCASE,
    UpdateHost VARCHAR(255) COLLATE NOCASE,
    LockBy VARCHAR(50) COLLATE NOCASE,
    LockDate DATETIME,
    LockCode VARCHAR(50) COLLATE NOCASE,
    PRIMARY KEY (OrganizationCode)
);

-- EmployeeDataSet
CREATE TABLE SELRIVAN_RSC_Employee (
    EmployeeCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    AssignedDepartmentCode VARCHAR(50) COLLATE NOCASE,
    Active BOOLEAN NOT NULL DEFAULT 1,
    Owner VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    OwnerGroup VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    Permission TEXT NOT NULL DEFAULT '',
    CreateBy VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    CreateDate DATETIME NOT NULL DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'),
    CreateIP VARCHAR(40) COLLATE NOCASE,
    CreateHost VARCHAR(255) COLLATE NOCASE,
    UpdateBy VARCHAR(256) COLLATE NOCASE,
    UpdateDate DATETIME,
    UpdateIP VARCHAR(40) COLLATE NOCASE,
    UpdateHost VARCHAR(255) COLLATE NOCASE,
    LockBy VARCHAR(50) COLLATE NOCASE,
    LockDate DATETIME,
    LockCode VARCHAR(50) COLLATE NOCASE,
    PRIMARY KEY (EmployeeCode)
);

-- UserDataSet
CREATE TABLE SELRIVAN_SYS_User (
    UserCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    UserName VARCHAR(255) COLLATE NOCASE NOT NULL,
    Password VARCHAR(255) COLLATE NOCASE NOT NULL,
    UserRoles TEXT,
    EmployeeCD VARCHAR(50) COLLATE NOCASE,
    PasswordHistory TEXT,
    LastPasswordChangeDate DATETIME,
    Active BOOLEAN NOT NULL DEFAULT 1,
    Owner VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    OwnerGroup VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    Permission TEXT NOT NULL DEFAULT '',
    CreateBy VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    CreateDate DATETIME NOT NULL DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'),
    CreateIP VARCHAR(40) COLLATE NOCASE,
    CreateHost VARCHAR(255) COLLATE NOCASE,
    UpdateBy VARCHAR(256) COLLATE NOCASE,
    UpdateDate DATETIME,
    UpdateIP VARCHAR(40) COLLATE NOCASE,
    UpdateHost VARCHAR(255) COLLATE NOCASE,
    LockBy VARCHAR(50) COLLATE NOCASE,
    LockDate DATETIME,
    LockCode VARCHAR(50) COLLATE NOCASE,
    PRIMARY KEY (UserCode)
);

-- UserLicenseDataSet
CREATE TABLE SELRIVAN_SYS_UserLicense (
    UserLicenseCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    UserCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    ApplicationCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    GrantDate DATETIME NOT NULL,
    IsAvailable BOOLEAN NOT NULL DEFAULT 1,
    Active BOOLEAN NOT NULL DEFAULT 1,
    Owner VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    OwnerGroup VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    Permission TEXT NOT NULL DEFAULT '',
    CreateBy VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    CreateDate DATETIME NOT NULL DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'),
    CreateIP VARCHAR(40) COLLATE NOCASE,
    CreateHost VARCHAR(255) COLLATE NOCASE,
    UpdateBy VARCHAR(256) COLLATE NOCASE,
    UpdateDate DATETIME,
    UpdateIP VARCHAR(40) COLLATE NOCASE,
    UpdateHost VARCHAR(255) COLLATE NOCASE,
    LockBy VARCHAR(50) COLLATE NOCASE,
    LockDate DATETIME,
    LockCode VARCHAR(50) COLLATE NOCASE,
    PRIMARY KEY (UserLicenseCode)
);

-- AppLicenseDataSet
CREATE TABLE SELRIVAN_SYS_AppLicense (
    AppLicenseCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    ApplicationCode VARCHAR(50) COLLATE NOCASE NOT NULL,
    EditionCode VARCHAR(50) COLLATE NOCASE,
    InstallCode VARCHAR(255) COLLATE NOCASE NOT NULL,
    InstallDate DATETIME NOT NULL,
    InstallDateCode BLOB,
    StartDate DATETIME,
    StartDateCode BLOB,
    EndDate DATETIME,
    EndDateCode BLOB,
    AvailableUserCount NUMERIC NOT NULL,
    AvailableUserCountCode BLOB,
    IsTrial BOOLEAN NOT NULL DEFAULT 0,
    IsTrialCode BLOB,
    ActivationCode BLOB,
    Active BOOLEAN NOT NULL DEFAULT 1,
    Owner VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    OwnerGroup VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    Permission TEXT NOT NULL DEFAULT '',
    CreateBy VARCHAR(256) COLLATE NOCASE NOT NULL DEFAULT '',
    CreateDate DATETIME NOT NULL DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'),
    CreateIP VARCHAR(40) COLLATE NOCASE,
    CreateHost VARCHAR(255) COLLATE NOCASE,
    UpdateBy VARCHAR(256) COLLATE NOCASE,
    UpdateDate DATETIME,
    UpdateIP VARCHAR(40) COLLATE NOCASE,
    UpdateHost VARCHAR(255) COLLATE NOCASE,
    LockBy VARCHAR(50) COLLATE NOCASE,
    LockDate DATETIME,
    LockCode VARCHAR(50) COLLATE NOCASE,
    PRIMARY KEY (AppLicenseCode)
);

CREATE UNIQUE INDEX UX_SELRIVAN_APB_Class_Key3 ON SELRIVAN_APB_Class (ClassClassCode, ClassClassCode2, ClassName);
CREATE UNIQUE INDEX UX_SELRIVAN_APB_ClassSetting_Key2 ON SELRIVAN_APB_ClassSetting (ClassClassCode, ClassClassCode2);
CREATE INDEX IX_SELRIVAN_MAIL_MailList_MailAddress ON SELRIVAN_MAIL_MailList (MailAddress);
CREATE UNIQUE INDEX UX_SELRIVAN_MAIL_MailListGroup_Pair ON SELRIVAN_MAIL_MailListGroup (MailListCode, GroupCode);
CREATE INDEX IX_SELRIVAN_MAIL_MailListGroup_GroupCode ON SELRIVAN_MAIL_MailListGroup (GroupCode);
CREATE INDEX IX_SELRIVAN_RSC_Organization_Parent ON SELRIVAN_RSC_Organization (ParentOrganizationCode);
CREATE INDEX IX_SELRIVAN_RSC_Employee_Dept ON SELRIVAN_RSC_Employee (AssignedDepartmentCode);
CREATE INDEX IX_SELRIVAN_SYS_User_UserName ON SELRIVAN_SYS_User (UserName);
CREATE INDEX IX_SELRIVAN_SYS_User_EmployeeCD ON SELRIVAN_SYS_User (EmployeeCD);
CREATE INDEX IX_SELRIVAN_SYS_UserLicense_User_App ON SELRIVAN_SYS_UserLicense (UserCode, ApplicationCode);
CREATE INDEX IX_SELRIVAN_SYS_AppLicense_App ON SELRIVAN_SYS_AppLicense (ApplicationCode);

-- Import columns (MailListImportForm): ClassName = the MailList column filled, ViewOrder = its Excel column (editable in the form);
-- captions as in the mail-list forms. Name has no default column: MailListRule builds it from LastName and FirstName.
INSERT INTO SELRIVAN_APB_Class (ClassCode, ClassClassCode, ClassClassCode2, ClassClassNumber, ClassName, ClassDisplayValue, ViewOrder, CreateDate, UpdateDate) VALUES
 ('IMP0001', 'SELRIVAN_MAIL_MailList', 'Import', 1, 'MailAddress', 'メールアドレス', 1, (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000')),
 ('IMP0002', 'SELRIVAN_MAIL_MailList', 'Import', 2, 'LastName', '姓', 2, (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000')),
 ('IMP0003', 'SELRIVAN_MAIL_MailList', 'Import', 3, 'FirstName', '名', 3, (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000')),
 ('IMP0004', 'SELRIVAN_MAIL_MailList', 'Import', 4, 'LastNameYomi', 'セイ', 4, (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000')),
 ('IMP0005', 'SELRIVAN_MAIL_MailList', 'Import', 5, 'FirstNameYomi', 'メイ', 5, (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000')),
 ('IMP0006', 'SELRIVAN_MAIL_MailList', 'Import', 6, 'CompanyName', '会社名', 6, (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000')),
 ('IMP0007', 'SELRIVAN_MAIL_MailList', 'Import', 7, 'Remark', '備考', 7, (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000')),
 ('IMP0008', 'SELRIVAN_MAIL_MailList', 'Import', 8, 'Name', '名前', NULL, (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'));

-- Merge fields (TaskSendMailForm): ClassName is the text appended to the body, $<MailList column>$, which
-- CalviMex.ReplaceDataRowFormat replaces with the recipient row's value.
INSERT INTO SELRIVAN_APB_Class (ClassCode, ClassClassCode, ClassClassCode2, ClassClassNumber, ClassName, ClassDisplayValue, ViewOrder, CreateDate, UpdateDate) VALUES
 ('RPL0001', 'SELRIVAN_MAIL_MailList', 'Replace', 1, '$Name$', '名前', 1, (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000')),
 ('RPL0002', 'SELRIVAN_MAIL_MailList', 'Replace', 2, '$LastName$', '姓', 2, (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000')),
 ('RPL0003', 'SELRIVAN_MAIL_MailList', 'Replace', 3, '$FirstName$', '名', 3, (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000')),
 ('RPL0004', 'SELRIVAN_MAIL_MailList', 'Replace', 4, '$LastNameYomi$', 'セイ', 4, (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000')),
 ('RPL0005', 'SELRIVAN_MAIL_MailList', 'Replace', 5, '$FirstNameYomi$', 'メイ', 5, (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000')),
 ('RPL0006', 'SELRIVAN_MAIL_MailList', 'Replace', 6, '$CompanyName$', '会社名', 6, (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000')),
 ('RPL0007', 'SELRIVAN_MAIL_MailList', 'Replace', 7, '$MailAddress$', 'メールアドレス', 7, (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000')),
 ('RPL0008', 'SELRIVAN_MAIL_MailList', 'Replace', 8, '$Remark$', '備考', 8, (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'));

-- ClassRule.Add numbers new groups from sequence 'SELRIVAN_MAIL_MailListGroup_GroupCode' with this format (template TAB number
-- format), so their ClassCodes (GRP00001, ...) never meet those of other classes. Sequence rows are made on demand by SequenceRule.
INSERT INTO SELRIVAN_APB_ClassSetting (ClassSettingCode, ClassClassCode, ClassClassCode2, SequenceFormat, CreateDate, UpdateDate) VALUES
 ('CS0001', 'SELRIVAN_MAIL_MailListGroup', 'GroupCode', 'GRP{1:NUMBERREPLACE}' || char(9) || '00000', (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'), (strftime('%Y-%m-%d %H:%M:%f','now','localtime')||'0000'));
