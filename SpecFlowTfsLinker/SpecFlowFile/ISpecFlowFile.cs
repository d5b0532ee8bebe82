/*
 * Where a generated file goes, its name, its template and the template's values.
 */
using System.Collections.Generic;

namespace SpecFlowTfsLinker.SpecFlowFile
{
    public interface ISpecFlowFile
    {
        string VirtualPath { get; }
        string FileName { get; }
        string TemplateName { get; }
        Dictionary<string, object> TemplateArguments { get; }
    }
}
