/*
 * Maps Prism log categories and priorities onto the controller's own enums and forwards each
 * exception entry to Controller.Log, which passes it on only once its exception hook is set.
 */
using System;
using Microsoft.Practices.Prism.Logging;
using talnenia.Controller;

namespace talnenia.SDKModels
{
    /// <summary>
    /// The models' log: hands each entry on to the controller's log.
    /// </summary>
    public static class Logging
    {
        public static void Log(string method, Exception ex, Category category, Priority priority, bool includeStackTrace = false)
        {
            // Any category but Exception becomes Debug, and any priority but High or Medium
            // becomes Low.
            Controller.Controller.Log(method, ex,
                category == Category.Exception ? LogCategory.Exception : LogCategory.Debug,
                priority == Priority.High ? LogPriority.High : priority == Priority.Medium ? LogPriority.Medium : LogPriority.Low,
                includeStackTrace);
        }
    }
}
