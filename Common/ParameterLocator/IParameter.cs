/*
 * Declares the twelve settable configuration strings; UnitTestParameter returns fixed defaults and
 * rejects assignment, while VsParameter stores whatever is assigned.
 */
namespace Common.ParameterLocator
{
    public interface IParameter
    {
        string TfsServerUrl { get; set; }
        string TfsWorkitemType { get; set; }
        string TfsQueryUserStory { get; set; }
        string FolderName { get; set; }
        string RelativePathToStepDefinitionTemplate { get; set; }
        string RelativePathToFeatureTemplate { get; set; }
        string FormatDisplayParameter { get; set; }
        string RegexFindParameter { get; set; }
        string RegexCleanStatement { get; set; }
        string RegexFindStatement { get; set; }
        string InconclusiveMessage { get; set; }
        string FormatParameter { get; set; }
    }
}
