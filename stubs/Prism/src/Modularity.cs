// Stand-in for Prism 4's module contract and its MEF export (Microsoft.Practices.Prism.Modularity,
// Microsoft.Practices.Prism.MefExtensions.Modularity): only the members this suite calls.
using System;
using System.ComponentModel.Composition;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }
}

namespace Microsoft.Practices.Prism.MefExtensions.Modularity
{
    /// <summary>
    /// Exports the module as IModule, so a host finds it with GetExportedValues&lt;IModule&gt;().
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ModuleExportAttribute : ExportAttribute
    {
        public ModuleExportAttribute(Type moduleType)
            : base(typeof(Microsoft.Practices.Prism.Modularity.IModule))
        {
        }
    }
}
