// STAND-IN for Visual Studio's T4 service (Microsoft.VisualStudio.TextTemplating.VSHost), which runs
// only inside Visual Studio. The work is handed to the T4 engine of the NuGet package
// Mono.TextTemplating, whose TemplateGenerator is also the session host. Only the members that this
// project calls.
using System;
using System.CodeDom.Compiler;
using Mono.TextTemplating;

namespace Microsoft.VisualStudio.TextTemplating.VSHost
{
    /// <summary>
    /// The service type under which the host serves the T4 service.
    /// </summary>
    public interface STextTemplating
    {
    }

    public interface ITextTemplating
    {
        string ProcessTemplate(string inputFile, string content, ITextTemplatingCallback callback);
    }

    public interface ITextTemplatingCallback
    {
        void ErrorCallback(bool warning, string message, int line, int column);
    }

    public class TextTemplatingService : TemplateGenerator, ITextTemplating, STextTemplating
    {
        public TextTemplatingService()
        {
            // Assembly names in a template are found in the running program's folder.
            ReferencePaths.Add(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// Runs the template with the current session and gives its output; errors and warnings go
        /// to the callback where one is given.
        /// </summary>
        public string ProcessTemplate(string inputFile, string content, ITextTemplatingCallback callback)
        {
            var result = ProcessTemplateAsync(inputFile, content, inputFile).GetAwaiter().GetResult();
            if (callback != null)
            {
                foreach (CompilerError error in Errors)
                {
                    callback.ErrorCallback(error.IsWarning, error.ErrorText, error.Line, error.Column);
                }
            }
            return result.content;
        }
    }
}
