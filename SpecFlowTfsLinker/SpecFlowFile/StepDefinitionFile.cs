/*
 * Describes the step-definition source file of a story, named SpecFlow_{Id}.cs and rendered from
 * the configured step-definition template.
 */
using System.Collections.Generic;
using Common;
using Common.ParameterLocator;
using SpecFlowTfsLinker.Entities;

namespace SpecFlowTfsLinker.SpecFlowFile
{
    public class StepDefinitionFile : SpecFlowFile
    {
        public StepDefinitionFile(UserStory us) : base(us)
        {
        }

        public override string FileName
        {
            get { return string.Format("{0}.cs", FolderName); }
        }

        public override string TemplateName
        {
            get { return ServiceParameter.Instance.Parameter.RelativePathToStepDefinitionTemplate; }
        }

        public override Dictionary<string, object> TemplateArguments
        {
            // Passes the whole story under the resource-defined key and the whole configuration
            // object under "Parameters", so the template can read both directly.
            get
            {
                return new Dictionary<string, object>()
                {
                    {Resource.SpecFlowFile_Parameter_US, Us},
                    {"Parameters", ServiceParameter.Instance.Parameter}
                };
            }
        }
    }
}
