using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Build.Construction;
using Microsoft.Build.Evaluation;
using Microsoft.Build.Execution;
using Microsoft.Build.Framework;

namespace SceneEditor
{
    /// <summary>
    /// Builds the model files the editor imports through the content build: an in-memory content
    /// project that imports the content pipeline targets beside the program and references the
    /// EnginePipeline.dll there. The built assets go to OutputDirectory, a temporary folder, under
    /// their asset names.
    /// </summary>
    public class ContentBuilder
    {
        private static int builders;
        private readonly ProjectRootElement project;
        private readonly List<ProjectItemElement> items = new List<ProjectItemElement>();

        public ContentBuilder()
        {
            string buildDirectory = Path.Combine(Path.GetTempPath(), "SceneEditorContent",
                Process.GetCurrentProcess().Id + "-" + Interlocked.Increment(ref builders));
            Directory.CreateDirectory(buildDirectory);
            OutputDirectory = Path.Combine(buildDirectory, "bin", "Content");

            string programDirectory = AppDomain.CurrentDomain.BaseDirectory;
            project = ProjectRootElement.Create();
            project.FullPath = Path.Combine(buildDirectory, "Content.contentproj");
            project.AddProperty("ParentOutputDir", Path.Combine(buildDirectory, "bin") + Path.DirectorySeparatorChar);
            project.AddItem("Reference", "EnginePipeline", new Dictionary<string, string> { { "HintPath", Path.Combine(programDirectory, "EnginePipeline.dll") } });
            project.AddImport(Path.Combine(programDirectory, "Microsoft.Xna.GameStudio.ContentPipeline.targets"));
        }

        /// <summary>The folder the built assets go to: the root for a ContentManager.</summary>
        public string OutputDirectory { get; private set; }

        /// <summary>
        /// Queues a file to build as assetName (a path under OutputDirectory without ending). A null
        /// importer or processor leaves the choice to the file's ending.
        /// </summary>
        public void Add(string file, string assetName, string importer, string processor)
        {
            Dictionary<string, string> metadata = new Dictionary<string, string>();
            metadata["Link"] = assetName + Path.GetExtension(file);
            metadata["Name"] = Path.GetFileName(assetName);
            if (importer != null)
                metadata["Importer"] = importer;
            if (processor != null)
                metadata["Processor"] = processor;
            items.Add(project.AddItem("Compile", ProjectCollection.Escape(Path.GetFullPath(file)), metadata));
        }

        /// <summary>
        /// Builds the queued files in one batch and empties the queue. Returns the build's error text,
        /// or an empty string when it succeeded. baseImportPath is the folder the files were imported
        /// into; their asset names already begin with it. Built files are added to the game's content
        /// project (EditorGlobals) under their asset names, so its own build keeps them.
        /// </summary>
        public string Build(string baseImportPath)
        {
            ErrorLogger logger = new ErrorLogger();
            BuildParameters parameters = new BuildParameters(ProjectCollection.GlobalProjectCollection);
            parameters.Loggers = new ILogger[] { logger };
            BuildResult result = BuildManager.DefaultBuildManager.Build(parameters,
                new BuildRequestData(new ProjectInstance(project), new string[0]));

            foreach (ProjectItemElement item in items)
            {
                if (result.OverallResult == BuildResultCode.Success)
                    EditorGlobals.AddContentItem(Metadata(item, "Name"), Metadata(item, "Link"), Metadata(item, "Importer"), Metadata(item, "Processor"));
                item.Parent.RemoveChild(item);
            }
            items.Clear();

            if (result.OverallResult == BuildResultCode.Success)
                return string.Empty;
            if (logger.Errors.Count == 0)
                return result.Exception != null ? result.Exception.Message : "The content build failed.";
            return string.Join("\n", logger.Errors.ToArray());
        }

        static string Metadata(ProjectItemElement item, string name)
        {
            return item.Metadata.Where(m => m.Name == name).Select(m => m.Value).FirstOrDefault();
        }
    }
}
