namespace Jalbeno.WebCore.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Jalbeno.WebCore.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string _WebCalendarProfile_ShowLinkTitle {
            get {
                return ResourceManager.GetString("_WebCalendarProfile_ShowLinkTitle", resourceCulture);
            }
        }

        public static string _WebCalendarProfilePartialView_SubscribeCalendarTitle {
            get {
                return ResourceManager.GetString("_WebCalendarProfilePartialView_SubscribeCalendarTitle", resourceCulture);
            }
        }

        public static string AboutView_ClearCache {
            get {
                return ResourceManager.GetString("AboutView_ClearCache", resourceCulture);
            }
        }

        public static string AccessDeniedView_LoginAsOtherUser {
            get {
                return ResourceManager.GetString("AccessDeniedView_LoginAsOtherUser", resourceCulture);
            }
        }

        public static string AccessDeniedView_Message {
            get {
                return ResourceManager.GetString("AccessDeniedView_Message", resourceCulture);
            }
        }

        public static string AccountController_AccessDenied_Title {
            get {
                return ResourceManager.GetString("AccountController_AccessDenied_Title", resourceCulture);
            }
        }

        public static string AccountController_ChangePassword_Title {
            get {
                return ResourceManager.GetString("AccountController_ChangePassword_Title", resourceCulture);
            }
        }

        public static string AccountController_ChangePasswordFailed {
            get {
                return ResourceManager.GetString("AccountController_ChangePasswordFailed", resourceCulture);
            }
        }

        public static string AccountController_ChangePasswordSuccess_Title {
            get {
                return ResourceManager.GetString("AccountController_ChangePasswordSuccess_Title", resourceCulture);
            }
        }

        public static string AccountController_GeneratePasswordResetTokenFailed {
            get {
                return ResourceManager.GetString("AccountController_GeneratePasswordResetTokenFailed", resourceCulture);
            }
        }

        public static string AccountController_LogOn_InvalidSecurityToken {
            get {
                return ResourceManager.GetString("AccountController_LogOn_InvalidSecurityToken", resourceCulture);
            }
        }

        public static string AccountController_Logon_Title {
            get {
                return ResourceManager.GetString("AccountController_Logon_Title", resourceCulture);
            }
        }

        public static string AccountController_LogonUser_LogonFailed {
            get {
                return ResourceManager.GetString("AccountController_LogonUser_LogonFailed", resourceCulture);
            }
        }

        public static string AccountController_LogonUser_PublicUserDisabled {
            get {
                return ResourceManager.GetString("AccountController_LogonUser_PublicUserDisabled", resourceCulture);
            }
        }

        public static string AccountController_LogonUser_UserNameRequired {
            get {
                return ResourceManager.GetString("AccountController_LogonUser_UserNameRequired", resourceCulture);
            }
        }

        public static string AccountController_Profile_Title {
            get {
                return ResourceManager.GetString("AccountController_Profile_Title", resourceCulture);
            }
        }

        public static string AccountController_UsernameOrPasswordWrong {
            get {
                return ResourceManager.GetString("AccountController_UsernameOrPasswordWrong", resourceCulture);
            }
        }

        public static string ChangePasswordModel_ConfirmPassword {
            get {
                return ResourceManager.GetString("ChangePasswordModel_ConfirmPassword", resourceCulture);
            }
        }

        public static string ChangePasswordModel_ConfirmPasswordValidationError {
            get {
                return ResourceManager.GetString("ChangePasswordModel_ConfirmPasswordValidationError", resourceCulture);
            }
        }

        public static string ChangePasswordModel_NewPassword {
            get {
                return ResourceManager.GetString("ChangePasswordModel_NewPassword", resourceCulture);
            }
        }

        public static string ChangePasswordModel_NewPasswordLengthError {
            get {
                return ResourceManager.GetString("ChangePasswordModel_NewPasswordLengthError", resourceCulture);
            }
        }

        public static string ChangePasswordModel_OldPassword {
            get {
                return ResourceManager.GetString("ChangePasswordModel_OldPassword", resourceCulture);
            }
        }

        public static string ChangePasswordSuccessView_FirstParagraph {
            get {
                return ResourceManager.GetString("ChangePasswordSuccessView_FirstParagraph", resourceCulture);
            }
        }

        public static string ChangePasswordView_SubmitButtonCaption {
            get {
                return ResourceManager.GetString("ChangePasswordView_SubmitButtonCaption", resourceCulture);
            }
        }

        public static string Common_Cancel {
            get {
                return ResourceManager.GetString("Common_Cancel", resourceCulture);
            }
        }

        public static string Common_Create {
            get {
                return ResourceManager.GetString("Common_Create", resourceCulture);
            }
        }

        public static string Common_Delete {
            get {
                return ResourceManager.GetString("Common_Delete", resourceCulture);
            }
        }

        public static string Common_OK {
            get {
                return ResourceManager.GetString("Common_OK", resourceCulture);
            }
        }

        public static string Common_Save {
            get {
                return ResourceManager.GetString("Common_Save", resourceCulture);
            }
        }

        public static string DeletePersonalWebCalendarContent_ConfirmationQuestion {
            get {
                return ResourceManager.GetString("DeletePersonalWebCalendarContent_ConfirmationQuestion", resourceCulture);
            }
        }

        public static string DutyRosterController_Index_CreateReportFailed {
            get {
                return ResourceManager.GetString("DutyRosterController_Index_CreateReportFailed", resourceCulture);
            }
        }

        public static string DutyRosterController_Index_Title {
            get {
                return ResourceManager.GetString("DutyRosterController_Index_Title", resourceCulture);
            }
        }

        public static string DutyRosterIndexView_MonthWeekLabel {
            get {
                return ResourceManager.GetString("DutyRosterIndexView_MonthWeekLabel", resourceCulture);
            }
        }

        public static string DutyRosterPrintModel_DepartmentId {
            get {
                return ResourceManager.GetString("DutyRosterPrintModel_DepartmentId", resourceCulture);
            }
        }

        public static string DutyRosterPrintModel_End {
            get {
                return ResourceManager.GetString("DutyRosterPrintModel_End", resourceCulture);
            }
        }

        public static string DutyRosterPrintModel_PeriodLength {
            get {
                return ResourceManager.GetString("DutyRosterPrintModel_PeriodLength", resourceCulture);
            }
        }

        public static string DutyRosterPrintModel_PrintTableHeaderOnEachPage {
            get {
                return ResourceManager.GetString("DutyRosterPrintModel_PrintTableHeaderOnEachPage", resourceCulture);
            }
        }

        public static string DutyRosterPrintModel_SeasonId {
            get {
                return ResourceManager.GetString("DutyRosterPrintModel_SeasonId", resourceCulture);
            }
        }

        public static string DutyRosterPrintModel_Start {
            get {
                return ResourceManager.GetString("DutyRosterPrintModel_Start", resourceCulture);
            }
        }

        public static string ErrorView_FirstParagraph {
            get {
                return ResourceManager.GetString("ErrorView_FirstParagraph", resourceCulture);
            }
        }

        public static string ErrorView_Title {
            get {
                return ResourceManager.GetString("ErrorView_Title", resourceCulture);
            }
        }

        public static string GeneratePasswordResetTokenSuccessFirstParagraph {
            get {
                return ResourceManager.GetString("GeneratePasswordResetTokenSuccessFirstParagraph", resourceCulture);
            }
        }

        public static string Greetings {
            get {
                return ResourceManager.GetString("Greetings", resourceCulture);
            }
        }

        public static string HomeController_About_Title {
            get {
                return ResourceManager.GetString("HomeController_About_Title", resourceCulture);
            }
        }

        public static string HomeController_Index_Title {
            get {
                return ResourceManager.GetString("HomeController_Index_Title", resourceCulture);
            }
        }

        public static string LogOnModel_Password {
            get {
                return ResourceManager.GetString("LogOnModel_Password", resourceCulture);
            }
        }

        public static string LogOnModel_Password1 {
            get {
                return ResourceManager.GetString("LogOnModel_Password1", resourceCulture);
            }
        }

        public static string LogOnModel_UserName {
            get {
                return ResourceManager.GetString("LogOnModel_UserName", resourceCulture);
            }
        }

        public static string LogOnModel_UserName1 {
            get {
                return ResourceManager.GetString("LogOnModel_UserName1", resourceCulture);
            }
        }

        public static string LogOnPartialView_LogOffLinkText {
            get {
                return ResourceManager.GetString("LogOnPartialView_LogOffLinkText", resourceCulture);
            }
        }

        public static string LogOnPartialView_LogOnGuest {
            get {
                return ResourceManager.GetString("LogOnPartialView_LogOnGuest", resourceCulture);
            }
        }

        public static string LogOnPartialView_WelcomeText {
            get {
                return ResourceManager.GetString("LogOnPartialView_WelcomeText", resourceCulture);
            }
        }

        public static string LogonView_AccountInformationLegend {
            get {
                return ResourceManager.GetString("LogonView_AccountInformationLegend", resourceCulture);
            }
        }

        public static string LogonView_FirstParagraph {
            get {
                return ResourceManager.GetString("LogonView_FirstParagraph", resourceCulture);
            }
        }

        public static string LogonView_LogOnFailedError {
            get {
                return ResourceManager.GetString("LogonView_LogOnFailedError", resourceCulture);
            }
        }

        public static string LogonView_SubmitButtonCaption {
            get {
                return ResourceManager.GetString("LogonView_SubmitButtonCaption", resourceCulture);
            }
        }

        public static string MonthReportController_Index_CreateRapportFailed {
            get {
                return ResourceManager.GetString("MonthReportController_Index_CreateRapportFailed", resourceCulture);
            }
        }

        public static string MonthReportController_Index_Title {
            get {
                return ResourceManager.GetString("MonthReportController_Index_Title", resourceCulture);
            }
        }

        public static string MonthReportIndexView_LinkedContactRequired {
            get {
                return ResourceManager.GetString("MonthReportIndexView_LinkedContactRequired", resourceCulture);
            }
        }

        public static string MonthReportIndexView_MonthLabel {
            get {
                return ResourceManager.GetString("MonthReportIndexView_MonthLabel", resourceCulture);
            }
        }

        public static string MonthReportIndexView_NoReportsAvailable {
            get {
                return ResourceManager.GetString("MonthReportIndexView_NoReportsAvailable", resourceCulture);
            }
        }

        public static string MonthReportModel_End {
            get {
                return ResourceManager.GetString("MonthReportModel_End", resourceCulture);
            }
        }

        public static string MonthReportModel_NumberOfMonths {
            get {
                return ResourceManager.GetString("MonthReportModel_NumberOfMonths", resourceCulture);
            }
        }

        public static string MonthReportModel_SeasonId {
            get {
                return ResourceManager.GetString("MonthReportModel_SeasonId", resourceCulture);
            }
        }

        public static string MonthReportModel_Start {
            get {
                return ResourceManager.GetString("MonthReportModel_Start", resourceCulture);
            }
        }

        public static string NewPersonalWebCalendarModel_Description {
            get {
                return ResourceManager.GetString("NewPersonalWebCalendarModel_Description", resourceCulture);
            }
        }

        public static string NewPersonalWebCalendarModel_Name {
            get {
                return ResourceManager.GetString("NewPersonalWebCalendarModel_Name", resourceCulture);
            }
        }

        public static string NewPersonalWebCalendarModel_ProviderId {
            get {
                return ResourceManager.GetString("NewPersonalWebCalendarModel_ProviderId", resourceCulture);
            }
        }

        public static string OrchestraController_GetFilterSettings_InvalidId {
            get {
                return ResourceManager.GetString("OrchestraController_GetFilterSettings_InvalidId", resourceCulture);
            }
        }

        public static string OrchestraController_Index_Title {
            get {
                return ResourceManager.GetString("OrchestraController_Index_Title", resourceCulture);
            }
        }

        public static string OrchestraDispoParameter_End {
            get {
                return ResourceManager.GetString("OrchestraDispoParameter_End", resourceCulture);
            }
        }

        public static string OrchestraDispoParameter_OrchestraId {
            get {
                return ResourceManager.GetString("OrchestraDispoParameter_OrchestraId", resourceCulture);
            }
        }

        public static string OrchestraDispoParameter_Start {
            get {
                return ResourceManager.GetString("OrchestraDispoParameter_Start", resourceCulture);
            }
        }

        public static string OrchestraIndexView_InstrumentsPanelTitle {
            get {
                return ResourceManager.GetString("OrchestraIndexView_InstrumentsPanelTitle", resourceCulture);
            }
        }

        public static string OrchestraIndexView_MiscellaneousPanelTitle {
            get {
                return ResourceManager.GetString("OrchestraIndexView_MiscellaneousPanelTitle", resourceCulture);
            }
        }

        public static string OrchestraIndexView_SubmitButtonText {
            get {
                return ResourceManager.GetString("OrchestraIndexView_SubmitButtonText", resourceCulture);
            }
        }

        public static string OrchestraScheduleDataHeaderPartialView_SumText {
            get {
                return ResourceManager.GetString("OrchestraScheduleDataHeaderPartialView_SumText", resourceCulture);
            }
        }

        public static string OrchestraScheduleHeaderPartialView_EnableProductionContractFilterText {
            get {
                return ResourceManager.GetString("OrchestraScheduleHeaderPartialView_EnableProductionContractFilterText", resourceCulture);
            }
        }

        public static string OrchestraScheduleHeaderPartialView_InstrumentFilterDialogTitle {
            get {
                return ResourceManager.GetString("OrchestraScheduleHeaderPartialView_InstrumentFilterDialogTitle", resourceCulture);
            }
        }

        public static string OrchestraScheduleHeaderPartialView_InstrumentFilterLinktText {
            get {
                return ResourceManager.GetString("OrchestraScheduleHeaderPartialView_InstrumentFilterLinktText", resourceCulture);
            }
        }

        public static string OrchestraScheduleHeaderPartialView_PinHeadText {
            get {
                return ResourceManager.GetString("OrchestraScheduleHeaderPartialView_PinHeadText", resourceCulture);
            }
        }

        public static string OrchestraScheduleHeaderPartialView_PrintLinkText {
            get {
                return ResourceManager.GetString("OrchestraScheduleHeaderPartialView_PrintLinkText", resourceCulture);
            }
        }

        public static string OrchestraShowDispositionView_Title {
            get {
                return ResourceManager.GetString("OrchestraShowDispositionView_Title", resourceCulture);
            }
        }

        public static string PersonalAppointmentsWebCalendarProfileModel_DaysOffsetInFuture {
            get {
                return ResourceManager.GetString("PersonalAppointmentsWebCalendarProfileModel_DaysOffsetInFuture", resourceCulture);
            }
        }

        public static string PersonalAppointmentsWebCalendarProfileModel_DaysOffsetInPast {
            get {
                return ResourceManager.GetString("PersonalAppointmentsWebCalendarProfileModel_DaysOffsetInPast", resourceCulture);
            }
        }

        public static string PersonalAppointmentsWebCalendarProfileModel_Description {
            get {
                return ResourceManager.GetString("PersonalAppointmentsWebCalendarProfileModel_Description", resourceCulture);
            }
        }

        public static string PersonalAppointmentsWebCalendarProfileModel_IncludeAbsenceAppointments {
            get {
                return ResourceManager.GetString("PersonalAppointmentsWebCalendarProfileModel_IncludeAbsenceAppointments", resourceCulture);
            }
        }

        public static string PersonalAppointmentsWebCalendarProfileModel_IncludeCastAppointments {
            get {
                return ResourceManager.GetString("PersonalAppointmentsWebCalendarProfileModel_IncludeCastAppointments", resourceCulture);
            }
        }

        public static string PersonalAppointmentsWebCalendarProfileModel_IncludeDutyRosterAppointments {
            get {
                return ResourceManager.GetString("PersonalAppointmentsWebCalendarProfileModel_IncludeDutyRosterAppointments", resourceCulture);
            }
        }

        public static string PersonalAppointmentsWebCalendarProfileModel_IncludeTravelAppointments {
            get {
                return ResourceManager.GetString("PersonalAppointmentsWebCalendarProfileModel_IncludeTravelAppointments", resourceCulture);
            }
        }

        public static string PersonalAppointmentsWebCalendarProfileModel_Name {
            get {
                return ResourceManager.GetString("PersonalAppointmentsWebCalendarProfileModel_Name", resourceCulture);
            }
        }

        public static string PersonalDutyRosterController_Index_Title {
            get {
                return ResourceManager.GetString("PersonalDutyRosterController_Index_Title", resourceCulture);
            }
        }

        public static string PersonalDutyRosterIndexView_DayColumnCaption {
            get {
                return ResourceManager.GetString("PersonalDutyRosterIndexView_DayColumnCaption", resourceCulture);
            }
        }

        public static string PersonalDutyRosterIndexView_ShiftColumnCaption {
            get {
                return ResourceManager.GetString("PersonalDutyRosterIndexView_ShiftColumnCaption", resourceCulture);
            }
        }

        public static string PersonsController_Index_Title {
            get {
                return ResourceManager.GetString("PersonsController_Index_Title", resourceCulture);
            }
        }

        public static string ProductionsController_Index_Title {
            get {
                return ResourceManager.GetString("ProductionsController_Index_Title", resourceCulture);
            }
        }

        public static string ProfileMenuViewComponent_PublisUserName {
            get {
                return ResourceManager.GetString("ProfileMenuViewComponent_PublisUserName", resourceCulture);
            }
        }

        public static string ResetPasswordModel_Reset {
            get {
                return ResourceManager.GetString("ResetPasswordModel_Reset", resourceCulture);
            }
        }

        public static string ResetPasswordModel_UserName {
            get {
                return ResourceManager.GetString("ResetPasswordModel_UserName", resourceCulture);
            }
        }

        public static string ScheduleModel_End {
            get {
                return ResourceManager.GetString("ScheduleModel_End", resourceCulture);
            }
        }

        public static string ScheduleModel_Format {
            get {
                return ResourceManager.GetString("ScheduleModel_Format", resourceCulture);
            }
        }

        public static string ScheduleModel_ProductionId {
            get {
                return ResourceManager.GetString("ScheduleModel_ProductionId", resourceCulture);
            }
        }

        public static string ScheduleModel_ScheduleId {
            get {
                return ResourceManager.GetString("ScheduleModel_ScheduleId", resourceCulture);
            }
        }

        public static string ScheduleModel_Season {
            get {
                return ResourceManager.GetString("ScheduleModel_Season", resourceCulture);
            }
        }

        public static string ScheduleModel_Start {
            get {
                return ResourceManager.GetString("ScheduleModel_Start", resourceCulture);
            }
        }

        public static string SchedulesController_Index_InvalidPeriod {
            get {
                return ResourceManager.GetString("SchedulesController_Index_InvalidPeriod", resourceCulture);
            }
        }

        public static string SchedulesController_Index_InvalidScheduleId {
            get {
                return ResourceManager.GetString("SchedulesController_Index_InvalidScheduleId", resourceCulture);
            }
        }

        public static string SchedulesController_Index_Title {
            get {
                return ResourceManager.GetString("SchedulesController_Index_Title", resourceCulture);
            }
        }

        public static string SchedulesController_PermissionToCreateScheduleDenied {
            get {
                return ResourceManager.GetString("SchedulesController_PermissionToCreateScheduleDenied", resourceCulture);
            }
        }

        public static string SchedulesIndexView_PeriodPickerPopup_Title {
            get {
                return ResourceManager.GetString("SchedulesIndexView_PeriodPickerPopup_Title", resourceCulture);
            }
        }

        public static string WebCalendarController_Index_Title {
            get {
                return ResourceManager.GetString("WebCalendarController_Index_Title", resourceCulture);
            }
        }

        public static string WebCalendarController_WebCalendarProfileSection_Private {
            get {
                return ResourceManager.GetString("WebCalendarController_WebCalendarProfileSection_Private", resourceCulture);
            }
        }

        public static string WebCalendarController_WebCalendarProfileSection_Public {
            get {
                return ResourceManager.GetString("WebCalendarController_WebCalendarProfileSection_Public", resourceCulture);
            }
        }

        public static string WebcalendarIndexView_AddCalendar_Hint {
            get {
                return ResourceManager.GetString("WebcalendarIndexView_AddCalendar_Hint", resourceCulture);
            }
        }

        public static string WebcalendarIndexView_AddCalendar_Text {
            get {
                return ResourceManager.GetString("WebcalendarIndexView_AddCalendar_Text", resourceCulture);
            }
        }

        public static string WebcalendarIndexView_AddCalendarPopup_Title {
            get {
                return ResourceManager.GetString("WebcalendarIndexView_AddCalendarPopup_Title", resourceCulture);
            }
        }

        public static string WebcalendarIndexView_CopyCalendarLink_Hint {
            get {
                return ResourceManager.GetString("WebcalendarIndexView_CopyCalendarLink_Hint", resourceCulture);
            }
        }

        public static string WebcalendarIndexView_CopyCalendarLink_Text {
            get {
                return ResourceManager.GetString("WebcalendarIndexView_CopyCalendarLink_Text", resourceCulture);
            }
        }

        public static string WebcalendarIndexView_DeleteCalendar_Hint {
            get {
                return ResourceManager.GetString("WebcalendarIndexView_DeleteCalendar_Hint", resourceCulture);
            }
        }

        public static string WebcalendarIndexView_DeleteCalendar_Text {
            get {
                return ResourceManager.GetString("WebcalendarIndexView_DeleteCalendar_Text", resourceCulture);
            }
        }

        public static string WebcalendarIndexView_DownloadCalendar_Hint {
            get {
                return ResourceManager.GetString("WebcalendarIndexView_DownloadCalendar_Hint", resourceCulture);
            }
        }

        public static string WebcalendarIndexView_DownloadCalendar_Text {
            get {
                return ResourceManager.GetString("WebcalendarIndexView_DownloadCalendar_Text", resourceCulture);
            }
        }

        public static string WebcalendarIndexView_EditCalendar_Hint {
            get {
                return ResourceManager.GetString("WebcalendarIndexView_EditCalendar_Hint", resourceCulture);
            }
        }

        public static string WebcalendarIndexView_EditCalendar_Text {
            get {
                return ResourceManager.GetString("WebcalendarIndexView_EditCalendar_Text", resourceCulture);
            }
        }

        public static string WebCalendarIndexView_FirstParagraph {
            get {
                return ResourceManager.GetString("WebCalendarIndexView_FirstParagraph", resourceCulture);
            }
        }

        public static string WebCalendarIndexView_ShowCalendarLinkPrompt {
            get {
                return ResourceManager.GetString("WebCalendarIndexView_ShowCalendarLinkPrompt", resourceCulture);
            }
        }

        public static string WebcalendarIndexView_SubscribeCalendar_Hint {
            get {
                return ResourceManager.GetString("WebcalendarIndexView_SubscribeCalendar_Hint", resourceCulture);
            }
        }

        public static string WebcalendarIndexView_SubscribeCalendar_Text {
            get {
                return ResourceManager.GetString("WebcalendarIndexView_SubscribeCalendar_Text", resourceCulture);
            }
        }

        public static string WebCalendarProfilePartial_DownloadCalendarTitle {
            get {
                return ResourceManager.GetString("WebCalendarProfilePartial_DownloadCalendarTitle", resourceCulture);
            }
        }

        public static string WebCalendarProfilePartialView_DeleteCalendarDialogCaption {
            get {
                return ResourceManager.GetString("WebCalendarProfilePartialView_DeleteCalendarDialogCaption", resourceCulture);
            }
        }

        public static string WebCalendarProfilePartialView_DeleteCalendarImageTitle {
            get {
                return ResourceManager.GetString("WebCalendarProfilePartialView_DeleteCalendarImageTitle", resourceCulture);
            }
        }

        public static string WebCalendarProfilePartialView_EditCalendarDialogCaption {
            get {
                return ResourceManager.GetString("WebCalendarProfilePartialView_EditCalendarDialogCaption", resourceCulture);
            }
        }

        public static string WebCalendarProfilePartialView_EditCalendarImageTitle {
            get {
                return ResourceManager.GetString("WebCalendarProfilePartialView_EditCalendarImageTitle", resourceCulture);
            }
        }

        public static string WebCalendarProfileSectionPartialView_AddCalendarDialogCaption {
            get {
                return ResourceManager.GetString("WebCalendarProfileSectionPartialView_AddCalendarDialogCaption", resourceCulture);
            }
        }

        public static string WebCalendarProfileSectionPartialView_AddCalendarImageTitle {
            get {
                return ResourceManager.GetString("WebCalendarProfileSectionPartialView_AddCalendarImageTitle", resourceCulture);
            }
        }

        public static string WebCalendarProfilesPartialView_PersonalSectionName {
            get {
                return ResourceManager.GetString("WebCalendarProfilesPartialView_PersonalSectionName", resourceCulture);
            }
        }

        public static string WebCalendarProfilesPartialView_PublicSectionName {
            get {
                return ResourceManager.GetString("WebCalendarProfilesPartialView_PublicSectionName", resourceCulture);
            }
        }
    }
}
