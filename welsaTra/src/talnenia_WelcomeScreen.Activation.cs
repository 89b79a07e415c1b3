using System;
using talnenia.SDK.Helper;
using welsaTra.ModelHelper;

namespace welsaTra
{
    public partial class Talnenia_WelcomeScreen
    {
        /// <summary>
        /// After an activation the screen has done its job: it closes once the entitlement is no
        /// longer unlicensed.
        /// </summary>
        public void AdjustBrowserTimeLable()
        {
            try
            {
                int? state = dashboard?.ABControllerInstance?.GetEntitlementState();
                if (state.HasValue && state.Value != (int)EnumHelper.TalneniaVersion.Unlicensed)
                    Close();
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_WelcomeScreen => AdjustBrowserTimeLable");
            }
        }
    }
}
