//------------------------------------------------------------------------------
// Controls of Organization_ShiftSetting.aspx that the code file does not declare.
//------------------------------------------------------------------------------

public partial class Organization_Settings_Organization_ShiftSetting
{
    protected global::System.Web.UI.WebControls.SiteMapPath site;

    protected global::System.Web.UI.WebControls.HiddenField Hidden1;

    protected global::System.Web.UI.WebControls.HiddenField Hidden2;

    protected global::System.Web.UI.WebControls.HiddenField hdf_OTRoundoff;

    protected global::System.Web.UI.WebControls.HiddenField hdf_controlID;

    protected global::System.Web.UI.WebControls.Label Label1;

    protected global::System.Web.UI.WebControls.Label Label11;

    protected global::System.Web.UI.WebControls.Label Label2;

    protected global::System.Web.UI.WebControls.Label Label3;

    protected global::System.Web.UI.WebControls.Label lblAfterShiftTime;

    protected global::System.Web.UI.WebControls.Label lblAllowedlatedaymonth;

    protected global::System.Web.UI.WebControls.Label lblAllowedlateminday;

    protected global::System.Web.UI.WebControls.Label lblApproval;

    protected global::System.Web.UI.WebControls.Label lblApprovalCompany;

    protected global::System.Web.UI.WebControls.Label lblApprovalTab;

    protected global::System.Web.UI.WebControls.Label lblAuthentication;

    protected global::System.Web.UI.WebControls.Label lblBeforeShiftTime;

    protected global::System.Web.UI.WebControls.Label lblCompany;

    protected global::System.Web.UI.WebControls.Label lblCompany2;

    protected global::System.Web.UI.WebControls.Label lblCompany3;

    protected global::System.Web.UI.WebControls.Label lblCompensation;

    protected global::System.Web.UI.WebControls.Label lblCompoffRequest;

    protected global::System.Web.UI.WebControls.Label lblConsiderDefinedWorkHours;

    protected global::System.Web.UI.WebControls.Label lblDataProcess;

    protected global::System.Web.UI.WebControls.Label lblDearnessAllowance;

    protected global::System.Web.UI.WebControls.Label lblDeductionHours;

    protected global::System.Web.UI.WebControls.Label lblDomain;

    protected global::System.Web.UI.WebControls.Label lblEarlyoutDaysPermonth;

    protected global::System.Web.UI.WebControls.Label lblEarlyoutMintsPerDay;

    protected global::System.Web.UI.WebControls.Label lblEmailSettingsConfig;

    protected global::System.Web.UI.WebControls.Label lblEndTime;

    protected global::System.Web.UI.WebControls.Label lblExceptionDetails;

    protected global::System.Web.UI.WebControls.Label lblExceptionHrs;

    protected global::System.Web.UI.WebControls.Label lblFlexSettings;

    protected global::System.Web.UI.WebControls.Label lblFlexible;

    protected global::System.Web.UI.WebControls.Label lblFlexibleHours;

    protected global::System.Web.UI.WebControls.Label lblFullDay;

    protected global::System.Web.UI.WebControls.Label lblFullDayComoff;

    protected global::System.Web.UI.WebControls.Label lblGeneralTab;

    protected global::System.Web.UI.WebControls.Label lblHRAMeto;

    protected global::System.Web.UI.WebControls.Label lblHRANonMetro;

    protected global::System.Web.UI.WebControls.Label lblHalfDay;

    protected global::System.Web.UI.WebControls.Label lblHalfDayComoff;

    protected global::System.Web.UI.WebControls.Label lblHoliWeek;

    protected global::System.Web.UI.WebControls.Label lblIgnoreDuplicatePunches;

    protected global::System.Web.UI.WebControls.Label lblLuchDeductionSettings;

    protected global::System.Web.UI.WebControls.Label lblMailId;

    protected global::System.Web.UI.WebControls.Label lblMailTab;

    protected global::System.Web.UI.WebControls.Label lblMandat;

    protected global::System.Web.UI.WebControls.Label lblMonthEndDate;

    protected global::System.Web.UI.WebControls.Label lblMonthStartDate;

    protected global::System.Web.UI.WebControls.Label lblMyPrefTab;

    protected global::System.Web.UI.WebControls.Label lblNoOfSuccessiveDays;

    protected global::System.Web.UI.WebControls.Label lblNonFlexiSettings;

    protected global::System.Web.UI.WebControls.Label lblOTCompOffSettings;

    protected global::System.Web.UI.WebControls.Label lblOTCompTab;

    protected global::System.Web.UI.WebControls.Label lblOTRoundOff;

    protected global::System.Web.UI.WebControls.Label lblOption;

    protected global::System.Web.UI.WebControls.Label lblOverTimeSettings;

    protected global::System.Web.UI.WebControls.Label lblPassword;

    protected global::System.Web.UI.WebControls.Label lblPayrollTab;

    protected global::System.Web.UI.WebControls.Label lblReportConfigTab;

    protected global::System.Web.UI.WebControls.Label lblRoundedAs;

    protected global::System.Web.UI.WebControls.Label lblSMTPPort;

    protected global::System.Web.UI.WebControls.Label lblSSLEnable;

    protected global::System.Web.UI.WebControls.Label lblServerIP;

    protected global::System.Web.UI.WebControls.Label lblStartTime;

    protected global::System.Web.UI.WebControls.Label lblTimeInterval;

    protected global::System.Web.UI.WebControls.Label lblUserName;

    protected global::System.Web.UI.WebControls.Label lblValidsDays;

    protected global::System.Web.UI.WebControls.Label lblWeekOffStartHours;

    protected global::System.Web.UI.WebControls.Label lblWeekOffStartHours_24HrsShift;

    protected global::System.Web.UI.WebControls.Label lblWeeklyOffStartHours;

    protected global::System.Web.UI.WebControls.Label lbl_AfterShiftmax;

    protected global::System.Web.UI.WebControls.Label lbl_Branding;

    protected global::System.Web.UI.WebControls.Label lbl_Comoffcarry;

    protected global::System.Web.UI.WebControls.Label lbl_CompanyDetails;

    protected global::System.Web.UI.WebControls.Label lbl_CompanyDetails1;

    protected global::System.Web.UI.WebControls.Label lbl_CusLogo;

    protected global::System.Web.UI.WebControls.Label lbl_DayCount1;

    protected global::System.Web.UI.WebControls.Label lbl_DayCount2;

    protected global::System.Web.UI.WebControls.Label lbl_EmailIDTest;

    protected global::System.Web.UI.WebControls.Label lbl_Error;

    protected global::System.Web.UI.WebControls.Label lbl_Header;

    protected global::System.Web.UI.WebControls.Label lbl_HeaderDateandTimeFormat;

    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields;

    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields2;

    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields3;

    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields4;

    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields5;

    protected global::System.Web.UI.WebControls.Label lbl_IndicatesMandatoryFields6;

    protected global::System.Web.UI.WebControls.Label lbl_LeaveOnSuc;

    protected global::System.Web.UI.WebControls.Label lbl_LeaveSanction;

    protected global::System.Web.UI.WebControls.Label lbl_Man;

    protected global::System.Web.UI.WebControls.Label lbl_ManualEntry;

    protected global::System.Web.UI.WebControls.Label lbl_MonthClosureDate;

    protected global::System.Web.UI.WebControls.Label lbl_MonthlyWorkinghrs;

    protected global::System.Web.UI.WebControls.Label lbl_Note;

    protected global::System.Web.UI.WebControls.Label lbl_OTApproval;

    protected global::System.Web.UI.WebControls.Label lbl_OnDutyEntry;

    protected global::System.Web.UI.WebControls.Label lbl_OverTimeOnHolidays;

    protected global::System.Web.UI.WebControls.Label lbl_OverTimeOnWeeklyOff;

    protected global::System.Web.UI.WebControls.Label lbl_Pattern;

    protected global::System.Web.UI.WebControls.Label lbl_PayrollHeading;

    protected global::System.Web.UI.WebControls.Label lbl_PermissionSanction;

    protected global::System.Web.UI.WebControls.Label lbl_ReportCon;

    protected global::System.Web.UI.WebControls.Label lbl_ReportCon1;

    protected global::System.Web.UI.WebControls.Label lbl_Roster;

    protected global::System.Web.UI.WebControls.Label lbl_ShiftBreak;

    protected global::System.Web.UI.WebControls.Label lbl_ShiftMax;

    protected global::System.Web.UI.WebControls.Label lbl_ShiftMax_24HrsShift;

    protected global::System.Web.UI.WebControls.Label lbl_ShitMaxbreak;

    protected global::System.Web.UI.WebControls.Label lbl_WeekEndDay;

    protected global::System.Web.UI.WebControls.Label lbl_WeekStartDay;

    protected global::System.Web.UI.WebControls.Label lbl_WeeklyWorkinghrs;

    protected global::System.Web.UI.WebControls.Label lblflexAfter;

    protected global::System.Web.UI.WebControls.Label lblflexBefore;

    protected global::System.Web.UI.WebControls.Label lblisLunchDeduct;

    protected global::System.Web.UI.WebControls.Label lblwebClockInOut;

    protected global::System.Web.UI.WebControls.Label mailSendingmethod;

    protected global::System.Web.UI.WebControls.DropDownList ddlApprovalCompany;

    protected global::System.Web.UI.WebControls.DropDownList ddlComapanyPayroll;

    protected global::System.Web.UI.WebControls.DropDownList ddlCompany;

    protected global::System.Web.UI.WebControls.DropDownList ddlCompanyOT;

    protected global::System.Web.UI.WebControls.DropDownList ddlMonthEndDate;

    protected global::System.Web.UI.WebControls.DropDownList ddlMonthStrDate;

    protected global::System.Web.UI.WebControls.DropDownList ddlWeekEndDay;

    protected global::System.Web.UI.WebControls.DropDownList ddlWeekStartDay;

    protected global::System.Web.UI.WebControls.TextBox txtAfterShiftMax;

    protected global::System.Web.UI.WebControls.TextBox txtBeforeShiftMax;

    protected global::System.Web.UI.WebControls.TextBox txtBeforeShiftMax_24HrsShift;

    protected global::System.Web.UI.WebControls.TextBox txtCompensationDays;

    protected global::System.Web.UI.WebControls.TextBox txtDAllowance;

    protected global::System.Web.UI.WebControls.TextBox txtDeductionHours;

    protected global::System.Web.UI.WebControls.TextBox txtDefaultLunch;

    protected global::System.Web.UI.WebControls.TextBox txtEarlyExitDayperMonth;

    protected global::System.Web.UI.WebControls.TextBox txtEarlyExitPerDay;

    protected global::System.Web.UI.WebControls.TextBox txtEmailIDTest;

    protected global::System.Web.UI.WebControls.TextBox txtExceptionHours;

    protected global::System.Web.UI.WebControls.TextBox txtExceptionHrs;

    protected global::System.Web.UI.WebControls.TextBox txtFullDayComoff;

    protected global::System.Web.UI.WebControls.TextBox txtHalfDayComoff;

    protected global::System.Web.UI.WebControls.TextBox txtIPAddress;

    protected global::System.Web.UI.WebControls.TextBox txtLateMonth;

    protected global::System.Web.UI.WebControls.TextBox txtLatePerDay;

    protected global::System.Web.UI.WebControls.TextBox txtLunchHrs;

    protected global::System.Web.UI.WebControls.TextBox txtMailId;

    protected global::System.Web.UI.WebControls.TextBox txtMonthClosureDate;

    protected global::System.Web.UI.WebControls.TextBox txtNoOfSuccessiveDays;

    protected global::System.Web.UI.WebControls.TextBox txtPassVisaRemindDays;

    protected global::System.Web.UI.WebControls.TextBox txtPassword;

    protected global::System.Web.UI.WebControls.TextBox txtPayrolHRAMetro;

    protected global::System.Web.UI.WebControls.TextBox txtPayrolHRANonMetro;

    protected global::System.Web.UI.WebControls.TextBox txtSMTPPort;

    protected global::System.Web.UI.WebControls.TextBox txtShiftBreak;

    protected global::System.Web.UI.WebControls.TextBox txtShiftMaxBreak;

    protected global::System.Web.UI.WebControls.TextBox txtTimeInterval;

    protected global::System.Web.UI.WebControls.TextBox txtUserName;

    protected global::System.Web.UI.WebControls.TextBox txtValidsDays;

    protected global::System.Web.UI.WebControls.TextBox txtWeekOffStartHours;

    protected global::System.Web.UI.WebControls.TextBox txtWeekOffStartHours_24HrsShift;

    protected global::System.Web.UI.WebControls.TextBox txtWorkingHoursMonth;

    protected global::System.Web.UI.WebControls.TextBox txtWorkingHoursWeek;

    protected global::System.Web.UI.WebControls.TextBox txt_AdminPassword;

    protected global::System.Web.UI.WebControls.TextBox txt_AdminUserName;

    protected global::System.Web.UI.WebControls.TextBox txt_CEdAmount;

    protected global::System.Web.UI.WebControls.TextBox txt_CEdPercentage;

    protected global::System.Web.UI.WebControls.TextBox txt_DomainName;

    protected global::System.Web.UI.WebControls.TextBox txt_MedicalAmount;

    protected global::System.Web.UI.WebControls.TextBox txt_MedicalPercentage;

    protected global::System.Web.UI.WebControls.TextBox txt_OvertimeOnWeeklyOff;

    protected global::System.Web.UI.WebControls.TextBox txt_OvertmeOnholidays;

    protected global::System.Web.UI.WebControls.TextBox txt_WhatAPPSID;

    protected global::System.Web.UI.WebControls.TextBox txt_WhatsAPPAuthNumber;

    protected global::System.Web.UI.WebControls.TextBox txt_WhatsAppNumber;

    protected global::System.Web.UI.WebControls.TextBox txtboxApiPassword;

    protected global::System.Web.UI.WebControls.TextBox txtboxApiUrl;

    protected global::System.Web.UI.WebControls.TextBox txtboxApiUserName;

    protected global::System.Web.UI.WebControls.TextBox txtmapkey;

    protected global::System.Web.UI.WebControls.TextBox txtspecialOvertim1;

    protected global::System.Web.UI.WebControls.TextBox txtspecialOvertim2;

    protected global::System.Web.UI.WebControls.CheckBox chkEnableAbsent;

    protected global::System.Web.UI.WebControls.CheckBox chkboxAfterShiftTime;

    protected global::System.Web.UI.WebControls.CheckBox chkboxBeforeShiftTime;

    protected global::System.Web.UI.WebControls.CheckBox chkboxFreescan;

    protected global::System.Web.UI.WebControls.CheckBox chkboxIsRequired;

    protected global::System.Web.UI.WebControls.CheckBox chkboxLOPRequired;

    protected global::System.Web.UI.WebControls.CheckBox chkboxRemind_PassVisa;

    protected global::System.Web.UI.WebControls.CheckBox chkflexAfter;

    protected global::System.Web.UI.WebControls.CheckBox chkflexBefore;

    protected global::System.Web.UI.WebControls.CheckBoxList chkboxExceptionDetails;

    protected global::System.Web.UI.WebControls.CheckBoxList chkboxlstWeeklyOff;

    protected global::System.Web.UI.WebControls.RadioButton rbFullDayNo;

    protected global::System.Web.UI.WebControls.RadioButton rbFullDayYes;

    protected global::System.Web.UI.WebControls.RadioButton rbHalfDayNo;

    protected global::System.Web.UI.WebControls.RadioButton rbHalfDayYes;

    protected global::System.Web.UI.WebControls.RadioButton rbtCompoffRequestNo;

    protected global::System.Web.UI.WebControls.RadioButton rbtCompoffRequestYes;

    protected global::System.Web.UI.WebControls.RadioButton rbtIgnoreDuplicatesNo;

    protected global::System.Web.UI.WebControls.RadioButton rbtIgnoreDuplicatesYes;

    protected global::System.Web.UI.WebControls.RadioButton rbtnAuthenticationNo;

    protected global::System.Web.UI.WebControls.RadioButton rbtnAuthenticationYes;

    protected global::System.Web.UI.WebControls.RadioButton rbtnCompCarryNo;

    protected global::System.Web.UI.WebControls.RadioButton rbtnCompCarryYes;

    protected global::System.Web.UI.WebControls.RadioButton rbtnDefinedWorkHoursNo;

    protected global::System.Web.UI.WebControls.RadioButton rbtnDefinedWorkHoursYes;

    protected global::System.Web.UI.WebControls.RadioButton rbtnHHmmss;

    protected global::System.Web.UI.WebControls.RadioButton rbtnHoliday;

    protected global::System.Web.UI.WebControls.RadioButton rbtnIndividualEmployee;

    protected global::System.Web.UI.WebControls.RadioButton rbtnNo;

    protected global::System.Web.UI.WebControls.RadioButton rbtnNoApproval;

    protected global::System.Web.UI.WebControls.RadioButton rbtnNoLeaveSanction;

    protected global::System.Web.UI.WebControls.RadioButton rbtnNoLunch;

    protected global::System.Web.UI.WebControls.RadioButton rbtnNoManualEntry;

    protected global::System.Web.UI.WebControls.RadioButton rbtnNoOTApproval;

    protected global::System.Web.UI.WebControls.RadioButton rbtnNoOnDutyEntry;

    protected global::System.Web.UI.WebControls.RadioButton rbtnNoPattern;

    protected global::System.Web.UI.WebControls.RadioButton rbtnNoPermissionSanction;

    protected global::System.Web.UI.WebControls.RadioButton rbtnNoRoster;

    protected global::System.Web.UI.WebControls.RadioButton rbtnOTDisable;

    protected global::System.Web.UI.WebControls.RadioButton rbtnOTEnable;

    protected global::System.Web.UI.WebControls.RadioButton rbtnOrganization;

    protected global::System.Web.UI.WebControls.RadioButton rbtnSSLNo;

    protected global::System.Web.UI.WebControls.RadioButton rbtnSSLYes;

    protected global::System.Web.UI.WebControls.RadioButton rbtnWeekoff;

    protected global::System.Web.UI.WebControls.RadioButton rbtnYes;

    protected global::System.Web.UI.WebControls.RadioButton rbtnYesApproval;

    protected global::System.Web.UI.WebControls.RadioButton rbtnYesLeaveSanction;

    protected global::System.Web.UI.WebControls.RadioButton rbtnYesLunch;

    protected global::System.Web.UI.WebControls.RadioButton rbtnYesManualEntry;

    protected global::System.Web.UI.WebControls.RadioButton rbtnYesOTApproval;

    protected global::System.Web.UI.WebControls.RadioButton rbtnYesOnDutyEntry;

    protected global::System.Web.UI.WebControls.RadioButton rbtnYesPattern;

    protected global::System.Web.UI.WebControls.RadioButton rbtnYesPermissionSanction;

    protected global::System.Web.UI.WebControls.RadioButton rbtnYesRoster;

    protected global::System.Web.UI.WebControls.RadioButton rbtnYesShiftApproval;

    protected global::System.Web.UI.WebControls.RadioButton rbtnNoShiftApproval;

    protected global::System.Web.UI.WebControls.RadioButton rbtn_Amount;

    protected global::System.Web.UI.WebControls.RadioButton rbtn_Percentage;

    protected global::System.Web.UI.WebControls.RadioButton rbtn_MedicalAmount;

    protected global::System.Web.UI.WebControls.RadioButton rbtn_MedicalPercentage;

    protected global::System.Web.UI.WebControls.RadioButton rbtnddmmmyy;

    protected global::System.Web.UI.WebControls.RadioButton rbtnddmmyyyy;

    protected global::System.Web.UI.WebControls.RadioButton rbtnhhmmsstt;

    protected global::System.Web.UI.WebControls.RadioButton rbtnmmddyyyy;

    protected global::System.Web.UI.WebControls.RadioButton rbtnwebclkYes;

    protected global::System.Web.UI.WebControls.RadioButton rbtnwebclkNo;

    protected global::System.Web.UI.WebControls.RadioButtonList rbtDomain;

    protected global::System.Web.UI.WebControls.FileUpload fp_Upload;

    protected global::System.Web.UI.WebControls.RangeValidator RngOverTimeOnHolidays;

    protected global::System.Web.UI.WebControls.RangeValidator RngOverTimeOnWeeklyOff;

    protected global::System.Web.UI.WebControls.CustomValidator CVMonthClosureDate;

    protected global::System.Web.UI.WebControls.LinkButton btnAdd;

    protected global::System.Web.UI.WebControls.LinkButton btnSaveApprovalSet;

    protected global::System.Web.UI.WebControls.LinkButton btnSaveShiftSetting;

    protected global::System.Web.UI.WebControls.LinkButton btn_Add;

    protected global::System.Web.UI.WebControls.LinkButton btn_Delete;

    protected global::System.Web.UI.WebControls.LinkButton btn_Save;

    protected global::System.Web.UI.WebControls.LinkButton lnhbtnTestDomain;

    protected global::System.Web.UI.WebControls.LinkButton lnkMailConfig;

    protected global::System.Web.UI.WebControls.LinkButton lnkTestEmail;

    protected global::System.Web.UI.WebControls.LinkButton lnkbtnmyReferences;

    protected global::System.Web.UI.WebControls.LinkButton btnSavePayroll;

    protected global::System.Web.UI.WebControls.LinkButton btn_ApIConfig;

    protected global::System.Web.UI.WebControls.LinkButton btn_WhatsAppIntegration;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Compoff;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivCompoff;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivEarlyExit1;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivEarlyExit2;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivLateMinutes1;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivLateMinutes2;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl NonFlexiSettings;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAbsent;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDefaultlunch;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFlexibleParameter;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLOP;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divWebclockInOut;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl liApproval;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl liGeneral;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl liMailConfig;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl liMyPref;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl liOTCompoff;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lirepConfig;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tab1;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tab2;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tab3;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tab4;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tab5;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tab6;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trApproval;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trException;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trFlexiOverTime;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trFullDayComoff;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trHalfDayComoff;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trHoliWkOff;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trLeaveSanction;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trManualEntry;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trOTApproval;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trOTCompOffSettings;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trOTRoundOff;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trOnDutyEntry;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trOverTime;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trOvertimehead;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trPattern;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trPermissionSanction;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trRoster;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl trWkOff;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnEnableAbsentExample;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnExample1;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnExample2;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnExample3;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnExample4;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblEarlyMintsDayExample;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblEarlyoutMonthExample;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblEnableAbsent;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblLateInMintsDayExample;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblLateInMonthExample;
}
