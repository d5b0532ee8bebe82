/*
 * Stores each IParameter setting in a plain auto-property with no defaults, so every value is null
 * until assigned, unlike UnitTestParameter, which reads DefaultParameter. The Serializable
 * attribute lets a filled instance be written out and read back with its values.
 */
using System;

namespace Common.ParameterLocator
{
    [Serializable]
    public class VsParameter : IParameter
    {
        public string TfsServerUrl { get; set; }

        public string TfsWorkitemType { get; set; }

        public string TfsQueryUserStory { get; set; }

        public string FormatParameter { get; set; }

        public string FolderName { get; set; }

        public string RelativePathToStepDefinitionTemplate { get; set; }

        public string RelativePathToFeatureTemplate { get; set; }

        public string FormatDisplayParameter { get; set; }

        public string RegexFindParameter { get; set; }

        public string RegexCleanStatement { get; set; }

        public string RegexFindStatement { get; set; }

        public string InconclusiveMessage { get; set; }
    }
}
