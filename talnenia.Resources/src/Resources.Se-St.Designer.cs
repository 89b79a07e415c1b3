namespace talnenia.Resources.Resources {
    public partial class Resources {
        
        public static string SerialNumberValidation_Activate_with_Activation_Key_instead {
            get {
                return ResourceManager.GetString("SerialNumberValidation_Activate_with_Activation_Key_instead", resourceCulture);
            }
        }
        
        public static string SerialNumberValidation_Attempts {
            get {
                return ResourceManager.GetString("SerialNumberValidation_Attempts", resourceCulture);
            }
        }
        
        public static string SerialNumberValidation_Email_activation_unsuccessful {
            get {
                return ResourceManager.GetString("SerialNumberValidation_Email_activation_unsuccessful", resourceCulture);
            }
        }
        
        public static string SerialNumberValidation_enter_Email_address {
            get {
                return ResourceManager.GetString("SerialNumberValidation_enter_Email_address", resourceCulture);
            }
        }
        
        public static string SerialNumberValidation_for_license_activation {
            get {
                return ResourceManager.GetString("SerialNumberValidation_for_license_activation", resourceCulture);
            }
        }
        
        public static string SerialNumberValidation_Please_enter_your_Activation_Key {
            get {
                return ResourceManager.GetString("SerialNumberValidation_Please_enter_your_Activation_Key", resourceCulture);
            }
        }
        
        public static string SerialNumberValidation_Please_try_again {
            get {
                return ResourceManager.GetString("SerialNumberValidation_Please_try_again", resourceCulture);
            }
        }
        
        public static string SerialNumberValidation_Searching_license_info {
            get {
                return ResourceManager.GetString("SerialNumberValidation_Searching_license_info", resourceCulture);
            }
        }
        
        public static string SerialNumberValidation_SM_has_been_activated {
            get {
                return ResourceManager.GetString("SerialNumberValidation_SM_has_been_activated", resourceCulture);
            }
        }
        
        public static string SerialNumberValidation_Success {
            get {
                return ResourceManager.GetString("SerialNumberValidation_Success", resourceCulture);
            }
        }
        
        public static string SerialNumberValidation_To_enjoy_the_full_benefits {
            get {
                return ResourceManager.GetString("SerialNumberValidation_To_enjoy_the_full_benefits", resourceCulture);
            }
        }
        
        public static string SerialNumberValidation_We_could_not_find_Email {
            get {
                return ResourceManager.GetString("SerialNumberValidation_We_could_not_find_Email", resourceCulture);
            }
        }
        
        public static string SerialNumberValidation_Why_does_not_my_Email_work {
            get {
                return ResourceManager.GetString("SerialNumberValidation_Why_does_not_my_Email_work", resourceCulture);
            }
        }
        
        public static string Service {
            get {
                return ResourceManager.GetString("Service", resourceCulture);
            }
        }
        
        public static string Service_Expired {
            get {
                return ResourceManager.GetString("Service_Expired", resourceCulture);
            }
        }
        
        public static string Service_Information {
            get {
                return ResourceManager.GetString("Service_Information", resourceCulture);
            }
        }
        
        public static string Services_To_Disable_Desc {
            get {
                return ResourceManager.GetString("Services_To_Disable_Desc", resourceCulture);
            }
        }
        
        public static string ServiceStatus {
            get {
                return ResourceManager.GetString("ServiceStatus", resourceCulture);
            }
        }
        
        public static string Set_Windows_default {
            get {
                return ResourceManager.GetString("Set_Windows_default", resourceCulture);
            }
        }
        
        public static string Setting {
            get {
                return ResourceManager.GetString("Setting", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        public static string seven_AM {
            get {
                return ResourceManager.GetString("seven_AM", resourceCulture);
            }
        }
        
        public static string seven_PM {
            get {
                return ResourceManager.GetString("seven_PM", resourceCulture);
            }
        }
        
        public static string Shel_Get_Help_Online {
            get {
                return ResourceManager.GetString("Shel_Get_Help_Online", resourceCulture);
            }
        }
        
        public static string Shell_About_System_Mechanic {
            get {
                return ResourceManager.GetString("Shell_About_System_Mechanic", resourceCulture);
            }
        }
        
        public static string Shell_Check_for_Updates {
            get {
                return ResourceManager.GetString("Shell_Check_for_Updates", resourceCulture);
            }
        }
        
        public static string Shell_Install_on_another_computer {
            get {
                return ResourceManager.GetString("Shell_Install_on_another_computer", resourceCulture);
            }
        }
        
        public static string Show_all {
            get {
                return ResourceManager.GetString("Show_all", resourceCulture);
            }
        }
        
        public static string Show_description {
            get {
                return ResourceManager.GetString("Show_description", resourceCulture);
            }
        }
        
        public static string Show_Details_Button {
            get {
                return ResourceManager.GetString("Show_Details_Button", resourceCulture);
            }
        }
        
        public static string Show_issue_details {
            get {
                return ResourceManager.GetString("Show_issue_details", resourceCulture);
            }
        }
        
        public static string Show_issue_list {
            get {
                return ResourceManager.GetString("Show_issue_list", resourceCulture);
            }
        }
        
        public static string Show_less {
            get {
                return ResourceManager.GetString("Show_less", resourceCulture);
            }
        }
        
        public static string Show_status_icon_in_system_tray {
            get {
                return ResourceManager.GetString("Show_status_icon_in_system_tray", resourceCulture);
            }
        }
        
        public static string Show_this_alert_stop_hiding {
            get {
                return ResourceManager.GetString("Show_this_alert_stop_hiding", resourceCulture);
            }
        }
        
        public static string Show_tips {
            get {
                return ResourceManager.GetString("Show_tips", resourceCulture);
            }
        }
        
        public static string Show_Weekly_Status_Report {
            get {
                return ResourceManager.GetString("Show_Weekly_Status_Report", resourceCulture);
            }
        }
        
        public static string Simple {
            get {
                return ResourceManager.GetString("Simple", resourceCulture);
            }
        }
        
        public static string Since_installation {
            get {
                return ResourceManager.GetString("Since_installation", resourceCulture);
            }
        }
        
        public static string since_installed_on_this_PC {
            get {
                return ResourceManager.GetString("since_installed_on_this_PC", resourceCulture);
            }
        }
        
        public static string six_AM {
            get {
                return ResourceManager.GetString("six_AM", resourceCulture);
            }
        }
        
        public static string six_days {
            get {
                return ResourceManager.GetString("six_days", resourceCulture);
            }
        }
        
        public static string six_hours {
            get {
                return ResourceManager.GetString("six_hours", resourceCulture);
            }
        }
        
        public static string six_PM {
            get {
                return ResourceManager.GetString("six_PM", resourceCulture);
            }
        }
        
        public static string Size {
            get {
                return ResourceManager.GetString("Size", resourceCulture);
            }
        }
        
        public static string Skip {
            get {
                return ResourceManager.GetString("Skip", resourceCulture);
            }
        }
        
        public static string Slow_Start {
            get {
                return ResourceManager.GetString("Slow_Start", resourceCulture);
            }
        }
        
        public static string SM_detected_rtp_enabled_following_in_following_software {
            get {
                return ResourceManager.GetString("SM_detected_rtp_enabled_following_in_following_software", resourceCulture);
            }
        }
        
        public static string SM_Endurance_Desc1 {
            get {
                return ResourceManager.GetString("SM_Endurance_Desc1", resourceCulture);
            }
        }
        
        public static string SM_Endurance_Desc2 {
            get {
                return ResourceManager.GetString("SM_Endurance_Desc2", resourceCulture);
            }
        }
        
        public static string SM_Ultra_Performance_Desc1 {
            get {
                return ResourceManager.GetString("SM_Ultra_Performance_Desc1", resourceCulture);
            }
        }
        
        public static string SM_Ultra_Performance_Desc2 {
            get {
                return ResourceManager.GetString("SM_Ultra_Performance_Desc2", resourceCulture);
            }
        }
        
        public static string Smart_Updater_Downloading_updates {
            get {
                return ResourceManager.GetString("Smart_Updater_Downloading_updates", resourceCulture);
            }
        }
        
        public static string Smart_Updater_Installing_updates {
            get {
                return ResourceManager.GetString("Smart_Updater_Installing_updates", resourceCulture);
            }
        }
        
        public static string Smart_Updater_New_SM_updates_available {
            get {
                return ResourceManager.GetString("Smart_Updater_New_SM_updates_available", resourceCulture);
            }
        }
        
        public static string Smart_Updater_No_new_updates_available {
            get {
                return ResourceManager.GetString("Smart_Updater_No_new_updates_available", resourceCulture);
            }
        }
        
        public static string Smart_Updater_SM_is_up_to_date {
            get {
                return ResourceManager.GetString("Smart_Updater_SM_is_up_to_date", resourceCulture);
            }
        }
        
        public static string Smart_Updater_System_Mechanic_is_now_up_to_date {
            get {
                return ResourceManager.GetString("Smart_Updater_System_Mechanic_is_now_up_to_date", resourceCulture);
            }
        }
        
        public static string Smart_Updater_Updates_could_not_be_installed {
            get {
                return ResourceManager.GetString("Smart_Updater_Updates_could_not_be_installed", resourceCulture);
            }
        }
        
        public static string SmartScan_desc {
            get {
                return ResourceManager.GetString("SmartScan_desc", resourceCulture);
            }
        }
        
        public static string SmartScreen_Service {
            get {
                return ResourceManager.GetString("SmartScreen_Service", resourceCulture);
            }
        }
        
        public static string SmartScreen_Service_bullet_one {
            get {
                return ResourceManager.GetString("SmartScreen_Service_bullet_one", resourceCulture);
            }
        }
        
        public static string SmartScreen_Service_bullet_two {
            get {
                return ResourceManager.GetString("SmartScreen_Service_bullet_two", resourceCulture);
            }
        }
        
        public static string SmartScreen_Service_desc {
            get {
                return ResourceManager.GetString("SmartScreen_Service_desc", resourceCulture);
            }
        }
        
        public static string SMEnduranceTitle {
            get {
                return ResourceManager.GetString("SMEnduranceTitle", resourceCulture);
            }
        }
        
        public static string SMOptionsControl_Enter_file_pattern {
            get {
                return ResourceManager.GetString("SMOptionsControl_Enter_file_pattern", resourceCulture);
            }
        }
        
        public static string SMOptionsControl_New_File_Pattern {
            get {
                return ResourceManager.GetString("SMOptionsControl_New_File_Pattern", resourceCulture);
            }
        }
        
        public static string SMOptionsControl_sure_toremove_permanently_question {
            get {
                return ResourceManager.GetString("SMOptionsControl_sure_toremove_permanently_question", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_AciveCare_Display_changes_in_System_Tray {
            get {
                return ResourceManager.GetString("SMOptionsWindow_AciveCare_Display_changes_in_System_Tray", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_AciveCare_do_not_start_if {
            get {
                return ResourceManager.GetString("SMOptionsWindow_AciveCare_do_not_start_if", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_AciveCare_do_not_start_if_any_prg_in_full_sceen_mode {
            get {
                return ResourceManager.GetString("SMOptionsWindow_AciveCare_do_not_start_if_any_prg_in_full_sceen_mode", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_AciveCare_ShowProgress_analysis {
            get {
                return ResourceManager.GetString("SMOptionsWindow_AciveCare_ShowProgress_analysis", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_AciveCare_ShowProgress_repairs {
            get {
                return ResourceManager.GetString("SMOptionsWindow_AciveCare_ShowProgress_repairs", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_Boot_Time_limits {
            get {
                return ResourceManager.GetString("SMOptionsWindow_Boot_Time_limits", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_Clean_Up_System_Clutter_Tools {
            get {
                return ResourceManager.GetString("SMOptionsWindow_Clean_Up_System_Clutter_Tools", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_Dashboard_All_configured_to_show {
            get {
                return ResourceManager.GetString("SMOptionsWindow_Dashboard_All_configured_to_show", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_Dashboard_Dashboard_Alerts {
            get {
                return ResourceManager.GetString("SMOptionsWindow_Dashboard_Dashboard_Alerts", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_Enhance_Protection_Tools {
            get {
                return ResourceManager.GetString("SMOptionsWindow_Enhance_Protection_Tools", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_Find_and_Remove_Junk_Files_Settings_Desc {
            get {
                return ResourceManager.GetString("SMOptionsWindow_Find_and_Remove_Junk_Files_Settings_Desc", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_Fix_Security_Vuln_Settings_Description {
            get {
                return ResourceManager.GetString("SMOptionsWindow_Fix_Security_Vuln_Settings_Description", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_Frequency_Setting {
            get {
                return ResourceManager.GetString("SMOptionsWindow_Frequency_Setting", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_full_screen_mode_Descr {
            get {
                return ResourceManager.GetString("SMOptionsWindow_full_screen_mode_Descr", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_Genera_lDesktop_Messaging {
            get {
                return ResourceManager.GetString("SMOptionsWindow_Genera_lDesktop_Messaging", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_General_Dispaly_summary_after {
            get {
                return ResourceManager.GetString("SMOptionsWindow_General_Dispaly_summary_after", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_General_Internet_Configuration {
            get {
                return ResourceManager.GetString("SMOptionsWindow_General_Internet_Configuration", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_General_Internet_connection_Broadband_over_PPPoE {
            get {
                return ResourceManager.GetString("SMOptionsWindow_General_Internet_connection_Broadband_over_PPPoE", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_General_Internet_connection_Dial_up {
            get {
                return ResourceManager.GetString("SMOptionsWindow_General_Internet_connection_Dial_up", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_General_Monitor_Internet_connection_ON {
            get {
                return ResourceManager.GetString("SMOptionsWindow_General_Monitor_Internet_connection_ON", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_General_prompt_before {
            get {
                return ResourceManager.GetString("SMOptionsWindow_General_prompt_before", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_General_Repair_Options {
            get {
                return ResourceManager.GetString("SMOptionsWindow_General_Repair_Options", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_General_Show_Info {
            get {
                return ResourceManager.GetString("SMOptionsWindow_General_Show_Info", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_General_SM_Tips {
            get {
                return ResourceManager.GetString("SMOptionsWindow_General_SM_Tips", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_General_SM_Tips_configured_to_show {
            get {
                return ResourceManager.GetString("SMOptionsWindow_General_SM_Tips_configured_to_show", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_Increase_Performance_Tools {
            get {
                return ResourceManager.GetString("SMOptionsWindow_Increase_Performance_Tools", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_LiveBoost_Change_sound_sel_PowerSenceMode {
            get {
                return ResourceManager.GetString("SMOptionsWindow_LiveBoost_Change_sound_sel_PowerSenceMode", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_LiveBoost_Endurance {
            get {
                return ResourceManager.GetString("SMOptionsWindow_LiveBoost_Endurance", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_LiveBoost_Endurance_Maximize_Battery {
            get {
                return ResourceManager.GetString("SMOptionsWindow_LiveBoost_Endurance_Maximize_Battery", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_LiveBoost_Play_sound_ON {
            get {
                return ResourceManager.GetString("SMOptionsWindow_LiveBoost_Play_sound_ON", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_LiveBoost_reflect_current_PowerSence_mode {
            get {
                return ResourceManager.GetString("SMOptionsWindow_LiveBoost_reflect_current_PowerSence_mode", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_LiveBoost_shortcuts_set_manually_PowerSenceMode {
            get {
                return ResourceManager.GetString("SMOptionsWindow_LiveBoost_shortcuts_set_manually_PowerSenceMode", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_LiveBoost_Standard_Office_Productivity {
            get {
                return ResourceManager.GetString("SMOptionsWindow_LiveBoost_Standard_Office_Productivity", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_LiveBoost_Standard_Web_Browsing {
            get {
                return ResourceManager.GetString("SMOptionsWindow_LiveBoost_Standard_Web_Browsing", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_LiveBoost_Ultra_Performance {
            get {
                return ResourceManager.GetString("SMOptionsWindow_LiveBoost_Ultra_Performance", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_LiveBoost_Ultra_Performance_Gaming {
            get {
                return ResourceManager.GetString("SMOptionsWindow_LiveBoost_Ultra_Performance_Gaming", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_LiveBoost_Ultra_Performance_Graphics_3D_CAD_Design {
            get {
                return ResourceManager.GetString("SMOptionsWindow_LiveBoost_Ultra_Performance_Graphics_3D_CAD_Design", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_LiveBoost_Ultra_Performance_Music_Video_Production {
            get {
                return ResourceManager.GetString("SMOptionsWindow_LiveBoost_Ultra_Performance_Music_Video_Production", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_LiveBoost_Ultra_Performance_Programming {
            get {
                return ResourceManager.GetString("SMOptionsWindow_LiveBoost_Ultra_Performance_Programming", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_LiveBoost_Windows_Default {
            get {
                return ResourceManager.GetString("SMOptionsWindow_LiveBoost_Windows_Default", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_Optimize_Internet_Settings_Descr {
            get {
                return ResourceManager.GetString("SMOptionsWindow_Optimize_Internet_Settings_Descr", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_Optimize_Internet_Settings_Description {
            get {
                return ResourceManager.GetString("SMOptionsWindow_Optimize_Internet_Settings_Description", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_PowerSense_Mode_Change_Feedback {
            get {
                return ResourceManager.GetString("SMOptionsWindow_PowerSense_Mode_Change_Feedback", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_Repair_Problems_and_Repair_Broken_Shortcuts_Settings_Descr {
            get {
                return ResourceManager.GetString("SMOptionsWindow_Repair_Problems_and_Repair_Broken_Shortcuts_Settings_Descr", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_Repair_Problems_Tools {
            get {
                return ResourceManager.GetString("SMOptionsWindow_Repair_Problems_Tools", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_Visibility {
            get {
                return ResourceManager.GetString("SMOptionsWindow_Visibility", resourceCulture);
            }
        }
        
        public static string SMOptionsWindow_While_away {
            get {
                return ResourceManager.GetString("SMOptionsWindow_While_away", resourceCulture);
            }
        }
        
        public static string SMUltraPerformanceTitle {
            get {
                return ResourceManager.GetString("SMUltraPerformanceTitle", resourceCulture);
            }
        }
        
        public static string Some_junk_files_cannot_be_removed {
            get {
                return ResourceManager.GetString("Some_junk_files_cannot_be_removed", resourceCulture);
            }
        }
        
        public static string Sounds_with_colon {
            get {
                return ResourceManager.GetString("Sounds_with_colon", resourceCulture);
            }
        }
        
        public static string Source {
            get {
                return ResourceManager.GetString("Source", resourceCulture);
            }
        }
        
        public static string space_GB {
            get {
                return ResourceManager.GetString("space_GB", resourceCulture);
            }
        }
        
        public static string space_GB_available {
            get {
                return ResourceManager.GetString("space_GB_available", resourceCulture);
            }
        }
        
        public static string Space_required_StringTemplate {
            get {
                return ResourceManager.GetString("Space_required_StringTemplate", resourceCulture);
            }
        }
        
        public static string SpaceFreed {
            get {
                return ResourceManager.GetString("SpaceFreed", resourceCulture);
            }
        }
        
        public static string Specific_files_to_exclude {
            get {
                return ResourceManager.GetString("Specific_files_to_exclude", resourceCulture);
            }
        }
        
        public static string Specific_folders_to_exclude {
            get {
                return ResourceManager.GetString("Specific_folders_to_exclude", resourceCulture);
            }
        }
        
        public static string SS_Action_Blocked {
            get {
                return ResourceManager.GetString("SS_Action_Blocked", resourceCulture);
            }
        }
        
        public static string SS_Action_Deleted {
            get {
                return ResourceManager.GetString("SS_Action_Deleted", resourceCulture);
            }
        }
        
        public static string SS_Action_Disinfect_Quarantine {
            get {
                return ResourceManager.GetString("SS_Action_Disinfect_Quarantine", resourceCulture);
            }
        }
        
        public static string SS_Action_Disinfected {
            get {
                return ResourceManager.GetString("SS_Action_Disinfected", resourceCulture);
            }
        }
        
        public static string SS_Action_Failed {
            get {
                return ResourceManager.GetString("SS_Action_Failed", resourceCulture);
            }
        }
        
        public static string SS_Action_ProcessQuarantine {
            get {
                return ResourceManager.GetString("SS_Action_ProcessQuarantine", resourceCulture);
            }
        }
        
        public static string SS_Action_Quarantined {
            get {
                return ResourceManager.GetString("SS_Action_Quarantined", resourceCulture);
            }
        }
        
        public static string SS_Action_Restored {
            get {
                return ResourceManager.GetString("SS_Action_Restored", resourceCulture);
            }
        }
        
        public static string SS_Action_ScanCancelled {
            get {
                return ResourceManager.GetString("SS_Action_ScanCancelled", resourceCulture);
            }
        }
        
        public static string SS_Action_ScanFinished {
            get {
                return ResourceManager.GetString("SS_Action_ScanFinished", resourceCulture);
            }
        }
        
        public static string SS_AVDefs_Last_Updated {
            get {
                return ResourceManager.GetString("SS_AVDefs_Last_Updated", resourceCulture);
            }
        }
        
        public static string SS_AVDefs_UpdateFailed {
            get {
                return ResourceManager.GetString("SS_AVDefs_UpdateFailed", resourceCulture);
            }
        }
        
        public static string SS_ConfigureSystemShield {
            get {
                return ResourceManager.GetString("SS_ConfigureSystemShield", resourceCulture);
            }
        }
        
        public static string SS_dialog_more_than_one_rtp_can_cause {
            get {
                return ResourceManager.GetString("SS_dialog_more_than_one_rtp_can_cause", resourceCulture);
            }
        }
        
        public static string SS_DisableRealTimeProtection {
            get {
                return ResourceManager.GetString("SS_DisableRealTimeProtection", resourceCulture);
            }
        }
        
        public static string SS_EnableRealTimeProtection {
            get {
                return ResourceManager.GetString("SS_EnableRealTimeProtection", resourceCulture);
            }
        }
        
        public static string SS_HideConfirm {
            get {
                return ResourceManager.GetString("SS_HideConfirm", resourceCulture);
            }
        }
        
        public static string SS_HideTrayIcon {
            get {
                return ResourceManager.GetString("SS_HideTrayIcon", resourceCulture);
            }
        }
        
        public static string SS_OnDemandScan {
            get {
                return ResourceManager.GetString("SS_OnDemandScan", resourceCulture);
            }
        }
        
        public static string SS_OpenSystemShield {
            get {
                return ResourceManager.GetString("SS_OpenSystemShield", resourceCulture);
            }
        }
        
        public static string SS_prevented_harm {
            get {
                return ResourceManager.GetString("SS_prevented_harm", resourceCulture);
            }
        }
        
        public static string SS_RealTimeProtection {
            get {
                return ResourceManager.GetString("SS_RealTimeProtection", resourceCulture);
            }
        }
        
        public static string SS_ScanSystemShield {
            get {
                return ResourceManager.GetString("SS_ScanSystemShield", resourceCulture);
            }
        }
        
        public static string SS_SystemShieldAlerter {
            get {
                return ResourceManager.GetString("SS_SystemShieldAlerter", resourceCulture);
            }
        }
        
        public static string SS_Virus_Detected {
            get {
                return ResourceManager.GetString("SS_Virus_Detected", resourceCulture);
            }
        }
        
        public static string SSD_optimization_is_not_supported {
            get {
                return ResourceManager.GetString("SSD_optimization_is_not_supported", resourceCulture);
            }
        }
        
        public static string Standard {
            get {
                return ResourceManager.GetString("Standard", resourceCulture);
            }
        }
        
        public static string Start_Back_Up_Registry_wizard {
            get {
                return ResourceManager.GetString("Start_Back_Up_Registry_wizard", resourceCulture);
            }
        }
        
        public static string Start_Back_Up_Registry_wizard_so_I_can_perform_tune_up {
            get {
                return ResourceManager.GetString("Start_Back_Up_Registry_wizard_so_I_can_perform_tune_up", resourceCulture);
            }
        }
        
        public static string Start_Button {
            get {
                return ResourceManager.GetString("Start_Button", resourceCulture);
            }
        }
        
        public static string Start_Defragment_and_Compact_Registry_wizard {
            get {
                return ResourceManager.GetString("Start_Defragment_and_Compact_Registry_wizard", resourceCulture);
            }
        }
        
        public static string Start_Defragment_and_Compact_Registry_wizard_myself {
            get {
                return ResourceManager.GetString("Start_Defragment_and_Compact_Registry_wizard_myself", resourceCulture);
            }
        }
        
        public static string Start_Disk_Defragmenter_wizard {
            get {
                return ResourceManager.GetString("Start_Disk_Defragmenter_wizard", resourceCulture);
            }
        }
        
        public static string Start_Junk_Internet_Files_wizard {
            get {
                return ResourceManager.GetString("Start_Junk_Internet_Files_wizard", resourceCulture);
            }
        }
        
        public static string Start_junk_Internet_files_wizard_so_i_can_myself {
            get {
                return ResourceManager.GetString("Start_junk_Internet_files_wizard_so_i_can_myself", resourceCulture);
            }
        }
        
        public static string Start_Junk_Windows_Files_wizard {
            get {
                return ResourceManager.GetString("Start_Junk_Windows_Files_wizard", resourceCulture);
            }
        }
        
        public static string Start_Junk_Windows_Files_wizard_so_i_can_myself {
            get {
                return ResourceManager.GetString("Start_Junk_Windows_Files_wizard_so_i_can_myself", resourceCulture);
            }
        }
        
        public static string Start_Optimize_Internet_configuration_wizard {
            get {
                return ResourceManager.GetString("Start_Optimize_Internet_configuration_wizard", resourceCulture);
            }
        }
        
        public static string Start_Optimize_Internet_configuration_wizard_so_i_can_myself {
            get {
                return ResourceManager.GetString("Start_Optimize_Internet_configuration_wizard_so_i_can_myself", resourceCulture);
            }
        }
        
        public static string Start_Optimize_system_memory_wizard {
            get {
                return ResourceManager.GetString("Start_Optimize_system_memory_wizard", resourceCulture);
            }
        }
        
        public static string Start_Optimize_system_memory_wizard_so_i_can_myself {
            get {
                return ResourceManager.GetString("Start_Optimize_system_memory_wizard_so_i_can_myself", resourceCulture);
            }
        }
        
        public static string Start_Optimize_Windows_Startup_wizard {
            get {
                return ResourceManager.GetString("Start_Optimize_Windows_Startup_wizard", resourceCulture);
            }
        }
        
        public static string Start_Optimize_Windows_Startup_wizard_so_I_can_safely_turn_off_programs {
            get {
                return ResourceManager.GetString("Start_Optimize_Windows_Startup_wizard_so_I_can_safely_turn_off_programs", resourceCulture);
            }
        }
        
        public static string Start_over {
            get {
                return ResourceManager.GetString("Start_over", resourceCulture);
            }
        }
        
        public static string Start_PC_Cleanup_wizard {
            get {
                return ResourceManager.GetString("Start_PC_Cleanup_wizard", resourceCulture);
            }
        }
        
        public static string Start_PC_Cleanup_wizard_so_I_can_remove_myself {
            get {
                return ResourceManager.GetString("Start_PC_Cleanup_wizard_so_I_can_remove_myself", resourceCulture);
            }
        }
        
        public static string Start_Program_Accelerator_wizard {
            get {
                return ResourceManager.GetString("Start_Program_Accelerator_wizard", resourceCulture);
            }
        }
        
        public static string Start_Program_Accelerator_wizard_so_i_can_myself {
            get {
                return ResourceManager.GetString("Start_Program_Accelerator_wizard_so_i_can_myself", resourceCulture);
            }
        }
        
        public static string Start_Repair_Registry_Issues_wizard {
            get {
                return ResourceManager.GetString("Start_Repair_Registry_Issues_wizard", resourceCulture);
            }
        }
        
        public static string Start_Repair_Registry_Problems_wizard_so_I_can_inspect_myself {
            get {
                return ResourceManager.GetString("Start_Repair_Registry_Problems_wizard_so_I_can_inspect_myself", resourceCulture);
            }
        }
        
        public static string Start_Security_Optimizer_Wizard {
            get {
                return ResourceManager.GetString("Start_Security_Optimizer_Wizard", resourceCulture);
            }
        }
        
        public static string Start_Security_Optimizer_wizard_so_I_can_myself {
            get {
                return ResourceManager.GetString("Start_Security_Optimizer_wizard_so_I_can_myself", resourceCulture);
            }
        }
        
        public static string Start_Startup_Optimizer_wizard {
            get {
                return ResourceManager.GetString("Start_Startup_Optimizer_wizard", resourceCulture);
            }
        }
        
        public static string start_this_service_now {
            get {
                return ResourceManager.GetString("start_this_service_now", resourceCulture);
            }
        }
        
        public static string Start_Total_Registry_Revitalizer_wizard {
            get {
                return ResourceManager.GetString("Start_Total_Registry_Revitalizer_wizard", resourceCulture);
            }
        }
        
        public static string Start_Total_Registry_Revitalizer_wizard_so_I_can_perform_tune_up {
            get {
                return ResourceManager.GetString("Start_Total_Registry_Revitalizer_wizard_so_I_can_perform_tune_up", resourceCulture);
            }
        }
        
        public static string Start_Trial {
            get {
                return ResourceManager.GetString("Start_Trial", resourceCulture);
            }
        }
        
        public static string Starting_ByePass {
            get {
                return ResourceManager.GetString("Starting_ByePass", resourceCulture);
            }
        }
        
        public static string Starting_Malware_Killer {
            get {
                return ResourceManager.GetString("Starting_Malware_Killer", resourceCulture);
            }
        }
        
        public static string Starting_Privacy_Guardian {
            get {
                return ResourceManager.GetString("Starting_Privacy_Guardian", resourceCulture);
            }
        }
    }
}
