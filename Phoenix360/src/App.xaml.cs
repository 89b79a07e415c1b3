/*
 * Registers a shared handler for failed assembly loads when the application object is constructed.
 */
using System;
using Phoenix360.Shared;

namespace Phoenix360
{
    public partial class App
    {
        private const uint SW_RESTORE = 9;

        public App()
        {
            // Subscribing here means any later assembly load that fails in this domain reaches the
            // handler.
            AppDomain.CurrentDomain.AssemblyResolve += SharedHelper.AppResolveEventHandler;
        }
    }
}
