namespace talnenia.Resources.Resources {
    public partial class Resources {
        
        public static string Path {
            get {
                return ResourceManager.GetString("Path", resourceCulture);
            }
        }
        
        public static string ProgramAcceleratorTM {
            get {
                return ResourceManager.GetString("ProgramAcceleratorTM", resourceCulture);
            }
        }
        
        public static string programs {
            get {
                return ResourceManager.GetString("programs", resourceCulture);
            }
        }
        
        public static string progress_during_virus_spyware_def_updates {
            get {
                return ResourceManager.GetString("progress_during_virus_spyware_def_updates", resourceCulture);
            }
        }

        public static string Prompt_before_repairs_optimizations {
            get {
                return ResourceManager.GetString("Prompt_before_repairs_optimizations", resourceCulture);
            }
        }
        
        public static string Prompt_before_restoring_quarantined {
            get {
                return ResourceManager.GetString("Prompt_before_restoring_quarantined", resourceCulture);
            }
        }
        
        public static string Prompt_me {
            get {
                return ResourceManager.GetString("Prompt_me", resourceCulture);
            }
        }
        
        public static string Prompt_permanently_deleting_quarantined_items {
            get {
                return ResourceManager.GetString("Prompt_permanently_deleting_quarantined_items", resourceCulture);
            }
        }
        
        public static string Proxy_requires_authentication {
            get {
                return ResourceManager.GetString("Proxy_requires_authentication", resourceCulture);
            }
        }
        
        public static string Proxy_server {
            get {
                return ResourceManager.GetString("Proxy_server", resourceCulture);
            }
        }
        
        public static string Publisher {
            get {
                return ResourceManager.GetString("Publisher", resourceCulture);
            }
        }
        
        public static string Publisher_with_colon {
            get {
                return ResourceManager.GetString("Publisher_with_colon", resourceCulture);
            }
        }

        public static string PurchaseProduct {
            get {
                return ResourceManager.GetString("PurchaseProduct", resourceCulture);
            }
        }
        
        public static string Quantity {
            get {
                return ResourceManager.GetString("Quantity", resourceCulture);
            }
        }
        
        public static string Quarantine {
            get {
                return ResourceManager.GetString("Quarantine", resourceCulture);
            }
        }
        
        public static string Quarantined {
            get {
                return ResourceManager.GetString("Quarantined", resourceCulture);
            }
        }
        
        public static string Quarantined_items {
            get {
                return ResourceManager.GetString("Quarantined_items", resourceCulture);
            }
        }
        
        public static string Quick_Scan {
            get {
                return ResourceManager.GetString("Quick_Scan", resourceCulture);
            }
        }
        
        public static string RAM_Usage {
            get {
                return ResourceManager.GetString("RAM_Usage", resourceCulture);
            }
        }
        
        public static string RAM_Usage_Available_Template {
            get {
                return ResourceManager.GetString("RAM_Usage_Available_Template", resourceCulture);
            }
        }
        
        public static string RAM_Usage_Cached_Template {
            get {
                return ResourceManager.GetString("RAM_Usage_Cached_Template", resourceCulture);
            }
        }
        
        public static string RAMJet_Description {
            get {
                return ResourceManager.GetString("RAMJet_Description", resourceCulture);
            }
        }
        
        public static string RAMjet_FeatureComplare_desc {
            get {
                return ResourceManager.GetString("RAMjet_FeatureComplare_desc", resourceCulture);
            }
        }
        
        public static string RAMJet_is_disabled {
            get {
                return ResourceManager.GetString("RAMJet_is_disabled", resourceCulture);
            }
        }
        
        public static string RAMJet_Recommendation {
            get {
                return ResourceManager.GetString("RAMJet_Recommendation", resourceCulture);
            }
        }
        
        public static string RAMJetDesc {
            get {
                return ResourceManager.GetString("RAMJetDesc", resourceCulture);
            }
        }
        
        public static string Re_activate {
            get {
                return ResourceManager.GetString("Re_activate", resourceCulture);
            }
        }
        
        public static string Re_activate_now {
            get {
                return ResourceManager.GetString("Re_activate_now", resourceCulture);
            }
        }
        
        public static string Re_Activate_Now_ForExpired {
            get {
                return ResourceManager.GetString("Re_Activate_Now_ForExpired", resourceCulture);
            }
        }
        
        public static string re_activate_your_service_msg {
            get {
                return ResourceManager.GetString("re_activate_your_service_msg", resourceCulture);
            }
        }
        
        public static string Re_align_files_on {
            get {
                return ResourceManager.GetString("Re_align_files_on", resourceCulture);
            }
        }
        
        public static string Re_aligned_and_defragmented_files {
            get {
                return ResourceManager.GetString("Re_aligned_and_defragmented_files", resourceCulture);
            }
        }
        
        public static string Re_aligned_files {
            get {
                return ResourceManager.GetString("Re_aligned_files", resourceCulture);
            }
        }
        
        public static string Re_aligning_with_elipsis {
            get {
                return ResourceManager.GetString("Re_aligning_with_elipsis", resourceCulture);
            }
        }

        public static string Re_analyze {
            get {
                return ResourceManager.GetString("Re_analyze", resourceCulture);
            }
        }
        
        public static string Re_enter_e_mail_address {
            get {
                return ResourceManager.GetString("Re_enter_e_mail_address", resourceCulture);
            }
        }
        
        public static string Reactivate_now_to_repair {
            get {
                return ResourceManager.GetString("Reactivate_now_to_repair", resourceCulture);
            }
        }
        
        public static string Reading_from_disk {
            get {
                return ResourceManager.GetString("Reading_from_disk", resourceCulture);
            }
        }
        
        public static string Real_time {
            get {
                return ResourceManager.GetString("Real_time", resourceCulture);
            }
        }
        
        public static string Real_time_protection_disabled {
            get {
                return ResourceManager.GetString("Real_time_protection_disabled", resourceCulture);
            }
        }
        
        public static string Real_time_protection_enabled {
            get {
                return ResourceManager.GetString("Real_time_protection_enabled", resourceCulture);
            }
        }
        
        public static string RealTimeStatus_Template_Prevented_since_last {
            get {
                return ResourceManager.GetString("RealTimeStatus_Template_Prevented_since_last", resourceCulture);
            }
        }
        
        public static string RealTimeStatus_Template_total_prevented {
            get {
                return ResourceManager.GetString("RealTimeStatus_Template_total_prevented", resourceCulture);
            }
        }

        public static string Reanalyze {
            get {
                return ResourceManager.GetString("Reanalyze", resourceCulture);
            }
        }
        
        public static string Reboot_required_header {
            get {
                return ResourceManager.GetString("Reboot_required_header", resourceCulture);
            }
        }
        
        public static string Reboot_required_message {
            get {
                return ResourceManager.GetString("Reboot_required_message", resourceCulture);
            }
        }
        
        public static string Receive_Side_Scaling_desc {
            get {
                return ResourceManager.GetString("Receive_Side_Scaling_desc", resourceCulture);
            }
        }
        
        public static string Receive_Side_Scaling_recommendation {
            get {
                return ResourceManager.GetString("Receive_Side_Scaling_recommendation", resourceCulture);
            }
        }
        
        public static string Receive_Side_Scaling_State {
            get {
                return ResourceManager.GetString("Receive_Side_Scaling_State", resourceCulture);
            }
        }
        
        public static string Receive_Window_Auto_Tuning_desc {
            get {
                return ResourceManager.GetString("Receive_Window_Auto_Tuning_desc", resourceCulture);
            }
        }
        
        public static string Receive_Window_Auto_Tuning_Level {
            get {
                return ResourceManager.GetString("Receive_Window_Auto_Tuning_Level", resourceCulture);
            }
        }
        
        public static string Receive_Window_Auto_Tuning_recommendation {
            get {
                return ResourceManager.GetString("Receive_Window_Auto_Tuning_recommendation", resourceCulture);
            }
        }
        
        public static string Recommendation {
            get {
                return ResourceManager.GetString("Recommendation", resourceCulture);
            }
        }
        
        public static string Recommendations {
            get {
                return ResourceManager.GetString("Recommendations", resourceCulture);
            }
        }
        
        public static string recommendations_available_for_review {
            get {
                return ResourceManager.GetString("recommendations_available_for_review", resourceCulture);
            }
        }
        
        public static string recommended_copy_files_before {
            get {
                return ResourceManager.GetString("recommended_copy_files_before", resourceCulture);
            }
        }
        
        public static string recommended_uninstall_other_programs {
            get {
                return ResourceManager.GetString("recommended_uninstall_other_programs", resourceCulture);
            }
        }
        
        public static string Recommended_wiping_technique {
            get {
                return ResourceManager.GetString("Recommended_wiping_technique", resourceCulture);
            }
        }
        
        public static string Recover_deleted_files {
            get {
                return ResourceManager.GetString("Recover_deleted_files", resourceCulture);
            }
        }
        
        public static string Recover_deleted_files_desc {
            get {
                return ResourceManager.GetString("Recover_deleted_files_desc", resourceCulture);
            }
        }

        public static string Recover_selected_files {
            get {
                return ResourceManager.GetString("Recover_selected_files", resourceCulture);
            }
        }

        public static string RecoverDeletedEmailDetails {
            get {
                return ResourceManager.GetString("RecoverDeletedEmailDetails", resourceCulture);
            }
        }
        
        public static string RecoverDeletedEmailSubtitle {
            get {
                return ResourceManager.GetString("RecoverDeletedEmailSubtitle", resourceCulture);
            }
        }
        
        public static string RecoverDeletedFilesDetails {
            get {
                return ResourceManager.GetString("RecoverDeletedFilesDetails", resourceCulture);
            }
        }
        
        public static string RecoverDeletedFilesSubtitle {
            get {
                return ResourceManager.GetString("RecoverDeletedFilesSubtitle", resourceCulture);
            }
        }
        
        public static string RecoverDeletedPicturesAndMoviesDetails {
            get {
                return ResourceManager.GetString("RecoverDeletedPicturesAndMoviesDetails", resourceCulture);
            }
        }
        
        public static string RecoverDeletedPicturesAndMoviesSubtitle {
            get {
                return ResourceManager.GetString("RecoverDeletedPicturesAndMoviesSubtitle", resourceCulture);
            }
        }
        
        public static string Recovered_with_colon {
            get {
                return ResourceManager.GetString("Recovered_with_colon", resourceCulture);
            }
        }
        
        public static string Recovering_deleted_files {
            get {
                return ResourceManager.GetString("Recovering_deleted_files", resourceCulture);
            }
        }
        
        public static string RecoverSongsAndSoundsDetails {
            get {
                return ResourceManager.GetString("RecoverSongsAndSoundsDetails", resourceCulture);
            }
        }
        
        public static string RecoverSongsAndSoundsSubtitle {
            get {
                return ResourceManager.GetString("RecoverSongsAndSoundsSubtitle", resourceCulture);
            }
        }
        
        public static string Recovery_details {
            get {
                return ResourceManager.GetString("Recovery_details", resourceCulture);
            }
        }
        
        public static string Recovery_location {
            get {
                return ResourceManager.GetString("Recovery_location", resourceCulture);
            }
        }
        
        public static string Refresh_anti_malware_status {
            get {
                return ResourceManager.GetString("Refresh_anti_malware_status", resourceCulture);
            }
        }
        
        public static string Refresh_firewall_status {
            get {
                return ResourceManager.GetString("Refresh_firewall_status", resourceCulture);
            }
        }
        
        public static string Refresh_list {
            get {
                return ResourceManager.GetString("Refresh_list", resourceCulture);
            }
        }
        
        public static string Refresh_stats {
            get {
                return ResourceManager.GetString("Refresh_stats", resourceCulture);
            }
        }
        
        public static string Registry {
            get {
                return ResourceManager.GetString("Registry", resourceCulture);
            }
        }
        
        public static string Registry_Clean_FeatureComplare_desc {
            get {
                return ResourceManager.GetString("Registry_Clean_FeatureComplare_desc", resourceCulture);
            }
        }
        
        public static string Registry_errors {
            get {
                return ResourceManager.GetString("Registry_errors", resourceCulture);
            }
        }
        
        public static string Registry_Startup_with_colon {
            get {
                return ResourceManager.GetString("Registry_Startup_with_colon", resourceCulture);
            }
        }
        
        public static string RegistryTuner {
            get {
                return ResourceManager.GetString("RegistryTuner", resourceCulture);
            }
        }
        
        public static string Remind_me_later {
            get {
                return ResourceManager.GetString("Remind_me_later", resourceCulture);
            }
        }
        
        public static string Remove_from_list {
            get {
                return ResourceManager.GetString("Remove_from_list", resourceCulture);
            }
        }
        
        public static string Remove_Installed_Programs {
            get {
                return ResourceManager.GetString("Remove_Installed_Programs", resourceCulture);
            }
        }
        
        public static string Remove_Internet_junk_files_now {
            get {
                return ResourceManager.GetString("Remove_Internet_junk_files_now", resourceCulture);
            }
        }
        
        public static string Remove_Software_Redundancies {
            get {
                return ResourceManager.GetString("Remove_Software_Redundancies", resourceCulture);
            }
        }
        
        public static string Remove_system_clutter_now {
            get {
                return ResourceManager.GetString("Remove_system_clutter_now", resourceCulture);
            }
        }
        
        public static string Remove_Windows_junk_files_now {
            get {
                return ResourceManager.GetString("Remove_Windows_junk_files_now", resourceCulture);
            }
        }
        
        public static string Repair {
            get {
                return ResourceManager.GetString("Repair", resourceCulture);
            }
        }
        
        public static string Repair_all {
            get {
                return ResourceManager.GetString("Repair_all", resourceCulture);
            }
        }
        
        public static string Repair_Automatically_Section_Title {
            get {
                return ResourceManager.GetString("Repair_Automatically_Section_Title", resourceCulture);
            }
        }
        
        public static string Repair_broken_Internet_connection {
            get {
                return ResourceManager.GetString("Repair_broken_Internet_connection", resourceCulture);
            }
        }

        public static string Repair_broken_Internet_connection_Details {
            get {
                return ResourceManager.GetString("Repair_broken_Internet_connection_Details", resourceCulture);
            }
        }
        
        public static string Repair_broken_internet_connection_now {
            get {
                return ResourceManager.GetString("Repair_broken_internet_connection_now", resourceCulture);
            }
        }
        
        public static string Repair_broken_shortcuts {
            get {
                return ResourceManager.GetString("Repair_broken_shortcuts", resourceCulture);
            }
        }
        
        public static string Repair_broken_shortcuts_Details {
            get {
                return ResourceManager.GetString("Repair_broken_shortcuts_Details", resourceCulture);
            }
        }
        
        public static string Repair_now {
            get {
                return ResourceManager.GetString("Repair_now", resourceCulture);
            }
        }
        
        public static string Repair_Options {
            get {
                return ResourceManager.GetString("Repair_Options", resourceCulture);
            }
        }
        
        public static string Repair_Problems_Tools {
            get {
                return ResourceManager.GetString("Repair_Problems_Tools", resourceCulture);
            }
        }
        
        public static string Repair_registry_issues_now {
            get {
                return ResourceManager.GetString("Repair_registry_issues_now", resourceCulture);
            }
        }
        
        public static string Repair_registry_problems {
            get {
                return ResourceManager.GetString("Repair_registry_problems", resourceCulture);
            }
        }
        
        public static string Repair_registry_problems_ActiveCare {
            get {
                return ResourceManager.GetString("Repair_registry_problems_ActiveCare", resourceCulture);
            }
        }
        
        public static string Repair_registry_problems_Details {
            get {
                return ResourceManager.GetString("Repair_registry_problems_Details", resourceCulture);
            }
        }
        
        public static string Repair_security_vulnerabilities {
            get {
                return ResourceManager.GetString("Repair_security_vulnerabilities", resourceCulture);
            }
        }
        
        public static string Repair_security_vulnerabilities_Details {
            get {
                return ResourceManager.GetString("Repair_security_vulnerabilities_Details", resourceCulture);
            }
        }
        
        public static string Repair_selected {
            get {
                return ResourceManager.GetString("Repair_selected", resourceCulture);
            }
        }
        
        public static string Repair_selected_problems_now {
            get {
                return ResourceManager.GetString("Repair_selected_problems_now", resourceCulture);
            }
        }
        
        public static string Repair_WMI_conflicts {
            get {
                return ResourceManager.GetString("Repair_WMI_conflicts", resourceCulture);
            }
        }
        
        public static string Repair_WMI_conflicts_Details {
            get {
                return ResourceManager.GetString("Repair_WMI_conflicts_Details", resourceCulture);
            }
        }
        
        public static string RepairingNow {
            get {
                return ResourceManager.GetString("RepairingNow", resourceCulture);
            }
        }
        
        public static string Reports {
            get {
                return ResourceManager.GetString("Reports", resourceCulture);
            }
        }
        
        public static string Reports_EnergyEfficiency {
            get {
                return ResourceManager.GetString("Reports_EnergyEfficiency", resourceCulture);
            }
        }
        
        public static string Reports_History {
            get {
                return ResourceManager.GetString("Reports_History", resourceCulture);
            }
        }
        
        public static string Reports_IntelliStatus {
            get {
                return ResourceManager.GetString("Reports_IntelliStatus", resourceCulture);
            }
        }
        
        public static string Reports_IntelliStatusTitle {
            get {
                return ResourceManager.GetString("Reports_IntelliStatusTitle", resourceCulture);
            }
        }
        
        public static string Reports_Reliability {
            get {
                return ResourceManager.GetString("Reports_Reliability", resourceCulture);
            }
        }
        
        public static string Require_admin {
            get {
                return ResourceManager.GetString("Require_admin", resourceCulture);
            }
        }
        
        public static string required_for_activation {
            get {
                return ResourceManager.GetString("required_for_activation", resourceCulture);
            }
        }
        
        public static string ResetComputerDetails {
            get {
                return ResourceManager.GetString("ResetComputerDetails", resourceCulture);
            }
        }
        
        public static string ResetComputerSubtitle {
            get {
                return ResourceManager.GetString("ResetComputerSubtitle", resourceCulture);
            }
        }
        
        public static string Restart_Now {
            get {
                return ResourceManager.GetString("Restart_Now", resourceCulture);
            }
        }
        
        public static string Restart_required_Windows_update {
            get {
                return ResourceManager.GetString("Restart_required_Windows_update", resourceCulture);
            }
        }
        
        public static string Restart_scan {
            get {
                return ResourceManager.GetString("Restart_scan", resourceCulture);
            }
        }
        
        public static string Restart_to_install_System_Shield {
            get {
                return ResourceManager.GetString("Restart_to_install_System_Shield", resourceCulture);
            }
        }
        
        public static string Restore_Internet_Settings {
            get {
                return ResourceManager.GetString("Restore_Internet_Settings", resourceCulture);
            }
        }
        
        public static string Restore_Internet_settings_original_or_Windows_defaults {
            get {
                return ResourceManager.GetString("Restore_Internet_settings_original_or_Windows_defaults", resourceCulture);
            }
        }

        public static string Restore_original_settings {
            get {
                return ResourceManager.GetString("Restore_original_settings", resourceCulture);
            }
        }
        
        public static string restore_startup_configuration_desc {
            get {
                return ResourceManager.GetString("restore_startup_configuration_desc", resourceCulture);
            }
        }
        
        public static string Restore_Windows_default_settings {
            get {
                return ResourceManager.GetString("Restore_Windows_default_settings", resourceCulture);
            }
        }
        
        public static string Restored_Internet_settings {
            get {
                return ResourceManager.GetString("Restored_Internet_settings", resourceCulture);
            }
        }
        
        public static string RestoreRegistryBackupDetails {
            get {
                return ResourceManager.GetString("RestoreRegistryBackupDetails", resourceCulture);
            }
        }
        
        public static string RestoreRegistryBackupSubtitle1 {
            get {
                return ResourceManager.GetString("RestoreRegistryBackupSubtitle1", resourceCulture);
            }
        }
        
        public static string Restoring_Internet_settings_with_elipses {
            get {
                return ResourceManager.GetString("Restoring_Internet_settings_with_elipses", resourceCulture);
            }
        }
        
        public static string Restoring_risks_of_infection {
            get {
                return ResourceManager.GetString("Restoring_risks_of_infection", resourceCulture);
            }
        }
        
        public static string Restoring_settings {
            get {
                return ResourceManager.GetString("Restoring_settings", resourceCulture);
            }
        }
        
        public static string Restoring_Windows_default_settings_with_elipsis {
            get {
                return ResourceManager.GetString("Restoring_Windows_default_settings_with_elipsis", resourceCulture);
            }
        }
        
        public static string Restoring_your_original_Internet_settings {
            get {
                return ResourceManager.GetString("Restoring_your_original_Internet_settings", resourceCulture);
            }
        }
        
        public static string Result {
            get {
                return ResourceManager.GetString("Result", resourceCulture);
            }
        }
        
        public static string ResultsOutputText {
            get {
                return ResourceManager.GetString("ResultsOutputText", resourceCulture);
            }
        }
        
        public static string ResultsOutputText_DriverUpdater {
            get {
                return ResourceManager.GetString("ResultsOutputText_DriverUpdater", resourceCulture);
            }
        }
        
        public static string ResultsOutputText_PCCleanup {
            get {
                return ResourceManager.GetString("ResultsOutputText_PCCleanup", resourceCulture);
            }
        }
        
        public static string ResultsOutputText_PCCleanupRepaired {
            get {
                return ResourceManager.GetString("ResultsOutputText_PCCleanupRepaired", resourceCulture);
            }
        }
        
        public static string ResultsOutputText_SearchNRecover {
            get {
                return ResourceManager.GetString("ResultsOutputText_SearchNRecover", resourceCulture);
            }
        }
        
        public static string Return_to_basic_view {
            get {
                return ResourceManager.GetString("Return_to_basic_view", resourceCulture);
            }
        }
        
        public static string Revert_Internet_settings_desc {
            get {
                return ResourceManager.GetString("Revert_Internet_settings_desc", resourceCulture);
            }
        }
        
        public static string Review {
            get {
                return ResourceManager.GetString("Review", resourceCulture);
            }
        }
        
        public static string Review_recommendations_below {
            get {
                return ResourceManager.GetString("Review_recommendations_below", resourceCulture);
            }
        }
        
        public static string RFC_Timestamps {
            get {
                return ResourceManager.GetString("RFC_Timestamps", resourceCulture);
            }
        }
        
        public static string RFC_Timestamps_desc {
            get {
                return ResourceManager.GetString("RFC_Timestamps_desc", resourceCulture);
            }
        }
        
        public static string RFC_Timestamps_recommendation {
            get {
                return ResourceManager.GetString("RFC_Timestamps_recommendation", resourceCulture);
            }
        }
        
        public static string Run_ByePass {
            get {
                return ResourceManager.GetString("Run_ByePass", resourceCulture);
            }
        }
        
        public static string Run_ByePass_on_Chrome {
            get {
                return ResourceManager.GetString("Run_ByePass_on_Chrome", resourceCulture);
            }
        }
        
        public static string Run_ByePass_on_Firefox {
            get {
                return ResourceManager.GetString("Run_ByePass_on_Firefox", resourceCulture);
            }
        }
        
        public static string Run_ByePass_onEdge {
            get {
                return ResourceManager.GetString("Run_ByePass_onEdge", resourceCulture);
            }
        }
        
        public static string Run_Malware_Killer {
            get {
                return ResourceManager.GetString("Run_Malware_Killer", resourceCulture);
            }
        }
        
        public static string Run_Privacy_Guardian {
            get {
                return ResourceManager.GetString("Run_Privacy_Guardian", resourceCulture);
            }
        }
        
        public static string Run_System_Mechanic {
            get {
                return ResourceManager.GetString("Run_System_Mechanic", resourceCulture);
            }
        }
        
        public static string running_PPPoE {
            get {
                return ResourceManager.GetString("running_PPPoE", resourceCulture);
            }
        }
        
        public static string Running_programs {
            get {
                return ResourceManager.GetString("Running_programs", resourceCulture);
            }
        }

        public static string SafetyNet_desc_two {
            get {
                return ResourceManager.GetString("SafetyNet_desc_two", resourceCulture);
            }
        }
        
        public static string SafetyNet_Undo {
            get {
                return ResourceManager.GetString("SafetyNet_Undo", resourceCulture);
            }
        }
        
        public static string SaftyNet {
            get {
                return ResourceManager.GetString("SaftyNet", resourceCulture);
            }
        }
        
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        public static string Save_Undo_Fixing_Security_Vulnerability {
            get {
                return ResourceManager.GetString("Save_Undo_Fixing_Security_Vulnerability", resourceCulture);
            }
        }
        
        public static string Save_Undo_Information {
            get {
                return ResourceManager.GetString("Save_Undo_Information", resourceCulture);
            }
        }
        
        public static string Save_Undo_When_Optimizing_Internet_Settings {
            get {
                return ResourceManager.GetString("Save_Undo_When_Optimizing_Internet_Settings", resourceCulture);
            }
        }
        
        public static string Save_Undo_When_Repairing_Registry_Shortcuts {
            get {
                return ResourceManager.GetString("Save_Undo_When_Repairing_Registry_Shortcuts", resourceCulture);
            }
        }
        
        public static string Scan_a_specific_file_for_Malware {
            get {
                return ResourceManager.GetString("Scan_a_specific_file_for_Malware", resourceCulture);
            }
        }
        
        public static string Scan_all_file_types {
            get {
                return ResourceManager.GetString("Scan_all_file_types", resourceCulture);
            }
        }
        
        public static string Scan_for_updates_again {
            get {
                return ResourceManager.GetString("Scan_for_updates_again", resourceCulture);
            }
        }

        public static string Scan_now {
            get {
                return ResourceManager.GetString("Scan_now", resourceCulture);
            }
        }
        
        public static string Scan_only_dangerous_file_types {
            get {
                return ResourceManager.GetString("Scan_only_dangerous_file_types", resourceCulture);
            }
        }
        
        public static string Scan_packed_executables {
            get {
                return ResourceManager.GetString("Scan_packed_executables", resourceCulture);
            }
        }
        
        public static string Scan_settings {
            get {
                return ResourceManager.GetString("Scan_settings", resourceCulture);
            }
        }
        
        public static string Scan_specific_folder_for_Malware {
            get {
                return ResourceManager.GetString("Scan_specific_folder_for_Malware", resourceCulture);
            }
        }
        
        public static string ScannedFiles {
            get {
                return ResourceManager.GetString("ScannedFiles", resourceCulture);
            }
        }
        
        public static string Scanning_now {
            get {
                return ResourceManager.GetString("Scanning_now", resourceCulture);
            }
        }
        
        public static string Scanning_scope {
            get {
                return ResourceManager.GetString("Scanning_scope", resourceCulture);
            }
        }
        
        public static string Scanning_Volume {
            get {
                return ResourceManager.GetString("Scanning_Volume", resourceCulture);
            }
        }
        
        public static string Schedule_registry_defragmentation_for_next_restart {
            get {
                return ResourceManager.GetString("Schedule_registry_defragmentation_for_next_restart", resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        public static string Search_canceled {
            get {
                return ResourceManager.GetString("Search_canceled", resourceCulture);
            }
        }
        
        public static string Search_canceled_desc {
            get {
                return ResourceManager.GetString("Search_canceled_desc", resourceCulture);
            }
        }
        
        public static string Search_complete {
            get {
                return ResourceManager.GetString("Search_complete", resourceCulture);
            }
        }
        
        public static string Search_details {
            get {
                return ResourceManager.GetString("Search_details", resourceCulture);
            }
        }
        
        public static string Search_location {
            get {
                return ResourceManager.GetString("Search_location", resourceCulture);
            }
        }
        
        public static string Search_options {
            get {
                return ResourceManager.GetString("Search_options", resourceCulture);
            }
        }
        
        public static string Search_options_desc {
            get {
                return ResourceManager.GetString("Search_options_desc", resourceCulture);
            }
        }
        
        public static string Search_options_incomplete {
            get {
                return ResourceManager.GetString("Search_options_incomplete", resourceCulture);
            }
        }
        
        public static string SearchAndRecoverDetails {
            get {
                return ResourceManager.GetString("SearchAndRecoverDetails", resourceCulture);
            }
        }
        
        public static string SearchAndRecoverSubtitle1 {
            get {
                return ResourceManager.GetString("SearchAndRecoverSubtitle1", resourceCulture);
            }
        }
        
        public static string Searching_for_deleted_files {
            get {
                return ResourceManager.GetString("Searching_for_deleted_files", resourceCulture);
            }
        }
        
        public static string SearchNRecover_ItemsSelectedCount {
            get {
                return ResourceManager.GetString("SearchNRecover_ItemsSelectedCount", resourceCulture);
            }
        }
        
        public static string Section_Header_StartupPrograms {
            get {
                return ResourceManager.GetString("Section_Header_StartupPrograms", resourceCulture);
            }
        }
        
        public static string Section_Header_SysMem {
            get {
                return ResourceManager.GetString("Section_Header_SysMem", resourceCulture);
            }
        }
        
        public static string Sectors_wiped_label {
            get {
                return ResourceManager.GetString("Sectors_wiped_label", resourceCulture);
            }
        }
        
        public static string Secure_Automatically_Section_Title {
            get {
                return ResourceManager.GetString("Secure_Automatically_Section_Title", resourceCulture);
            }
        }
        
        public static string Securely_Erase_Private_Data {
            get {
                return ResourceManager.GetString("Securely_Erase_Private_Data", resourceCulture);
            }
        }
        
        public static string Security {
            get {
                return ResourceManager.GetString("Security", resourceCulture);
            }
        }
        
        public static string Security_AntiMalware {
            get {
                return ResourceManager.GetString("Security_AntiMalware", resourceCulture);
            }
        }
        
        public static string Security_Firewall {
            get {
                return ResourceManager.GetString("Security_Firewall", resourceCulture);
            }
        }
        
        public static string Security_Optimizer_FeatureCompare_desc {
            get {
                return ResourceManager.GetString("Security_Optimizer_FeatureCompare_desc", resourceCulture);
            }
        }
        
        public static string SecurityOptimizerSubtitle {
            get {
                return ResourceManager.GetString("SecurityOptimizerSubtitle", resourceCulture);
            }
        }
        
        public static string Select_a_drive {
            get {
                return ResourceManager.GetString("Select_a_drive", resourceCulture);
            }
        }
        
        public static string Select_an_action {
            get {
                return ResourceManager.GetString("Select_an_action", resourceCulture);
            }
        }
        
        public static string Select_an_optimization_procedure {
            get {
                return ResourceManager.GetString("Select_an_optimization_procedure", resourceCulture);
            }
        }
        
        public static string Select_an_optimization_procedure_above {
            get {
                return ResourceManager.GetString("Select_an_optimization_procedure_above", resourceCulture);
            }
        }
        
        public static string Select_issues_to_repair_below {
            get {
                return ResourceManager.GetString("Select_issues_to_repair_below", resourceCulture);
            }
        }
        
        public static string Select_or_deselect_all {
            get {
                return ResourceManager.GetString("Select_or_deselect_all", resourceCulture);
            }
        }

        public static string Select_removal_method_files {
            get {
                return ResourceManager.GetString("Select_removal_method_files", resourceCulture);
            }
        }
        
        public static string Select_target_USB_drive {
            get {
                return ResourceManager.GetString("Select_target_USB_drive", resourceCulture);
            }
        }
        
        public static string Select_USB_drive_desc {
            get {
                return ResourceManager.GetString("Select_USB_drive_desc", resourceCulture);
            }
        }
        
        public static string Selected_drive_label {
            get {
                return ResourceManager.GetString("Selected_drive_label", resourceCulture);
            }
        }
        
        public static string Selecting_files_Please_wait {
            get {
                return ResourceManager.GetString("Selecting_files_Please_wait", resourceCulture);
            }
        }
        
        public static string Send_e_mail {
            get {
                return ResourceManager.GetString("Send_e_mail", resourceCulture);
            }
        }
        
        public static string Sending_e_mail {
            get {
                return ResourceManager.GetString("Sending_e_mail", resourceCulture);
            }
        }
        
        public static string Serial_Number_Window {
            get {
                return ResourceManager.GetString("Serial_Number_Window", resourceCulture);
            }
        }
        
        public static string SerialNumber_Validation_Failed {
            get {
                return ResourceManager.GetString("SerialNumber_Validation_Failed", resourceCulture);
            }
        }
        
        public static string SerialNumberValidation_Activate_now {
            get {
                return ResourceManager.GetString("SerialNumberValidation_Activate_now", resourceCulture);
            }
        }
        
        public static string SerialNumberValidation_Activate_System_Mechanic {
            get {
                return ResourceManager.GetString("SerialNumberValidation_Activate_System_Mechanic", resourceCulture);
            }
        }
    }
}
