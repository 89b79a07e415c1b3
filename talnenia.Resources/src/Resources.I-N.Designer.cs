namespace talnenia.Resources.Resources
{
    using System;

    public partial class Resources {
        
        public static string Issue_Title_Registry_Cleaner {
            get {
                return ResourceManager.GetString("Issue_Title_Registry_Cleaner", resourceCulture);
            }
        }
        
        public static string Issue_Title_Registry_Compactor {
            get {
                return ResourceManager.GetString("Issue_Title_Registry_Compactor", resourceCulture);
            }
        }
        
        public static string Issue_Title_RegistryBackup {
            get {
                return ResourceManager.GetString("Issue_Title_RegistryBackup", resourceCulture);
            }
        }
        
        public static string Issue_Title_StartupOptimizer {
            get {
                return ResourceManager.GetString("Issue_Title_StartupOptimizer", resourceCulture);
            }
        }
        
        public static string Issue_Title_System_Clutter {
            get {
                return ResourceManager.GetString("Issue_Title_System_Clutter", resourceCulture);
            }
        }
        
        public static string Issue_Title_Trapped_Memory {
            get {
                return ResourceManager.GetString("Issue_Title_Trapped_Memory", resourceCulture);
            }
        }
        
        public static string Issues {
            get {
                return ResourceManager.GetString("Issues", resourceCulture);
            }
        }
        
        public static string issues_found {
            get {
                return ResourceManager.GetString("issues_found", resourceCulture);
            }
        }
        
        public static string issues_lowering_health_and_security {
            get {
                return ResourceManager.GetString("issues_lowering_health_and_security", resourceCulture);
            }
        }
        
        public static string Issues_Title_Anti_Virus {
            get {
                return ResourceManager.GetString("Issues_Title_Anti_Virus", resourceCulture);
            }
        }
        
        public static string IssuesWithColon {
            get {
                return ResourceManager.GetString("IssuesWithColon", resourceCulture);
            }
        }
        
        public static string Items {
            get {
                return ResourceManager.GetString("Items", resourceCulture);
            }
        }
        
        public static string Items_label_with_colon {
            get {
                return ResourceManager.GetString("Items_label_with_colon", resourceCulture);
            }
        }
        
        public static string Items_removed {
            get {
                return ResourceManager.GetString("Items_removed", resourceCulture);
            }
        }
        
        public static string Items_to_Optimize {
            get {
                return ResourceManager.GetString("Items_to_Optimize", resourceCulture);
            }
        }
        
        public static string Junk_File_Patterns {
            get {
                return ResourceManager.GetString("Junk_File_Patterns", resourceCulture);
            }
        }
        
        public static string Junk_internet_files {
            get {
                return ResourceManager.GetString("Junk_internet_files", resourceCulture);
            }
        }
        
        public static string Junk_Windows_Files {
            get {
                return ResourceManager.GetString("Junk_Windows_Files", resourceCulture);
            }
        }
        
        public static string KB {
            get {
                return ResourceManager.GetString("KB", resourceCulture);
            }
        }
        
        public static string kbps_or_higher_modem_connection {
            get {
                return ResourceManager.GetString("kbps_or_higher_modem_connection", resourceCulture);
            }
        }
        
        public static string Keep_on {
            get {
                return ResourceManager.GetString("Keep_on", resourceCulture);
            }
        }
        
        public static string Key_Name {
            get {
                return ResourceManager.GetString("Key_Name", resourceCulture);
            }
        }
        
        public static string Labs_Moniker {
            get {
                return ResourceManager.GetString("Labs_Moniker", resourceCulture);
            }
        }
        
        public static string LAN {
            get {
                return ResourceManager.GetString("LAN", resourceCulture);
            }
        }
        
        public static string Language_dialog_confirmation {
            get {
                return ResourceManager.GetString("Language_dialog_confirmation", resourceCulture);
            }
        }
        
        public static string Language_dialog_desc {
            get {
                return ResourceManager.GetString("Language_dialog_desc", resourceCulture);
            }
        }
        
        public static string Language_dialog_title {
            get {
                return ResourceManager.GetString("Language_dialog_title", resourceCulture);
            }
        }
        
        public static string Last_analyzed {
            get {
                return ResourceManager.GetString("Last_analyzed", resourceCulture);
            }
        }
        
        public static string Last_analyzed_days_ago {
            get {
                return ResourceManager.GetString("Last_analyzed_days_ago", resourceCulture);
            }
        }
        
        public static string Last_analyzed_hours_ago {
            get {
                return ResourceManager.GetString("Last_analyzed_hours_ago", resourceCulture);
            }
        }
        
        public static string Last_analyzed_minutes_ago {
            get {
                return ResourceManager.GetString("Last_analyzed_minutes_ago", resourceCulture);
            }
        }
        
        public static string Last_analyzed_seconds_ago {
            get {
                return ResourceManager.GetString("Last_analyzed_seconds_ago", resourceCulture);
            }
        }
        
        public static string Last_full_scan {
            get {
                return ResourceManager.GetString("Last_full_scan", resourceCulture);
            }
        }
        
        public static string Last_run {
            get {
                return ResourceManager.GetString("Last_run", resourceCulture);
            }
        }
        
        public static string Last_run_without_colon {
            get {
                return ResourceManager.GetString("Last_run_without_colon", resourceCulture);
            }
        }
        
        public static string Last_seven_days {
            get {
                return ResourceManager.GetString("Last_seven_days", resourceCulture);
            }
        }
        
        public static string Last_thirty_days {
            get {
                return ResourceManager.GetString("Last_thirty_days", resourceCulture);
            }
        }
        
        public static string Last_twenty_four_hours {
            get {
                return ResourceManager.GetString("Last_twenty_four_hours", resourceCulture);
            }
        }
        
        public static string LB_AcceleWrite {
            get {
                return ResourceManager.GetString("LB_AcceleWrite", resourceCulture);
            }
        }
        
        public static string LB_Config_AcceleWrite_Description {
            get {
                return ResourceManager.GetString("LB_Config_AcceleWrite_Description", resourceCulture);
            }
        }
        
        public static string LB_Config_AcceleWrite_FragmentsPrevented {
            get {
                return ResourceManager.GetString("LB_Config_AcceleWrite_FragmentsPrevented", resourceCulture);
            }
        }
        
        public static string LB_Config_AcceleWrite_Heading {
            get {
                return ResourceManager.GetString("LB_Config_AcceleWrite_Heading", resourceCulture);
            }
        }
        
        public static string LB_Config_OptiCore_Description {
            get {
                return ResourceManager.GetString("LB_Config_OptiCore_Description", resourceCulture);
            }
        }
        
        public static string LB_Config_OptiCore_Heading {
            get {
                return ResourceManager.GetString("LB_Config_OptiCore_Heading", resourceCulture);
            }
        }
        
        public static string LB_Config_OptiCore_Responsiveness {
            get {
                return ResourceManager.GetString("LB_Config_OptiCore_Responsiveness", resourceCulture);
            }
        }
        
        public static string LB_Config_PowerSense_AutoSwitch {
            get {
                return ResourceManager.GetString("LB_Config_PowerSense_AutoSwitch", resourceCulture);
            }
        }
        
        public static string LB_Config_PowerSense_AutoSwitchDetail {
            get {
                return ResourceManager.GetString("LB_Config_PowerSense_AutoSwitchDetail", resourceCulture);
            }
        }
        
        public static string LB_Config_PowerSense_Description {
            get {
                return ResourceManager.GetString("LB_Config_PowerSense_Description", resourceCulture);
            }
        }
        
        public static string LB_Config_PowerSense_Details {
            get {
                return ResourceManager.GetString("LB_Config_PowerSense_Details", resourceCulture);
            }
        }
        
        public static string LB_Config_PowerSense_Heading {
            get {
                return ResourceManager.GetString("LB_Config_PowerSense_Heading", resourceCulture);
            }
        }
        
        public static string LB_Config_PowerSense_Hide {
            get {
                return ResourceManager.GetString("LB_Config_PowerSense_Hide", resourceCulture);
            }
        }
        
        public static string LB_Config_PowerSense_ManualSwitch {
            get {
                return ResourceManager.GetString("LB_Config_PowerSense_ManualSwitch", resourceCulture);
            }
        }
        
        public static string LB_Config_PowerSense_None {
            get {
                return ResourceManager.GetString("LB_Config_PowerSense_None", resourceCulture);
            }
        }
        
        public static string LB_Config_PowerSense_Seconds {
            get {
                return ResourceManager.GetString("LB_Config_PowerSense_Seconds", resourceCulture);
            }
        }
        
        public static string LB_Config_RamJet_ByteReclaimed {
            get {
                return ResourceManager.GetString("LB_Config_RamJet_ByteReclaimed", resourceCulture);
            }
        }
        
        public static string LB_Config_RamJet_Description {
            get {
                return ResourceManager.GetString("LB_Config_RamJet_Description", resourceCulture);
            }
        }
        
        public static string LB_Config_RamJet_Heading {
            get {
                return ResourceManager.GetString("LB_Config_RamJet_Heading", resourceCulture);
            }
        }
        
        public static string LB_Configuration {
            get {
                return ResourceManager.GetString("LB_Configuration", resourceCulture);
            }
        }
        
        public static string LB_ConfigureLink {
            get {
                return ResourceManager.GetString("LB_ConfigureLink", resourceCulture);
            }
        }
        
        public static string LB_CoresAvailable {
            get {
                return ResourceManager.GetString("LB_CoresAvailable", resourceCulture);
            }
        }
        
        public static string LB_CoreUsage {
            get {
                return ResourceManager.GetString("LB_CoreUsage", resourceCulture);
            }
        }
        
        public static string LB_CoreUsageDescription {
            get {
                return ResourceManager.GetString("LB_CoreUsageDescription", resourceCulture);
            }
        }
        
        public static string LB_DeleteProfile {
            get {
                return ResourceManager.GetString("LB_DeleteProfile", resourceCulture);
            }
        }
        
        public static string LB_Drives {
            get {
                return ResourceManager.GetString("LB_Drives", resourceCulture);
            }
        }
        
        public static string LB_Drives_List {
            get {
                return ResourceManager.GetString("LB_Drives_List", resourceCulture);
            }
        }
        
        public static string LB_EditProfile {
            get {
                return ResourceManager.GetString("LB_EditProfile", resourceCulture);
            }
        }
        
        public static string LB_Fragments {
            get {
                return ResourceManager.GetString("LB_Fragments", resourceCulture);
            }
        }
        
        public static string LB_Fragments_Help {
            get {
                return ResourceManager.GetString("LB_Fragments_Help", resourceCulture);
            }
        }
        
        public static string LB_LagsPrevented {
            get {
                return ResourceManager.GetString("LB_LagsPrevented", resourceCulture);
            }
        }
        
        public static string LB_LiveBoost {
            get {
                return ResourceManager.GetString("LB_LiveBoost", resourceCulture);
            }
        }
        
        public static string LB_LiveBoostTest {
            get {
                return ResourceManager.GetString("LB_LiveBoostTest", resourceCulture);
            }
        }
        
        public static string LB_ManagePowerSense {
            get {
                return ResourceManager.GetString("LB_ManagePowerSense", resourceCulture);
            }
        }
        
        public static string LB_MaxFrequencyDescription {
            get {
                return ResourceManager.GetString("LB_MaxFrequencyDescription", resourceCulture);
            }
        }
        
        public static string LB_Memory {
            get {
                return ResourceManager.GetString("LB_Memory", resourceCulture);
            }
        }
        
        public static string LB_MemoryCached {
            get {
                return ResourceManager.GetString("LB_MemoryCached", resourceCulture);
            }
        }
        
        public static string LB_MemoryFree {
            get {
                return ResourceManager.GetString("LB_MemoryFree", resourceCulture);
            }
        }
        
        public static string LB_MemoryInstalled {
            get {
                return ResourceManager.GetString("LB_MemoryInstalled", resourceCulture);
            }
        }
        
        public static string LB_MemoryUsage {
            get {
                return ResourceManager.GetString("LB_MemoryUsage", resourceCulture);
            }
        }
        
        public static string LB_MemoryUsageDescription {
            get {
                return ResourceManager.GetString("LB_MemoryUsageDescription", resourceCulture);
            }
        }
        
        public static string LB_MPS_BuiltInModes {
            get {
                return ResourceManager.GetString("LB_MPS_BuiltInModes", resourceCulture);
            }
        }
        
        public static string LB_MPS_Creator {
            get {
                return ResourceManager.GetString("LB_MPS_Creator", resourceCulture);
            }
        }
        
        public static string LB_MPS_CurrentlyActive {
            get {
                return ResourceManager.GetString("LB_MPS_CurrentlyActive", resourceCulture);
            }
        }
        
        public static string LB_MPS_CurrentlyInactive {
            get {
                return ResourceManager.GetString("LB_MPS_CurrentlyInactive", resourceCulture);
            }
        }
        
        public static string LB_MPS_CustomModes {
            get {
                return ResourceManager.GetString("LB_MPS_CustomModes", resourceCulture);
            }
        }
        
        public static string LB_MPS_Enabled {
            get {
                return ResourceManager.GetString("LB_MPS_Enabled", resourceCulture);
            }
        }
        
        public static string LB_MPS_Status {
            get {
                return ResourceManager.GetString("LB_MPS_Status", resourceCulture);
            }
        }
        
        public static string LB_MPS_TriggeredBy {
            get {
                return ResourceManager.GetString("LB_MPS_TriggeredBy", resourceCulture);
            }
        }
        
        public static string LB_NoPowerModesCustom {
            get {
                return ResourceManager.GetString("LB_NoPowerModesCustom", resourceCulture);
            }
        }
        
        public static string LB_OptiCore {
            get {
                return ResourceManager.GetString("LB_OptiCore", resourceCulture);
            }
        }
        
        public static string LB_PhysicalMemory {
            get {
                return ResourceManager.GetString("LB_PhysicalMemory", resourceCulture);
            }
        }
        
        public static string LB_PowerSense {
            get {
                return ResourceManager.GetString("LB_PowerSense", resourceCulture);
            }
        }
        
        public static string LB_PowerSenseMode {
            get {
                return ResourceManager.GetString("LB_PowerSenseMode", resourceCulture);
            }
        }
        
        public static string LB_Processor {
            get {
                return ResourceManager.GetString("LB_Processor", resourceCulture);
            }
        }
        
        public static string LB_Processor_Info {
            get {
                return ResourceManager.GetString("LB_Processor_Info", resourceCulture);
            }
        }
        
        public static string LB_Profile_Gaming {
            get {
                return ResourceManager.GetString("LB_Profile_Gaming", resourceCulture);
            }
        }
        
        public static string LB_Profile_Graphics {
            get {
                return ResourceManager.GetString("LB_Profile_Graphics", resourceCulture);
            }
        }
        
        public static string LB_Profile_MaximizeBattery {
            get {
                return ResourceManager.GetString("LB_Profile_MaximizeBattery", resourceCulture);
            }
        }
        
        public static string LB_Profile_MusicVideo {
            get {
                return ResourceManager.GetString("LB_Profile_MusicVideo", resourceCulture);
            }
        }
        
        public static string LB_Profile_Office_Productivity {
            get {
                return ResourceManager.GetString("LB_Profile_Office_Productivity", resourceCulture);
            }
        }
        
        public static string LB_Profile_Programming {
            get {
                return ResourceManager.GetString("LB_Profile_Programming", resourceCulture);
            }
        }
        
        public static string LB_Profile_Web_Browsing {
            get {
                return ResourceManager.GetString("LB_Profile_Web_Browsing", resourceCulture);
            }
        }
        
        public static string LB_RAMJet {
            get {
                return ResourceManager.GetString("LB_RAMJet", resourceCulture);
            }
        }
        
        public static string LB_RealTimeBoostingOff {
            get {
                return ResourceManager.GetString("LB_RealTimeBoostingOff", resourceCulture);
            }
        }
        
        public static string LB_RealTimeBoostingON {
            get {
                return ResourceManager.GetString("LB_RealTimeBoostingON", resourceCulture);
            }
        }
        
        public static string LB_RealTimeBoostingPartialON {
            get {
                return ResourceManager.GetString("LB_RealTimeBoostingPartialON", resourceCulture);
            }
        }
        
        public static string LB_RealTimeStatus {
            get {
                return ResourceManager.GetString("LB_RealTimeStatus", resourceCulture);
            }
        }
        
        public static string LB_RecentActivity {
            get {
                return ResourceManager.GetString("LB_RecentActivity", resourceCulture);
            }
        }
        
        public static string LB_Responsiveness {
            get {
                return ResourceManager.GetString("LB_Responsiveness", resourceCulture);
            }
        }
        
        public static string LB_ResponsivenessDescription {
            get {
                return ResourceManager.GetString("LB_ResponsivenessDescription", resourceCulture);
            }
        }
        
        public static string LB_Speed {
            get {
                return ResourceManager.GetString("LB_Speed", resourceCulture);
            }
        }
        
        public static string LB_SpeedDescription {
            get {
                return ResourceManager.GetString("LB_SpeedDescription", resourceCulture);
            }
        }
        
        public static string Learn_more {
            get {
                return ResourceManager.GetString("Learn_more", resourceCulture);
            }
        }
        
        public static string Learn_More_internet_security_software {
            get {
                return ResourceManager.GetString("Learn_More_internet_security_software", resourceCulture);
            }
        }
        
        public static string Less_misalignment {
            get {
                return ResourceManager.GetString("Less_misalignment", resourceCulture);
            }
        }
        
        public static string Let_SM_remove_system_clutter {
            get {
                return ResourceManager.GetString("Let_SM_remove_system_clutter", resourceCulture);
            }
        }
        
        public static string Let_SM_repair_registry_problems {
            get {
                return ResourceManager.GetString("Let_SM_repair_registry_problems", resourceCulture);
            }
        }
        
        public static string Light_theme {
            get {
                return ResourceManager.GetString("Light_theme", resourceCulture);
            }
        }
        
        public static string List_of_Internet_connections {
            get {
                return ResourceManager.GetString("List_of_Internet_connections", resourceCulture);
            }
        }
        
        public static string LiveBoost_FeatureComplare_desc {
            get {
                return ResourceManager.GetString("LiveBoost_FeatureComplare_desc", resourceCulture);
            }
        }
        
        public static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        public static string Loading_list {
            get {
                return ResourceManager.GetString("Loading_list", resourceCulture);
            }
        }
        
        public static string Loading_startup_program_list {
            get {
                return ResourceManager.GetString("Loading_startup_program_list", resourceCulture);
            }
        }
        
        public static string LOC_Nav_Tools {
            get {
                return ResourceManager.GetString("LOC_Nav_Tools", resourceCulture);
            }
        }
        
        public static string Lowercase_issues {
            get {
                return ResourceManager.GetString("Lowercase_issues", resourceCulture);
            }
        }
        
        public static string Maintain_Automatically_Section_Title {
            get {
                return ResourceManager.GetString("Maintain_Automatically_Section_Title", resourceCulture);
            }
        }
        
        public static string Maintain_System_Shield {
            get {
                return ResourceManager.GetString("Maintain_System_Shield", resourceCulture);
            }
        }
        
        public static string Malware_Desc {
            get {
                return ResourceManager.GetString("Malware_Desc", resourceCulture);
            }
        }
        
        public static string Malware_Detected_but_RTP_off_StringTemplate {
            get {
                return ResourceManager.GetString("Malware_Detected_but_RTP_off_StringTemplate", resourceCulture);
            }
        }
        
        public static string Malware_May_not_be_protected_Desc {
            get {
                return ResourceManager.GetString("Malware_May_not_be_protected_Desc", resourceCulture);
            }
        }
        
        public static string Manage {
            get {
                return ResourceManager.GetString("Manage", resourceCulture);
            }
        }
        
        public static string Manage_System_Shield {
            get {
                return ResourceManager.GetString("Manage_System_Shield", resourceCulture);
            }
        }
        
        public static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        public static string Mapping_volume {
            get {
                return ResourceManager.GetString("Mapping_volume", resourceCulture);
            }
        }
        
        public static string Max_SYN_Retransmissions {
            get {
                return ResourceManager.GetString("Max_SYN_Retransmissions", resourceCulture);
            }
        }
        
        public static string Max_syn_retransmissions_desc {
            get {
                return ResourceManager.GetString("Max_syn_retransmissions_desc", resourceCulture);
            }
        }
        
        public static string Max_syn_retransmissions_recommendation {
            get {
                return ResourceManager.GetString("Max_syn_retransmissions_recommendation", resourceCulture);
            }
        }
        
        public static string Maximum_Transfer_Unit_MTU {
            get {
                return ResourceManager.GetString("Maximum_Transfer_Unit_MTU", resourceCulture);
            }
        }
        
        public static string May_take_twenty_to_download {
            get {
                return ResourceManager.GetString("May_take_twenty_to_download", resourceCulture);
            }
        }
        
        public static string MB {
            get {
                return ResourceManager.GetString("MB", resourceCulture);
            }
        }
        
        public static string MBRSector {
            get {
                return ResourceManager.GetString("MBRSector", resourceCulture);
            }
        }
        
        public static string Memory {
            get {
                return ResourceManager.GetString("Memory", resourceCulture);
            }
        }
        
        public static string Memory_defrag_may_be_able_and_usually_takes {
            get {
                return ResourceManager.GetString("Memory_defrag_may_be_able_and_usually_takes", resourceCulture);
            }
        }
        
        public static string Memory_defragmentation_complete {
            get {
                return ResourceManager.GetString("Memory_defragmentation_complete", resourceCulture);
            }
        }
        
        public static string Memory_Mechanic_FeatureComplare_desc {
            get {
                return ResourceManager.GetString("Memory_Mechanic_FeatureComplare_desc", resourceCulture);
            }
        }
        
        public static string MemoryDefragDesc {
            get {
                return ResourceManager.GetString("MemoryDefragDesc", resourceCulture);
            }
        }
        
        public static string MemoryMech_Template_Available {
            get {
                return ResourceManager.GetString("MemoryMech_Template_Available", resourceCulture);
            }
        }
        
        public static string MemoryMech_Template_Header_text {
            get {
                return ResourceManager.GetString("MemoryMech_Template_Header_text", resourceCulture);
            }
        }
        
        public static string MemoryMech_Template_In_Use {
            get {
                return ResourceManager.GetString("MemoryMech_Template_In_Use", resourceCulture);
            }
        }
        
        public static string MemoryMech_Template_Recovered {
            get {
                return ResourceManager.GetString("MemoryMech_Template_Recovered", resourceCulture);
            }
        }
        
        public static string MemoryMech_Template_Total {
            get {
                return ResourceManager.GetString("MemoryMech_Template_Total", resourceCulture);
            }
        }
        
        public static string MemoryMechanicSubtitle {
            get {
                return ResourceManager.GetString("MemoryMechanicSubtitle", resourceCulture);
            }
        }
        
        public static string MenuControl_TaskScheduler {
            get {
                return ResourceManager.GetString("MenuControl_TaskScheduler", resourceCulture);
            }
        }
        
        public static string Message_sent_to {
            get {
                return ResourceManager.GetString("Message_sent_to", resourceCulture);
            }
        }
        
        public static string Microsoft {
            get {
                return ResourceManager.GetString("Microsoft", resourceCulture);
            }
        }
        
        public static string Microsoft_Data_Collection_Telemetry_Services {
            get {
                return ResourceManager.GetString("Microsoft_Data_Collection_Telemetry_Services", resourceCulture);
            }
        }
        
        public static string minutes {
            get {
                return ResourceManager.GetString("minutes", resourceCulture);
            }
        }
        
        public static string Misaligned_and_Fragmented_files {
            get {
                return ResourceManager.GetString("Misaligned_and_Fragmented_files", resourceCulture);
            }
        }
        
        public static string Missing_File_Info {
            get {
                return ResourceManager.GetString("Missing_File_Info", resourceCulture);
            }
        }
        
        public static string Missing_File_Info_Header {
            get {
                return ResourceManager.GetString("Missing_File_Info_Header", resourceCulture);
            }
        }
        
        public static string MK_recommendation_desc {
            get {
                return ResourceManager.GetString("MK_recommendation_desc", resourceCulture);
            }
        }
        
        public static string MKFree_recommendation_desc {
            get {
                return ResourceManager.GetString("MKFree_recommendation_desc", resourceCulture);
            }
        }
        
        public static string Modified {
            get {
                return ResourceManager.GetString("Modified", resourceCulture);
            }
        }
        
        public static string ModifyIncineratorbutton {
            get {
                return ResourceManager.GetString("ModifyIncineratorbutton", resourceCulture);
            }
        }
        
        public static string ModifyIncineratorTitle1 {
            get {
                return ResourceManager.GetString("ModifyIncineratorTitle1", resourceCulture);
            }
        }
        
        public static string Monitor_for_Internet_connection_problems {
            get {
                return ResourceManager.GetString("Monitor_for_Internet_connection_problems", resourceCulture);
            }
        }
        
        public static string More_info {
            get {
                return ResourceManager.GetString("More_info", resourceCulture);
            }
        }
        
        public static string More_misalignment {
            get {
                return ResourceManager.GetString("More_misalignment", resourceCulture);
            }
        }
        
        public static string more_than_one_AV_can_cause_conflicts {
            get {
                return ResourceManager.GetString("more_than_one_AV_can_cause_conflicts", resourceCulture);
            }
        }
        
        public static string Most_recent_actions {
            get {
                return ResourceManager.GetString("Most_recent_actions", resourceCulture);
            }
        }
        
        public static string MTU_desc {
            get {
                return ResourceManager.GetString("MTU_desc", resourceCulture);
            }
        }
        
        public static string MTU_recommendation {
            get {
                return ResourceManager.GetString("MTU_recommendation", resourceCulture);
            }
        }
        
        public static string N_slash_A {
            get {
                return ResourceManager.GetString("N_slash_A", resourceCulture);
            }
        }
        
        public static string Nagles_algorithm_desc {
            get {
                return ResourceManager.GetString("Nagles_algorithm_desc", resourceCulture);
            }
        }
        
        public static string Nagles_algorithm_recommendation {
            get {
                return ResourceManager.GetString("Nagles_algorithm_recommendation", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string NB_AddOnCongestion {
            get {
                return ResourceManager.GetString("NB_AddOnCongestion", resourceCulture);
            }
        }
        
        public static string NB_AddOnCongestionDescription {
            get {
                return ResourceManager.GetString("NB_AddOnCongestionDescription", resourceCulture);
            }
        }
        
        public static string NB_Automatic {
            get {
                return ResourceManager.GetString("NB_Automatic", resourceCulture);
            }
        }
        
        public static string NB_ChimneyOffloadState {
            get {
                return ResourceManager.GetString("NB_ChimneyOffloadState", resourceCulture);
            }
        }
        
        public static string NB_Ctcp {
            get {
                return ResourceManager.GetString("NB_Ctcp", resourceCulture);
            }
        }
        
        public static string NB_CurrentSettings {
            get {
                return ResourceManager.GetString("NB_CurrentSettings", resourceCulture);
            }
        }
        
        public static string NB_DCADescription {
            get {
                return ResourceManager.GetString("NB_DCADescription", resourceCulture);
            }
        }
        
        public static string NB_Default {
            get {
                return ResourceManager.GetString("NB_Default", resourceCulture);
            }
        }
        
        public static string NB_DirectCacheAccess {
            get {
                return ResourceManager.GetString("NB_DirectCacheAccess", resourceCulture);
            }
        }
        
        public static string NB_Disabled {
            get {
                return ResourceManager.GetString("NB_Disabled", resourceCulture);
            }
        }
        
        public static string NB_ECNCapability {
            get {
                return ResourceManager.GetString("NB_ECNCapability", resourceCulture);
            }
        }
        
        public static string NB_Enabled {
            get {
                return ResourceManager.GetString("NB_Enabled", resourceCulture);
            }
        }
        
        public static string NB_EnableNaglesAlgorithm {
            get {
                return ResourceManager.GetString("NB_EnableNaglesAlgorithm", resourceCulture);
            }
        }
        
        public static string NB_EnableNonSackRttResiliency {
            get {
                return ResourceManager.GetString("NB_EnableNonSackRttResiliency", resourceCulture);
            }
        }
        
        public static string NB_EnableOptimizedDCA {
            get {
                return ResourceManager.GetString("NB_EnableOptimizedDCA", resourceCulture);
            }
        }
        
        public static string NB_EnableOptimizedNetDMA {
            get {
                return ResourceManager.GetString("NB_EnableOptimizedNetDMA", resourceCulture);
            }
        }
        
        public static string NB_EnableOptimizedReceiveSideScalingState {
            get {
                return ResourceManager.GetString("NB_EnableOptimizedReceiveSideScalingState", resourceCulture);
            }
        }
        
        public static string NB_Experimental {
            get {
                return ResourceManager.GetString("NB_Experimental", resourceCulture);
            }
        }
        
        public static string NB_Highlyrestricted {
            get {
                return ResourceManager.GetString("NB_Highlyrestricted", resourceCulture);
            }
        }
        
        public static string NB_InitialRTO {
            get {
                return ResourceManager.GetString("NB_InitialRTO", resourceCulture);
            }
        }
        
        public static string NB_InitialRTODescription {
            get {
                return ResourceManager.GetString("NB_InitialRTODescription", resourceCulture);
            }
        }
        
        public static string NB_Limited {
            get {
                return ResourceManager.GetString("NB_Limited", resourceCulture);
            }
        }
        
        public static string NB_MaxSynDescription {
            get {
                return ResourceManager.GetString("NB_MaxSynDescription", resourceCulture);
            }
        }
        
        public static string NB_MaxSynRetransmissions {
            get {
                return ResourceManager.GetString("NB_MaxSynRetransmissions", resourceCulture);
            }
        }
        
        public static string NB_MTUDescription {
            get {
                return ResourceManager.GetString("NB_MTUDescription", resourceCulture);
            }
        }
        
        public static string NB_MTUHeading {
            get {
                return ResourceManager.GetString("NB_MTUHeading", resourceCulture);
            }
        }
        
        public static string NB_NaglesAlgorithm {
            get {
                return ResourceManager.GetString("NB_NaglesAlgorithm", resourceCulture);
            }
        }
        
        public static string NB_NaglesAlgorithmDescription {
            get {
                return ResourceManager.GetString("NB_NaglesAlgorithmDescription", resourceCulture);
            }
        }
        
        public static string NB_NetDMAState {
            get {
                return ResourceManager.GetString("NB_NetDMAState", resourceCulture);
            }
        }
        
        public static string NB_None {
            get {
                return ResourceManager.GetString("NB_None", resourceCulture);
            }
        }
        
        public static string NB_NonSackRttResiliency {
            get {
                return ResourceManager.GetString("NB_NonSackRttResiliency", resourceCulture);
            }
        }
        
        public static string NB_NonSackRttResiliencyDescription {
            get {
                return ResourceManager.GetString("NB_NonSackRttResiliencyDescription", resourceCulture);
            }
        }
        
        public static string NB_Normal {
            get {
                return ResourceManager.GetString("NB_Normal", resourceCulture);
            }
        }
        
        public static string NB_NotDefined {
            get {
                return ResourceManager.GetString("NB_NotDefined", resourceCulture);
            }
        }
        
        public static string NB_OptimalMTUValue {
            get {
                return ResourceManager.GetString("NB_OptimalMTUValue", resourceCulture);
            }
        }
        
        public static string NB_OptimizeHeading {
            get {
                return ResourceManager.GetString("NB_OptimizeHeading", resourceCulture);
            }
        }
        
        public static string NB_OptimizeHeadingDesc {
            get {
                return ResourceManager.GetString("NB_OptimizeHeadingDesc", resourceCulture);
            }
        }
        
        public static string NB_OptimizeHeadingSelection {
            get {
                return ResourceManager.GetString("NB_OptimizeHeadingSelection", resourceCulture);
            }
        }
        
        public static string NB_OptimizeNetwork {
            get {
                return ResourceManager.GetString("NB_OptimizeNetwork", resourceCulture);
            }
        }
        
        public static string NB_OptimizeSelection {
            get {
                return ResourceManager.GetString("NB_OptimizeSelection", resourceCulture);
            }
        }
        
        public static string NB_OptimizeTCPProperties {
            get {
                return ResourceManager.GetString("NB_OptimizeTCPProperties", resourceCulture);
            }
        }
        
        public static string NB_OptimizeTCPSlides {
            get {
                return ResourceManager.GetString("NB_OptimizeTCPSlides", resourceCulture);
            }
        }
        
        public static string NB_Original {
            get {
                return ResourceManager.GetString("NB_Original", resourceCulture);
            }
        }
        
        public static string NB_ReceiveSideScalingDescription {
            get {
                return ResourceManager.GetString("NB_ReceiveSideScalingDescription", resourceCulture);
            }
        }
    }
}
