namespace talnenia.Resources.Resources {
    public partial class Resources {
        
        public static string Starting_System_Mechanic {
            get {
                return ResourceManager.GetString("Starting_System_Mechanic", resourceCulture);
            }
        }
        
        public static string startup_designed_for_IT_professionals {
            get {
                return ResourceManager.GetString("startup_designed_for_IT_professionals", resourceCulture);
            }
        }
        
        public static string Startup_Optimizer_FeatureCompare_desc {
            get {
                return ResourceManager.GetString("Startup_Optimizer_FeatureCompare_desc", resourceCulture);
            }
        }
        
        public static string Startup_Optimizer_Issues {
            get {
                return ResourceManager.GetString("Startup_Optimizer_Issues", resourceCulture);
            }
        }
        
        public static string Startup_Optimizer_Recommendations {
            get {
                return ResourceManager.GetString("Startup_Optimizer_Recommendations", resourceCulture);
            }
        }
        
        public static string StartupItems {
            get {
                return ResourceManager.GetString("StartupItems", resourceCulture);
            }
        }
        
        public static string StartupManagerDetails {
            get {
                return ResourceManager.GetString("StartupManagerDetails", resourceCulture);
            }
        }
        
        public static string StartupManagerSubtitle {
            get {
                return ResourceManager.GetString("StartupManagerSubtitle", resourceCulture);
            }
        }
        
        public static string StartupManagerTitle {
            get {
                return ResourceManager.GetString("StartupManagerTitle", resourceCulture);
            }
        }
        
        public static string StartupOptimizerSubtitle {
            get {
                return ResourceManager.GetString("StartupOptimizerSubtitle", resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        public static string stop_this_service_now {
            get {
                return ResourceManager.GetString("stop_this_service_now", resourceCulture);
            }
        }
        
        public static string String_Template_0StoredPasswordsDetectedFree {
            get {
                return ResourceManager.GetString("String_Template_0StoredPasswordsDetectedFree", resourceCulture);
            }
        }
        
        public static string String_Template_0StoredPasswordsDetectedPaid {
            get {
                return ResourceManager.GetString("String_Template_0StoredPasswordsDetectedPaid", resourceCulture);
            }
        }
        
        public static string String_Template_ByePass_Recommendation {
            get {
                return ResourceManager.GetString("String_Template_ByePass_Recommendation", resourceCulture);
            }
        }
        
        public static string String_Template_HPT_issues_found {
            get {
                return ResourceManager.GetString("String_Template_HPT_issues_found", resourceCulture);
            }
        }
        
        public static string String_Template_HPT_No_issues_found {
            get {
                return ResourceManager.GetString("String_Template_HPT_No_issues_found", resourceCulture);
            }
        }
        
        public static string String_Template_HPT_potentially_unwanted_startup {
            get {
                return ResourceManager.GetString("String_Template_HPT_potentially_unwanted_startup", resourceCulture);
            }
        }
        
        public static string String_Template_HPT_recommendations {
            get {
                return ResourceManager.GetString("String_Template_HPT_recommendations", resourceCulture);
            }
        }
        
        public static string String_Template_HPT_recommendations_Win_Security {
            get {
                return ResourceManager.GetString("String_Template_HPT_recommendations_Win_Security", resourceCulture);
            }
        }
        
        public static string String_Template_HPT_unnecessary_dangerous_startup {
            get {
                return ResourceManager.GetString("String_Template_HPT_unnecessary_dangerous_startup", resourceCulture);
            }
        }
        
        public static string String_Template_StoredPasswordsDetected {
            get {
                return ResourceManager.GetString("String_Template_StoredPasswordsDetected", resourceCulture);
            }
        }
        
        public static string String_Template_StoredPasswordsDetectedFree {
            get {
                return ResourceManager.GetString("String_Template_StoredPasswordsDetectedFree", resourceCulture);
            }
        }
        
        public static string String_Template_StoredPasswordsDetectedPaid {
            get {
                return ResourceManager.GetString("String_Template_StoredPasswordsDetectedPaid", resourceCulture);
            }
        }
        
        public static string StrongScan_desc {
            get {
                return ResourceManager.GetString("StrongScan_desc", resourceCulture);
            }
        }
        
        public static string Summary_of_actions_performed {
            get {
                return ResourceManager.GetString("Summary_of_actions_performed", resourceCulture);
            }
        }
        
        public static string Super_Control_Panel {
            get {
                return ResourceManager.GetString("Super_Control_Panel", resourceCulture);
            }
        }
        
        public static string Super_Control_Panel_FeatureCompare_desc {
            get {
                return ResourceManager.GetString("Super_Control_Panel_FeatureCompare_desc", resourceCulture);
            }
        }
        
        public static string SuperControlPanelDetails {
            get {
                return ResourceManager.GetString("SuperControlPanelDetails", resourceCulture);
            }
        }
        
        public static string SuperControlPanelSubtitle {
            get {
                return ResourceManager.GetString("SuperControlPanelSubtitle", resourceCulture);
            }
        }
        
        public static string Switch_color_themes {
            get {
                return ResourceManager.GetString("Switch_color_themes", resourceCulture);
            }
        }
        
        public static string SysChangeTrackerSubtitle {
            get {
                return ResourceManager.GetString("SysChangeTrackerSubtitle", resourceCulture);
            }
        }
        
        public static string System_Analysis_FeatureCompare_desc {
            get {
                return ResourceManager.GetString("System_Analysis_FeatureCompare_desc", resourceCulture);
            }
        }
        
        public static string System_Analysis_is_Required {
            get {
                return ResourceManager.GetString("System_Analysis_is_Required", resourceCulture);
            }
        }
        
        public static string System_files {
            get {
                return ResourceManager.GetString("System_files", resourceCulture);
            }
        }
        
        public static string System_Information_Report_desc {
            get {
                return ResourceManager.GetString("System_Information_Report_desc", resourceCulture);
            }
        }
        
        public static string System_Mechanic_Free {
            get {
                return ResourceManager.GetString("System_Mechanic_Free", resourceCulture);
            }
        }
        
        public static string System_Mechanic_Full_Version {
            get {
                return ResourceManager.GetString("System_Mechanic_Full_Version", resourceCulture);
            }
        }
        
        public static string System_Mechanic_Notice {
            get {
                return ResourceManager.GetString("System_Mechanic_Notice", resourceCulture);
            }
        }
        
        public static string System_Mechanic_Serial_Number_Clear_Cashe {
            get {
                return ResourceManager.GetString("System_Mechanic_Serial_Number_Clear_Cashe", resourceCulture);
            }
        }
        
        public static string System_Mechanic_Stats {
            get {
                return ResourceManager.GetString("System_Mechanic_Stats", resourceCulture);
            }
        }
        
        public static string System_Memory_Analysis {
            get {
                return ResourceManager.GetString("System_Memory_Analysis", resourceCulture);
            }
        }
        
        public static string system_network_restarted_for_new_settings {
            get {
                return ResourceManager.GetString("system_network_restarted_for_new_settings", resourceCulture);
            }
        }
        
        public static string System_Restore {
            get {
                return ResourceManager.GetString("System_Restore", resourceCulture);
            }
        }
        
        public static string System_Restore_FeatureCompare_desc {
            get {
                return ResourceManager.GetString("System_Restore_FeatureCompare_desc", resourceCulture);
            }
        }
        
        public static string System_Shield {
            get {
                return ResourceManager.GetString("System_Shield", resourceCulture);
            }
        }
        
        public static string System_Shield_Alert_Behavior {
            get {
                return ResourceManager.GetString("System_Shield_Alert_Behavior", resourceCulture);
            }
        }
        
        public static string System_Shield_Anti_malware {
            get {
                return ResourceManager.GetString("System_Shield_Anti_malware", resourceCulture);
            }
        }
        
        public static string System_Shield_not_performed_actions {
            get {
                return ResourceManager.GetString("System_Shield_not_performed_actions", resourceCulture);
            }
        }
        
        public static string System_Status_Unknown {
            get {
                return ResourceManager.GetString("System_Status_Unknown", resourceCulture);
            }
        }
        
        public static string System_Status_withcolon {
            get {
                return ResourceManager.GetString("System_Status_withcolon", resourceCulture);
            }
        }
        
        public static string System_Troubleshooter_FeatureCompare_desc {
            get {
                return ResourceManager.GetString("System_Troubleshooter_FeatureCompare_desc", resourceCulture);
            }
        }
        
        public static string System_with_colon {
            get {
                return ResourceManager.GetString("System_with_colon", resourceCulture);
            }
        }
        
        public static string SystemDescText {
            get {
                return ResourceManager.GetString("SystemDescText", resourceCulture);
            }
        }
        
        public static string SystemRestoreConfigureDetails {
            get {
                return ResourceManager.GetString("SystemRestoreConfigureDetails", resourceCulture);
            }
        }
        
        public static string SystemRestoreConfigureSubtitle {
            get {
                return ResourceManager.GetString("SystemRestoreConfigureSubtitle", resourceCulture);
            }
        }
        
        public static string SystemRestoreDetails {
            get {
                return ResourceManager.GetString("SystemRestoreDetails", resourceCulture);
            }
        }
        
        public static string SystemRestoreSubtitle {
            get {
                return ResourceManager.GetString("SystemRestoreSubtitle", resourceCulture);
            }
        }
        
        public static string SystemShieldConfigureDetails {
            get {
                return ResourceManager.GetString("SystemShieldConfigureDetails", resourceCulture);
            }
        }
        
        public static string SystemShieldConfigureSubtitle {
            get {
                return ResourceManager.GetString("SystemShieldConfigureSubtitle", resourceCulture);
            }
        }
        
        public static string SystemShieldDetails {
            get {
                return ResourceManager.GetString("SystemShieldDetails", resourceCulture);
            }
        }
        
        public static string SystemShieldFileDetails {
            get {
                return ResourceManager.GetString("SystemShieldFileDetails", resourceCulture);
            }
        }
        
        public static string SystemShieldFileSubtitle {
            get {
                return ResourceManager.GetString("SystemShieldFileSubtitle", resourceCulture);
            }
        }
        
        public static string SystemShieldFolderDetails {
            get {
                return ResourceManager.GetString("SystemShieldFolderDetails", resourceCulture);
            }
        }
        
        public static string SystemShieldFolderSubtitle {
            get {
                return ResourceManager.GetString("SystemShieldFolderSubtitle", resourceCulture);
            }
        }
        
        public static string SystemShieldHistoryDetails {
            get {
                return ResourceManager.GetString("SystemShieldHistoryDetails", resourceCulture);
            }
        }
        
        public static string SystemShieldHistorySubtitle {
            get {
                return ResourceManager.GetString("SystemShieldHistorySubtitle", resourceCulture);
            }
        }
        
        public static string SystemShieldQuarantineDetails {
            get {
                return ResourceManager.GetString("SystemShieldQuarantineDetails", resourceCulture);
            }
        }
        
        public static string SystemShieldQuarantineSubtitle {
            get {
                return ResourceManager.GetString("SystemShieldQuarantineSubtitle", resourceCulture);
            }
        }
        
        public static string SystemShieldSubtitle {
            get {
                return ResourceManager.GetString("SystemShieldSubtitle", resourceCulture);
            }
        }
        
        public static string SystemTroubleshooterSubtitle {
            get {
                return ResourceManager.GetString("SystemTroubleshooterSubtitle", resourceCulture);
            }
        }
        
        public static string TB {
            get {
                return ResourceManager.GetString("TB", resourceCulture);
            }
        }
        
        public static string TCP_Chimney_Offload_desc {
            get {
                return ResourceManager.GetString("TCP_Chimney_Offload_desc", resourceCulture);
            }
        }
        
        public static string TCP_Chimney_Offload_recommendation {
            get {
                return ResourceManager.GetString("TCP_Chimney_Offload_recommendation", resourceCulture);
            }
        }
        
        public static string ten_AM {
            get {
                return ResourceManager.GetString("ten_AM", resourceCulture);
            }
        }
        
        public static string ten_PM {
            get {
                return ResourceManager.GetString("ten_PM", resourceCulture);
            }
        }
        
        public static string Test {
            get {
                return ResourceManager.GetString("Test", resourceCulture);
            }
        }
        
        public static string TextOF {
            get {
                return ResourceManager.GetString("TextOF", resourceCulture);
            }
        }
        
        public static string The_search_for_deleted_files_complete {
            get {
                return ResourceManager.GetString("The_search_for_deleted_files_complete", resourceCulture);
            }
        }
        
        public static string There_are_no_past_actions_to_undo {
            get {
                return ResourceManager.GetString("There_are_no_past_actions_to_undo", resourceCulture);
            }
        }
        
        public static string Third_Party_detected_StringTemplate {
            get {
                return ResourceManager.GetString("Third_Party_detected_StringTemplate", resourceCulture);
            }
        }
        
        public static string Third_Party_Solution {
            get {
                return ResourceManager.GetString("Third_Party_Solution", resourceCulture);
            }
        }
        
        public static string This_Activation_Key_has_expired {
            get {
                return ResourceManager.GetString("This_Activation_Key_has_expired", resourceCulture);
            }
        }
        
        public static string This_message_will_contain_a_download_link {
            get {
                return ResourceManager.GetString("This_message_will_contain_a_download_link", resourceCulture);
            }
        }
        
        public static string This_startup_item_is_a_Windows_Service_desc {
            get {
                return ResourceManager.GetString("This_startup_item_is_a_Windows_Service_desc", resourceCulture);
            }
        }
        
        public static string This_Windows_Service_can_be_stopped_immediately {
            get {
                return ResourceManager.GetString("This_Windows_Service_can_be_stopped_immediately", resourceCulture);
            }
        }
        
        public static string three_AM {
            get {
                return ResourceManager.GetString("three_AM", resourceCulture);
            }
        }
        
        public static string three_days {
            get {
                return ResourceManager.GetString("three_days", resourceCulture);
            }
        }
        
        public static string three_hours {
            get {
                return ResourceManager.GetString("three_hours", resourceCulture);
            }
        }
        
        public static string three_PM {
            get {
                return ResourceManager.GetString("three_PM", resourceCulture);
            }
        }
        
        public static string Time_Remaining {
            get {
                return ResourceManager.GetString("Time_Remaining", resourceCulture);
            }
        }
        
        public static string tips_configured_to_show {
            get {
                return ResourceManager.GetString("tips_configured_to_show", resourceCulture);
            }
        }
        
        public static string To_Activate_SM_please_enter_your {
            get {
                return ResourceManager.GetString("To_Activate_SM_please_enter_your", resourceCulture);
            }
        }
        
        public static string To_Activate_SMFree_please_enter_your {
            get {
                return ResourceManager.GetString("To_Activate_SMFree_please_enter_your", resourceCulture);
            }
        }
        
        public static string to_activate_your_anti_malware_protection {
            get {
                return ResourceManager.GetString("to_activate_your_anti_malware_protection", resourceCulture);
            }
        }
        
        public static string To_avoid_conflict_unable_to_optimize {
            get {
                return ResourceManager.GetString("To_avoid_conflict_unable_to_optimize", resourceCulture);
            }
        }
        
        public static string To_begin_select_search_options_below {
            get {
                return ResourceManager.GetString("To_begin_select_search_options_below", resourceCulture);
            }
        }
        
        public static string To_confirm_select_checkbox {
            get {
                return ResourceManager.GetString("To_confirm_select_checkbox", resourceCulture);
            }
        }
        
        public static string To_ensure_have_other_conflicting_rtp_disabled {
            get {
                return ResourceManager.GetString("To_ensure_have_other_conflicting_rtp_disabled", resourceCulture);
            }
        }
        
        public static string to_install_AV_engine_must_restart {
            get {
                return ResourceManager.GetString("to_install_AV_engine_must_restart", resourceCulture);
            }
        }
        
        public static string To_install_on_another_enter_e_mail_address_below_that_can {
            get {
                return ResourceManager.GetString("To_install_on_another_enter_e_mail_address_below_that_can", resourceCulture);
            }
        }
        
        public static string To_wipe_the_drive_type_PROCEED {
            get {
                return ResourceManager.GetString("To_wipe_the_drive_type_PROCEED", resourceCulture);
            }
        }
        
        public static string Toobox_RecoverTitle {
            get {
                return ResourceManager.GetString("Toobox_RecoverTitle", resourceCulture);
            }
        }
        
        public static string Tool {
            get {
                return ResourceManager.GetString("Tool", resourceCulture);
            }
        }
        
        public static string Tool_Name {
            get {
                return ResourceManager.GetString("Tool_Name", resourceCulture);
            }
        }
        
        public static string Toolbox_AppUninstallDetails {
            get {
                return ResourceManager.GetString("Toolbox_AppUninstallDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_AppUninstallerTitle {
            get {
                return ResourceManager.GetString("Toolbox_AppUninstallerTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_BootTimeOptimizationsDetails {
            get {
                return ResourceManager.GetString("Toolbox_BootTimeOptimizationsDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_BootTimeOptimizationsTitle {
            get {
                return ResourceManager.GetString("Toolbox_BootTimeOptimizationsTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_Clean {
            get {
                return ResourceManager.GetString("Toolbox_Clean", resourceCulture);
            }
        }
        
        public static string Toolbox_Clean_Description {
            get {
                return ResourceManager.GetString("Toolbox_Clean_Description", resourceCulture);
            }
        }
        
        public static string Toolbox_CleanAllToolDetails {
            get {
                return ResourceManager.GetString("Toolbox_CleanAllToolDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_CleanAllToolTitle {
            get {
                return ResourceManager.GetString("Toolbox_CleanAllToolTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_CRUDDRemoverDetails {
            get {
                return ResourceManager.GetString("Toolbox_CRUDDRemoverDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_CRUDDRemoverTitle {
            get {
                return ResourceManager.GetString("Toolbox_CRUDDRemoverTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_DriveAcceleratorDetails {
            get {
                return ResourceManager.GetString("Toolbox_DriveAcceleratorDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_DriveAcceleratorTitle {
            get {
                return ResourceManager.GetString("Toolbox_DriveAcceleratorTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_DriveMedicDetails {
            get {
                return ResourceManager.GetString("Toolbox_DriveMedicDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_DriveMedicTitle {
            get {
                return ResourceManager.GetString("Toolbox_DriveMedicTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_DriveScrubberDetails {
            get {
                return ResourceManager.GetString("Toolbox_DriveScrubberDetails", resourceCulture);
            }
        }

        public static string Toolbox_DriveScrubberDetails2 {
            get {
                return ResourceManager.GetString("Toolbox_DriveScrubberDetails2", resourceCulture);
            }
        }
        
        public static string Toolbox_DriveScrubberTitle {
            get {
                return ResourceManager.GetString("Toolbox_DriveScrubberTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_DriveScrubberTitle2 {
            get {
                return ResourceManager.GetString("Toolbox_DriveScrubberTitle2", resourceCulture);
            }
        }
        
        public static string Toolbox_IncineratorDetails {
            get {
                return ResourceManager.GetString("Toolbox_IncineratorDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_IncineratorDetails2 {
            get {
                return ResourceManager.GetString("Toolbox_IncineratorDetails2", resourceCulture);
            }
        }
        
        public static string Toolbox_IncineratorTitle {
            get {
                return ResourceManager.GetString("Toolbox_IncineratorTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_IncineratorTitle2 {
            get {
                return ResourceManager.GetString("Toolbox_IncineratorTitle2", resourceCulture);
            }
        }
        
        public static string Toolbox_JunkFileFinderDetails {
            get {
                return ResourceManager.GetString("Toolbox_JunkFileFinderDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_JunkFileFinderTitle {
            get {
                return ResourceManager.GetString("Toolbox_JunkFileFinderTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_MalwareDetails {
            get {
                return ResourceManager.GetString("Toolbox_MalwareDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_MalwareRemediationTitle {
            get {
                return ResourceManager.GetString("Toolbox_MalwareRemediationTitle", resourceCulture);
            }
        }
        
        public static string toolbox_Manage_desc {
            get {
                return ResourceManager.GetString("toolbox_Manage_desc", resourceCulture);
            }
        }
        
        public static string Toolbox_MemoryMechanicDetail {
            get {
                return ResourceManager.GetString("Toolbox_MemoryMechanicDetail", resourceCulture);
            }
        }
        
        public static string Toolbox_MemoryMechanicTitle {
            get {
                return ResourceManager.GetString("Toolbox_MemoryMechanicTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_NetBoosterDetails {
            get {
                return ResourceManager.GetString("Toolbox_NetBoosterDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_NetBoosterDetails2 {
            get {
                return ResourceManager.GetString("Toolbox_NetBoosterDetails2", resourceCulture);
            }
        }
        
        public static string Toolbox_NetBoosterTitle {
            get {
                return ResourceManager.GetString("Toolbox_NetBoosterTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_NetBoosterTitle2 {
            get {
                return ResourceManager.GetString("Toolbox_NetBoosterTitle2", resourceCulture);
            }
        }
        
        public static string Toolbox_PCCleanupDetails {
            get {
                return ResourceManager.GetString("Toolbox_PCCleanupDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_PCCleanupTitle {
            get {
                return ResourceManager.GetString("Toolbox_PCCleanupTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_PrivacyCleanerDetails {
            get {
                return ResourceManager.GetString("Toolbox_PrivacyCleanerDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_PrivacyCleanerTitle {
            get {
                return ResourceManager.GetString("Toolbox_PrivacyCleanerTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_PrivacyDetails {
            get {
                return ResourceManager.GetString("Toolbox_PrivacyDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_PrivacyTitle {
            get {
                return ResourceManager.GetString("Toolbox_PrivacyTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_ProgramAcceleratorDetails {
            get {
                return ResourceManager.GetString("Toolbox_ProgramAcceleratorDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_ProgramAcceleratorTitle {
            get {
                return ResourceManager.GetString("Toolbox_ProgramAcceleratorTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_Protect_Description {
            get {
                return ResourceManager.GetString("Toolbox_Protect_Description", resourceCulture);
            }
        }
        
        public static string Toolbox_ProtectTitle {
            get {
                return ResourceManager.GetString("Toolbox_ProtectTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_Recover_Description {
            get {
                return ResourceManager.GetString("Toolbox_Recover_Description", resourceCulture);
            }
        }
        
        public static string Toolbox_RegistryBackupDetails {
            get {
                return ResourceManager.GetString("Toolbox_RegistryBackupDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_RegistryBackupTitle {
            get {
                return ResourceManager.GetString("Toolbox_RegistryBackupTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_RegistryCompactorDetails {
            get {
                return ResourceManager.GetString("Toolbox_RegistryCompactorDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_RegistryCompactorTitle {
            get {
                return ResourceManager.GetString("Toolbox_RegistryCompactorTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_RegistryTunerDetails {
            get {
                return ResourceManager.GetString("Toolbox_RegistryTunerDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_RegistryTunerTitle {
            get {
                return ResourceManager.GetString("Toolbox_RegistryTunerTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_SearchAndRecoverDetails {
            get {
                return ResourceManager.GetString("Toolbox_SearchAndRecoverDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_SearchAndRecoverTitle {
            get {
                return ResourceManager.GetString("Toolbox_SearchAndRecoverTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_Section_Heading_AllInOneCleaningTool {
            get {
                return ResourceManager.GetString("Toolbox_Section_Heading_AllInOneCleaningTool", resourceCulture);
            }
        }
        
        public static string Toolbox_Section_Heading_PCCleaningTools {
            get {
                return ResourceManager.GetString("Toolbox_Section_Heading_PCCleaningTools", resourceCulture);
            }
        }
        
        public static string Toolbox_Section_Heading_PCProtectionTools {
            get {
                return ResourceManager.GetString("Toolbox_Section_Heading_PCProtectionTools", resourceCulture);
            }
        }
        
        public static string Toolbox_Section_Heading_PCSpeedUPTools {
            get {
                return ResourceManager.GetString("Toolbox_Section_Heading_PCSpeedUPTools", resourceCulture);
            }
        }
        
        public static string Toolbox_Section_Heading_RecoverTools {
            get {
                return ResourceManager.GetString("Toolbox_Section_Heading_RecoverTools", resourceCulture);
            }
        }

        public static string Toolbox_SecurityOptimizerDetails {
            get {
                return ResourceManager.GetString("Toolbox_SecurityOptimizerDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_SecurityOptimizerTitle {
            get {
                return ResourceManager.GetString("Toolbox_SecurityOptimizerTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_ShortcutDetails {
            get {
                return ResourceManager.GetString("Toolbox_ShortcutDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_ShortcutRepairTitle {
            get {
                return ResourceManager.GetString("Toolbox_ShortcutRepairTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_SpeedUp {
            get {
                return ResourceManager.GetString("Toolbox_SpeedUp", resourceCulture);
            }
        }
        
        public static string Toolbox_SpeedUp_Description {
            get {
                return ResourceManager.GetString("Toolbox_SpeedUp_Description", resourceCulture);
            }
        }
        
        public static string Toolbox_SSDAcceleratorDetails {
            get {
                return ResourceManager.GetString("Toolbox_SSDAcceleratorDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_SSDAcceleratorTitle {
            get {
                return ResourceManager.GetString("Toolbox_SSDAcceleratorTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_StartupOptimizerDetails {
            get {
                return ResourceManager.GetString("Toolbox_StartupOptimizerDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_StartupOptimizerTitle {
            get {
                return ResourceManager.GetString("Toolbox_StartupOptimizerTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_SystemChangeTrackerDetails {
            get {
                return ResourceManager.GetString("Toolbox_SystemChangeTrackerDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_SystemChangeTrackerTitle {
            get {
                return ResourceManager.GetString("Toolbox_SystemChangeTrackerTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_SystemTroubleshooterDetails {
            get {
                return ResourceManager.GetString("Toolbox_SystemTroubleshooterDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_SystemTroubleshooterTitle {
            get {
                return ResourceManager.GetString("Toolbox_SystemTroubleshooterTitle", resourceCulture);
            }
        }
        
        public static string Toolbox_WindowsRecoveryDetails {
            get {
                return ResourceManager.GetString("Toolbox_WindowsRecoveryDetails", resourceCulture);
            }
        }
        
        public static string Toolbox_WindowsRecoveryTitle {
            get {
                return ResourceManager.GetString("Toolbox_WindowsRecoveryTitle", resourceCulture);
            }
        }
        
        public static string Tools_AllInOneTools {
            get {
                return ResourceManager.GetString("Tools_AllInOneTools", resourceCulture);
            }
        }
        
        public static string Tools_IndividualTools {
            get {
                return ResourceManager.GetString("Tools_IndividualTools", resourceCulture);
            }
        }
        
        public static string Total_files_found {
            get {
                return ResourceManager.GetString("Total_files_found", resourceCulture);
            }
        }
        
        public static string Total_files_recovered {
            get {
                return ResourceManager.GetString("Total_files_recovered", resourceCulture);
            }
        }
        
        public static string Total_free_space {
            get {
                return ResourceManager.GetString("Total_free_space", resourceCulture);
            }
        }
        
        public static string Total_Progress_with_colon {
            get {
                return ResourceManager.GetString("Total_Progress_with_colon", resourceCulture);
            }
        }
        
        public static string Total_running_programs {
            get {
                return ResourceManager.GetString("Total_running_programs", resourceCulture);
            }
        }
        
        public static string Total_Size {
            get {
                return ResourceManager.GetString("Total_Size", resourceCulture);
            }
        }
        
        public static string Total_startup_programs {
            get {
                return ResourceManager.GetString("Total_startup_programs", resourceCulture);
            }
        }
        
        public static string Total_System_Memory {
            get {
                return ResourceManager.GetString("Total_System_Memory", resourceCulture);
            }
        }
        
        public static string Total_with_colon {
            get {
                return ResourceManager.GetString("Total_with_colon", resourceCulture);
            }
        }
        
        public static string Trial_expired {
            get {
                return ResourceManager.GetString("Trial_expired", resourceCulture);
            }
        }
        
        public static string trial_period_expired {
            get {
                return ResourceManager.GetString("trial_period_expired", resourceCulture);
            }
        }
        
        public static string trial_will_expire_in_n_days {
            get {
                return ResourceManager.GetString("trial_will_expire_in_n_days", resourceCulture);
            }
        }
        
        public static string trial_will_expire_in_one_day {
            get {
                return ResourceManager.GetString("trial_will_expire_in_one_day", resourceCulture);
            }
        }
        
        public static string trial_will_expire_tommorow {
            get {
                return ResourceManager.GetString("trial_will_expire_tommorow", resourceCulture);
            }
        }
        
        public static string Try_again {
            get {
                return ResourceManager.GetString("Try_again", resourceCulture);
            }
        }
        
        public static string Tune_Up_Definitions {
            get {
                return ResourceManager.GetString("Tune_Up_Definitions", resourceCulture);
            }
        }
        
        public static string Tune_up_Definitions_are_now_up_to_date {
            get {
                return ResourceManager.GetString("Tune_up_Definitions_are_now_up_to_date", resourceCulture);
            }
        }
        
        public static string Tune_up_Definitions_FeatureCompare_desc {
            get {
                return ResourceManager.GetString("Tune_up_Definitions_FeatureCompare_desc", resourceCulture);
            }
        }

        public static string Tune_up_Definitions_have_been_updated {
            get {
                return ResourceManager.GetString("Tune_up_Definitions_have_been_updated", resourceCulture);
            }
        }
        
        public static string Tune_Up_Definitions_title {
            get {
                return ResourceManager.GetString("Tune_Up_Definitions_title", resourceCulture);
            }
        }
        
        public static string Turn_it_off {
            get {
                return ResourceManager.GetString("Turn_it_off", resourceCulture);
            }
        }
    }
}
