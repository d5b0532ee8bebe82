/*
 * Holds the built-in configuration as static properties that return constants: a
 * typographic-character replacement table, the work item query and type, folder and template path
 * formats, and the regular expressions that find Gherkin statements and quoted parameters.
 * UnitTestParameter reads its IParameter values straight from here, while VsParameter keeps its
 * own assignable copies.
 */
using System.Collections.Generic;

namespace Common.ParameterLocator
{
    public static class DefaultParameter
    {
        public static List<ReplaceElement> TextReplacement
        {
            get
            {
                // A new list is built on every read, so a caller that adds, removes or edits
                // entries changes only its own copy.
                return new List<ReplaceElement>
                {
                    new ReplaceElement
                    {
                        // Each From is a single typographic quote or ellipsis (codes 130 to 148 in
                        // Windows-1252), mapped to a plain quote, double quote or three dots.
                        From = ((char) 0x201A).ToString(),
                        To = @"'"
                    },
                    new ReplaceElement
                    {
                        From = ((char) 0x201E).ToString(),
                        To = @""""
                    },
                    new ReplaceElement
                    {
                        From = ((char) 0x2026).ToString(),
                        To = @"..."
                    },
                    new ReplaceElement
                    {
                        From = ((char) 0x2018).ToString(),
                        To = @"'"
                    },
                    new ReplaceElement
                    {
                        From = ((char) 0x2019).ToString(),
                        To = @"'"
                    },
                    new ReplaceElement
                    {
                        From = ((char) 0x201C).ToString(),
                        To = @""""
                    },
                    new ReplaceElement
                    {
                        From = ((char) 0x201D).ToString(),
                        To = @""""
                    }
                };
            }
        }

        public static string InconclusiveMessage
        {
            get { return "Method is not (yet) implemented"; }
        }

        public static string TfsServerUrl
        {
            get { return "http://tfs-server.example:8080/tfs"; }
        }

        public static string TfsWorkitemType
        {
            get { return "Récit utilisateur"; }
        }

        public static string TfsQueryUserStory
        {
            // {0} takes the work item type and {1} the team project, and string.Format places both
            // inside single-quoted WIQL literals.
            get { return @"Select [System.WorkItemType], [System.Title] From WorkItems Where [System.WorkItemType] = '{0}' and [System.TeamProject] ='{1}'"; }
        }

        public static string FormatParameter
        {
            // Read as a regular expression, the greedy .* spans from the first to the last double
            // quote, so on say "a" and "b" it captures a" and "b as one group.
            get { return "\"(.*)\""; }
        }

        public static string FolderName
        {
            // {0} takes the user story's id to name the generated folder, e.g. 42 gives "SpecFlow_42".
            get { return "SpecFlow_{0}"; }
        }

        public static string RelativePathToStepDefinitionTemplate
        {
            get { return @"T4HelperClasses\StepDefinitionTemplate.t4"; }
        }

        public static string RelativePathToFeatureTemplate
        {
            get { return @"T4HelperClasses\FeatureTemplate.t4"; }
        }

        public static string FormatDisplayParameter
        {
            // string.Format("{0} var{1}", "string", 2) yields "string var2".
            get { return "{0} var{1}"; }
        }

        public static string RegexFindParameter
        {
            // Because the group excludes quotes, each quoted span is a separate match: say "a" and
            // "b" gives two matches capturing a and b, and "" captures an empty string.
            get { return "\"([^\"]*)\""; }
        }

        public static string RegexCleanStatement
        {
            // Each alternative is anchored to the start and matches only the keyword, not the
            // space after it; without case-insensitive options, "given" does not match.
            get { return @"^Given|^When|^Then|^And"; }
        }

        public static string RegexFindStatement
        {
            get { return @"^Given (.*)|^When (.*)|^Then (.*)|^And (.*)"; }
        }
    }
}
