/*
 * Describes the feature file of a story, named SpecFlow_{Id}.feature and rendered from the
 * configured feature template with a single Content argument; Id 12 gives SpecFlow_12.feature.
 */
using System.Collections.Generic;
using Common.ParameterLocator;
using SpecFlowTfsLinker.Entities;
using SpecFlowTfsLinker.Printer;

namespace SpecFlowTfsLinker.SpecFlowFile
{
    public class FeatureFile : SpecFlowFile
    {
        public FeatureFile(UserStory us)
            : base(us)
        {
        }

        public override string FileName
        {
            get { return string.Format("{0}.feature", FolderName); }
        }

        public override string TemplateName
        {
            get { return ServiceParameter.Instance.Parameter.RelativePathToFeatureTemplate; }
        }

        public override Dictionary<string, object> TemplateArguments
        {
            // The content is rebuilt by a FeaturePrinter on every read.
            get { return new Dictionary<string, object>() {{"Content", new FeaturePrinter(Us).Display()}}; }
        }
    }
}
