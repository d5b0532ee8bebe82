/*
 * Shared base for the generated files of one story; the folder name and the path both derive from
 * the story id.
 */
using System.Collections.Generic;
using System.IO;
using SpecFlowTfsLinker.Entities;

namespace SpecFlowTfsLinker.SpecFlowFile
{
    public abstract class SpecFlowFile : ISpecFlowFile
    {
        protected readonly UserStory Us;

        public abstract string FileName { get; }
        public abstract string TemplateName { get; }
        public abstract Dictionary<string, object> TemplateArguments { get; }

        protected SpecFlowFile(UserStory us)
        {
            Us = us;
        }

        protected string FolderName
        {
            get { return string.Format("SpecFlow_{0}", Us.Id); }
        }

        public string VirtualPath
        {
            // For Id 12 and a feature file this gives SpecFlow_12 joined to SpecFlow_12.feature
            // with the platform path separator.
            get { return Path.Combine(FolderName, FileName); }
        }
    }
}
