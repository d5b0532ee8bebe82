/*
 * Groups the feature file and the step-definition file for one story. Its FolderName comes from
 * the configured format with the id as {0}, which is separate from the SpecFlow_{Id} folder the
 * files use themselves.
 */
using Common.ParameterLocator;
using SpecFlowTfsLinker.Entities;
using SpecFlowTfsLinker.SpecFlowFile;

namespace SpecFlowTfsLinker.Tools
{
    public class SpecFlowVsHelper
    {
        public string FolderName
        {
            get { return string.Format(ServiceParameter.Instance.Parameter.FolderName, _us.Id); }
        }

        public ISpecFlowFile FeatureFile { get; set; }
        public ISpecFlowFile StepDefinitionFile { get; set; }

        private readonly UserStory _us;

        public SpecFlowVsHelper(UserStory us)
        {
            _us = us;
            FeatureFile = new FeatureFile(us);
            StepDefinitionFile = new StepDefinitionFile(us);
        }
    }
}
