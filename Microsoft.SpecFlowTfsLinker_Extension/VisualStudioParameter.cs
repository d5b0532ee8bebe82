/*
 * Backs the Tools > Options page the package registers as SpecFlow TFS Linker, and shows TFS,
 * template, formatting, regex and text-replacement settings in a property grid. Each property is a
 * plain get/set over a field seeded from DefaultParameter, so an untouched page shows the default
 * values. When the command runs, the package fetches this page through GetDialogPage and copies
 * its string settings into a VsParameter. Any null or empty setting is replaced with the matching
 * DefaultParameter value, and the result goes to ServiceParameter.Instance for the rest of the
 * run.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.VisualStudio.Shell;
using Common.ParameterLocator;

namespace Microsoft.SpecFlowTfsLinker_Extension
{
    /// <summary>
    /// Deriving from DialogPage lets the shell display these public properties in its default
    /// property-grid page.
    /// </summary>
    public class VisualStudioParameter : DialogPage
    {
        /// <summary>
        /// Each field starts at its default; if the user later blanks a value, this page keeps the
        /// blank and the package's GetValue supplies the default instead, so both places must name
        /// the same DefaultParameter member.
        /// </summary>
        string _tfsServerUrl = DefaultParameter.TfsServerUrl;
        string _tfsQueryUserStory = DefaultParameter.TfsQueryUserStory;
        string _tfsWorkitemType = DefaultParameter.TfsWorkitemType;
        string _formatParameter = DefaultParameter.FormatParameter;
        string _folderName = DefaultParameter.FolderName;
        string _relativePathToStepDefinitionTemplate = DefaultParameter.RelativePathToStepDefinitionTemplate;
        string _relativePathToFeatureTemplate = DefaultParameter.RelativePathToFeatureTemplate;
        string _formatDisplayParameter = DefaultParameter.FormatDisplayParameter;
        string _inconclusiveMessage = DefaultParameter.InconclusiveMessage;
        /// <summary>
        /// The three regex settings are held as raw pattern text and are not parsed or checked in
        /// this class.
        /// </summary>
        string _regexFindParameter = DefaultParameter.RegexFindParameter;
        string _regexCleanStatement = DefaultParameter.RegexCleanStatement;
        string _regexFindStatement = DefaultParameter.RegexFindStatement;
        /// <summary>
        /// DefaultParameter builds a new list on every read, so edits to this list leave the
        /// defaults as they are.
        /// </summary>
        List<ReplaceElement> _textReplacement = DefaultParameter.TextReplacement;

        /// <summary>
        /// Category groups the property under a heading in the options grid, DisplayName is the
        /// label shown there and Description is the help text beneath it; every property below
        /// follows the same pattern.
        /// </summary>
        [Category("TFS Parameters")]
        [DisplayName("Server Name")]
        [Description("The URL of your TFS Server")]
        public string TfsServerUrl
        {
            get { return _tfsServerUrl; }
            // Stores whatever the grid passes, including an empty string; the fallback to the
            // default happens in the package's GetVisualStudioParameters.
            set { _tfsServerUrl = value; }
        }

        [Category("TFS Parameters")]
        [Description("the TFS Query to retrieve to User Story")]
        [DisplayName("User Story Query")]
        public string TfsQueryUserStory
        {
            get { return _tfsQueryUserStory; }
            set { _tfsQueryUserStory = value; }
        }

        [Category("TFS Parameters")]
        [Description("The type of Item represented in TFS for a User Story")]
        [DisplayName("Work Item Type")]
        public string TfsWorkitemType
        {
            get { return _tfsWorkitemType; }
            set { _tfsWorkitemType = value; }
        }

        /// <summary>
        /// FormatParameter and FormatDisplayParameter share a category but are separate settings;
        /// each is copied to its own VsParameter member.
        /// </summary>
        [Category("SpecFlow Method Parameters")]
        [DisplayName("Format Parameter")]
        [Description("Represent the replacement statement for a parameter")]
        public string FormatParameter
        {
            get { return _formatParameter; }
            set { _formatParameter = value; }
        }

        [Category("Visual Studio Add-in parameters")]
        [DisplayName("Generated folder Name")]
        [Description("The format of the generated Specflow folder in the Visual Studio solution")]
        public string FolderName
        {
            get { return _folderName; }
            set { _folderName = value; }
        }

        [Category("SpecFlow Generated files")]
        [DisplayName("StepDefinition Template")]
        [Description("The relative path to retrieve the StepDefinition template T4")]
        public string RelativePathToStepDefinitionTemplate
        {
            get { return _relativePathToStepDefinitionTemplate; }
            set { _relativePathToStepDefinitionTemplate = value; }
        }

        [Category("SpecFlow Generated files")]
        [DisplayName("Feature Template")]
        [Description("The relative path to retrieve the Feature template T4")]
        public string RelativePathToFeatureTemplate
        {
            get { return _relativePathToFeatureTemplate; }
            set { _relativePathToFeatureTemplate = value; }
        }

        [Category("SpecFlow Method Parameters")]
        [DisplayName("Display Parameter Format")]
        [Description("The format for the parameter in the SpecFlow Method")]
        public string FormatDisplayParameter
        {
            get { return _formatDisplayParameter; }
            set { _formatDisplayParameter = value; }
        }

        [Category("SpecFlow Method Parameters")]
        [DisplayName("Inconclusive Message")]
        [Description("The inconclusive message displayed in each non implement generated method")]
        public string InconclusiveMessage
        {
            get { return _inconclusiveMessage; }
            set { _inconclusiveMessage = value; }
        }

        [Category("Regex")]
        [DisplayName("Find Parameter Regex")]
        [Description("The regex used to extract parameters")]
        public string RegexFindParameter
        {
            get { return _regexFindParameter; }
            set { _regexFindParameter = value; }
        }

        [Category("Regex")]
        [DisplayName("Clean statement Regex")]
        [Description("The regex used to clean each statement")]
        public string RegexCleanStatement
        {
            get { return _regexCleanStatement; }
            set { _regexCleanStatement = value; }
        }

        [Category("Regex")]
        [DisplayName("Find statement Regex")]
        [Description("The regex used to find each statement")]
        public string RegexFindStatement
        {
            get { return _regexFindStatement; }
            set { _regexFindStatement = value; }
        }

        [Category("Text Replacment")]
        [DisplayName("Replace test")]
        [Description("Replace word or char to another")]
        public List<ReplaceElement> TextReplacement
        {
            // The getter returns the stored list itself rather than a copy, so any caller that
            // changes it changes this page's value; the setter replaces the whole list.
            get { return _textReplacement; }
            set { _textReplacement = value; }
        }
    }
}
