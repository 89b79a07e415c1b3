/*
 * Defines the Prism event types passed through the event aggregator, which tells events apart by
 * class, so a publisher and its subscribers must name the same class. Each class is empty and only
 * fixes the payload type: most carry an int, AppCloseEvent and SSWizardScanSelectedEvent carry a
 * string, and RepairSelectedEvent and MenuLockUnlockEvent carry a bool.
 */
using Microsoft.Practices.Prism.Events;

namespace talnenia.Infrastructure
{
    /// <summary>
    /// The payload is an int, and what the value means is agreed between publishers and
    /// subscribers, not set here.
    /// </summary>
    public class MenuSelectedEvent: CompositePresentationEvent<int>
    {
    }

    /// <summary>
    /// The payload is a string, so handlers written for the int events cannot subscribe to it.
    /// </summary>
    public class AppCloseEvent : CompositePresentationEvent<string>
    { }

    /// <summary>
    /// Carries a bool instead of an int, so publishers pass true or false.
    /// </summary>
    public class RepairSelectedEvent : CompositePresentationEvent<bool>
    { }

    public class OverviewSelectedEvent : CompositePresentationEvent<int>
    {}

    public class HideClearedEvent : CompositePresentationEvent<int>
    { }

    public class LBRealTimeSelectedEvent : CompositePresentationEvent<int>
    {}

    public class EntitlementUpdatedEvent : CompositePresentationEvent<int>
    { }

    public class WizardSelectedEvent : CompositePresentationEvent<int>
    {}

    /// <summary>
    /// Shares the int payload of the menu events but is a separate type, so subscribing here does
    /// not receive MenuSelectedEvent publications.
    /// </summary>
    public class ReanalyzeSelectedToolEvent : CompositePresentationEvent<int>
    {}

    public class IntelliStatusSelectedEvent : CompositePresentationEvent<int>
    {}

    public class HistorySelectedEvent : CompositePresentationEvent<int> 
    { }

    public class SafetyNetSelectedEvent : CompositePresentationEvent<int>
    {}

    public class FirewallReportSelectedEvent : CompositePresentationEvent<int>
    {}

    public class AntiMalwareReportSelectedEvent : CompositePresentationEvent<int>
    {}

    public class AntiMalwareProSelectedEvent : CompositePresentationEvent<int>
    {}

    public class MemoryMechanicSelectedEvent : CompositePresentationEvent<int>
    {}

    public class ProgramAcceleratorSelectedEvent : CompositePresentationEvent<int>
    {}

    public class HomePageToolRepairedEvent : CompositePresentationEvent<int>
    {}

    public class NetTunerSelectedEvent : CompositePresentationEvent<int>
    {}

    /// <summary>
    /// Optimize and restore are separate event types, so subscribers can react to one without
    /// filtering the payload.
    /// </summary>
    public class NetBoosterOptimizeSelectedEvent : CompositePresentationEvent<int>
    { }

    public class NetBoosterRestoreSelectedEvent : CompositePresentationEvent<int>
    { }

    public class PrivacyShieldSelectedEvent: CompositePresentationEvent<int>
    {}

    public class ActiveCareSelectedEvent : CompositePresentationEvent<int>
    {}

    /// <summary>
    /// The ActiveCare scheduler, toaster, show and hide events are distinct types, so each needs
    /// its own subscription.
    /// </summary>
    public class ActiveCareSchedulerEvent : CompositePresentationEvent<int>
    {}

    public class ActiveCareToasterEvent : CompositePresentationEvent<int>
    {}

    public class ActiveCareShowEvent : CompositePresentationEvent<int>
    {}

    public class ActiveCareHideEvent : CompositePresentationEvent<int>
    {}

    public class OptionsSelectedEvent : CompositePresentationEvent<int>
    {}

    /// <summary>
    /// Paired with OptionsSelectedEvent, but the two are separate types, so a handler for one is
    /// not called for the other.
    /// </summary>
    public class OptionsClosedEvent : CompositePresentationEvent<int>
    { }

    public class InstallOnAnotherComputerSelectedEvent : CompositePresentationEvent<int>
    { }

    public class StartupOptimizerSelectedEvent : CompositePresentationEvent<int>
    { }

    public class UICultureChangeEvent : CompositePresentationEvent<int>
    { }

    //Locks/Unlocks Menu
    public class MenuLockUnlockEvent : CompositePresentationEvent<bool>
    { }

    //System Shield
    public class SSWizardScanSelectedEvent : CompositePresentationEvent<string>
    { }
    /// <summary>
    /// The System Shield events from here on carry an int, unlike the string payload of
    /// SSWizardScanSelectedEvent above.
    /// </summary>
    public class SSQuarantineSelectedEvent : CompositePresentationEvent<int>
    { }
    public class SSHistorySelectedEvent : CompositePresentationEvent<int>
    { }
    public class SSDefsUpdatedEvent : CompositePresentationEvent<int>
    { }

    public class InstallSystemShieldEvent : CompositePresentationEvent<int>
    { }
    /// <summary>
    /// Separate from InstallSystemShieldEvent, so publishing one does not reach subscribers of the
    /// other.
    /// </summary>
    public class FistTimeSystemShieldInstallEvent : CompositePresentationEvent<int>
    { }

    //system shield installed
    public class SystemShieldInstalledEvent : CompositePresentationEvent<int>
    { }

    //System Shield conflict
    public class SystemShieldAVConflictEvent : CompositePresentationEvent<int>
    { }

    //System Shield enabled
    public class SystemShieldEnableEvent : CompositePresentationEvent<int>
    { }

    //System Shield updated
    public class SystemShieldUpdateEvent : CompositePresentationEvent<int>
    { }

    //Search recovery home page
    public class SearchRecoverySelectedEvent : CompositePresentationEvent<int>
    { }

    //Drive Scrubber Boot USB Wizard
    public class DriveScrubberBootableUSBWizardSelectedEvent : CompositePresentationEvent<int>
    { }

    //Drive Scrubber Wipe Wizard
    public class DriveScrubberWipeWizardSelectedEvent : CompositePresentationEvent<int>
    { }
}
