/*
 * Makes the infrastructure assembly a Prism module that MEF discovers through its export. The
 * constructor and Initialize are empty, so loading the module has no side effects.
 */
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;

namespace talnenia.Infrastructure
{
    [ModuleExport(typeof(InfrastructureModule))]
    public class InfrastructureModule : IModule
    {
        [ImportingConstructor]
        public InfrastructureModule()
        {
        }

        public void Initialize()
        {
        }
    }
}
