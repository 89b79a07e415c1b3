using System;
using System.IO;
using System.Reflection;
using talnenia.Common;

namespace Phoenix360.Shared
{
    public static class SharedHelper
    {
        /// <summary>
        /// Loads an assembly that is not beside the executable from the ActiveCore folder, where
        /// the suite's shared libraries are installed. Null when it is not there either.
        /// </summary>
        public static Assembly AppResolveEventHandler(object sender, ResolveEventArgs args)
        {
            string path = Path.Combine(AppProperties.Instance.ActiveCoreFilesFolder, new AssemblyName(args.Name).Name + ".dll");
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }
    }
}
