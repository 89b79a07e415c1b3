/*
 * Marks view classes for MEF export, and MetadataAttribute turns ViewName and RegionName into
 * export metadata.
 */
using System;
using System.ComponentModel.Composition;

namespace talnenia.Infrastructure
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [MetadataAttribute]
    public class ViewExportAttribute : ExportAttribute, IViewRegionRegistration
    {
        public ViewExportAttribute()
            : base(typeof(object))
        {
        }

        public ViewExportAttribute(string viewName)
            : base(viewName, typeof(object))
        {
        }

        /// <summary>
        /// Returns the contract name given to the base, so a view exported by name is imported
        /// under that same name.
        /// </summary>
        public string ViewName { get { return this.ContractName; } }

        public string RegionName { get; set; }
    }
}
