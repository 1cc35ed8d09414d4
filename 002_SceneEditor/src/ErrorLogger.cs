/*
 * Collects the message of each error event a build raises into Errors, which ContentBuilder.Build
 * joins into its returned error text.
 */
using System.Collections.Generic;
using Microsoft.Build.Framework;

namespace SceneEditor
{
    /// <summary>
    /// MSBuild logger that collects the build's error messages.
    /// </summary>
    public class ErrorLogger : ILogger
    {
        public ErrorLogger()
        {
            Errors = new List<string>();
        }

        public List<string> Errors { get; private set; }

        public LoggerVerbosity Verbosity { get; set; }

        public string Parameters { get; set; }

        public void Initialize(IEventSource eventSource)
        {
            // Only errors are kept; warnings and other messages are not recorded, whatever
            // Verbosity is set to.
            eventSource.ErrorRaised += (sender, e) => Errors.Add(e.Message);
        }

        public void Shutdown()
        {
        }
    }
}
