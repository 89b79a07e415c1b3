/*
 * Declares the two COM contracts. IABEvents is the IDispatch event interface that ABCOMServer
 * sources. IABInterface is the method set it implements. Each member has a fixed DispId, which
 * late-bound clients use to call it.
 */
using System;
using System.Runtime.InteropServices; 

namespace MELBETIX.ABController
{
    /// <summary>
    /// COM API Events.
    /// </summary>
    [Guid("BDFDAC10-9E11-48D2-A037-8FCE118B6196"), ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IABEvents
    {
        /// <summary>
        /// Called when the entitlement has changed.
        /// </summary>
        [DispId(1)]
        void OnEntlitementChanged();
    }

    /// <summary>
    /// COM Interface
    /// </summary>
    [Guid("B8183DB8-D0B8-48F6-A612-2742B7885791"), ComVisible(true)]
    public interface IABInterface
    {
        /// <summary>
        /// With no InterfaceType attribute, this interface is exposed as dual. Changing a DispId
        /// changes what existing late-bound clients call.
        /// </summary>
        [DispId(0x10000005)]
        Int32 GetEntitlementState();

        [DispId(0x10000006)]
        Int32 GetActivationErrorCode();

        [DispId(0x10000007)]
        void OpenBrowser(
            string productGuid,
            string pageGuid);

        [DispId(0x10000009)]
        void ShowAboutUI();

        [DispId(0x10000010)]
        void ActivateFree();

        [DispId(0x10000011)]
        void ActivatePaid();

        /// <summary>
        /// An empty AppID, the default, makes the server use the host's own executable name. A GUID
        /// string selects the application by id instead.
        /// </summary>
        [DispId(0x10000012)]
        void ShowAboutUIEx(String AppID = "");

        [DispId(0x10000013)]
        Int32 GetEntitlementStateEx(String AppID = "");

        [DispId(0x10000014)]
        Int32 GetActivationErrorCodeEx(String AppID = "");

        [DispId(0x10000015)]
        void ActivateFreeEx(String AppID = "");

        [DispId(0x10000016)]
        void ActivatePaidEx(String AppID = "");
        [DispId(0x10000017)]
        String GetTrialExpirationDate();
    }
}
