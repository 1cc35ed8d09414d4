// Stand-in for XNA Game Studio 4.0's content build task (Microsoft.Xna.Framework.Content.Pipeline.Tasks):
// builds a content project's Compile items through an importer, a processor and the compiler.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;

namespace Microsoft.Xna.Framework.Content.Pipeline.Tasks
{
    /// <summary>
    /// Builds each source asset into OutputDirectory\&lt;item path without ending&gt;.xnb (the Link
    /// metadata, if any, stands for the item path). Its Importer and Processor metadata name the
    /// classes to use; without them the importer is the one whose [ContentImporter] lists the file's
    /// ending and the processor that importer's DefaultProcessor (none passes the content through).
    /// ProcessorParameters_X metadata sets the processor's property X. Classes and writers come from
    /// this assembly and the pipeline assemblies. Each failing item is logged as an error.
    /// </summary>
    public class BuildContent : Task
    {
        [Required]
        public ITaskItem[] SourceAssets { get; set; }

        /// <summary>The content project's references: those with a HintPath, or a .dll path, are loaded.</summary>
        public ITaskItem[] PipelineAssemblies { get; set; }

        /// <summary>The content project's folder: relative paths are resolved against it.</summary>
        public string ProjectDirectory { get; set; }

        /// <summary>The folder that receives the content folder.</summary>
        [Required]
        public string ParentOutputDir { get; set; }

        /// <summary>The content folder's name (default "Content").</summary>
        public string ContentRootDirectory { get; set; }

        public override bool Execute()
        {
            List<Assembly> assemblies = new List<Assembly> { typeof(BuildContent).Assembly };
            foreach (ITaskItem reference in PipelineAssemblies ?? new ITaskItem[0])
            {
                string path = reference.GetMetadata("HintPath");
                if (string.IsNullOrEmpty(path) && reference.ItemSpec.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
                    path = reference.ItemSpec;
                if (string.IsNullOrEmpty(path))
                    continue;
                try
                {
                    assemblies.Add(Assembly.LoadFrom(FullPath(path)));
                }
                catch (Exception e)
                {
                    Log.LogError("Cannot load the pipeline assembly {0}: {1}", path, e.Message);
                }
            }
            if (Log.HasLoggedErrors)
                return false;

            List<Type> types = assemblies.SelectMany(a => a.GetTypes()).Where(t => !t.IsAbstract).ToList();
            List<ContentTypeWriter> writers = ContentWriter.FindWriters(assemblies);
            string outputDirectory = Path.Combine(FullPath(ParentOutputDir), string.IsNullOrEmpty(ContentRootDirectory) ? "Content" : ContentRootDirectory);

            foreach (ITaskItem item in SourceAssets)
            {
                string itemPath = Fix(string.IsNullOrEmpty(item.GetMetadata("Link")) ? item.ItemSpec : item.GetMetadata("Link"));
                try
                {
                    string source = FullPath(item.ItemSpec);
                    IContentImporter importer = (IContentImporter)Activator.CreateInstance(FindImporter(types, item.GetMetadata("Importer"), source));
                    object content = importer.Import(source, new ContentImporterContext());

                    string processorName = item.GetMetadata("Processor");
                    if (string.IsNullOrEmpty(processorName))
                    {
                        ContentImporterAttribute attribute = (ContentImporterAttribute)importer.GetType().GetCustomAttributes(typeof(ContentImporterAttribute), false).FirstOrDefault();
                        processorName = attribute == null ? null : attribute.DefaultProcessor;
                    }
                    if (!string.IsNullOrEmpty(processorName))
                    {
                        IContentProcessor processor = (IContentProcessor)Activator.CreateInstance(Find(types, typeof(IContentProcessor), processorName));
                        SetParameters(processor, item);
                        content = processor.Process(content, new ContentProcessorContext());
                    }

                    ContentWriter output = new ContentWriter(writers);
                    output.WriteObject(content);
                    output.Finish(Path.Combine(outputDirectory, Path.ChangeExtension(itemPath, ".xnb")));
                    Log.LogMessage(MessageImportance.Low, "Built {0}", itemPath);
                }
                catch (Exception e)
                {
                    Log.LogError(null, null, null, item.ItemSpec, 0, 0, 0, 0, "{0}: {1}", itemPath, e.Message);
                }
            }
            return !Log.HasLoggedErrors;
        }

        private static Type FindImporter(List<Type> types, string name, string source)
        {
            if (!string.IsNullOrEmpty(name))
                return Find(types, typeof(IContentImporter), name);
            string ending = Path.GetExtension(source);
            Type importer = types.FirstOrDefault(t => typeof(IContentImporter).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(ContentImporterAttribute), false)
                .Cast<ContentImporterAttribute>().Any(a => a.FileExtensions.Contains(ending, StringComparer.OrdinalIgnoreCase)));
            if (importer == null)
                throw new InvalidContentException("No importer reads " + ending + " files; name one in the Importer metadata.");
            return importer;
        }

        private static Type Find(List<Type> types, Type kind, string name)
        {
            Type type = types.FirstOrDefault(t => kind.IsAssignableFrom(t) && (t.Name == name || t.FullName == name));
            if (type == null)
                throw new InvalidContentException(string.Format("{0} \"{1}\" was not found in the pipeline assemblies.", kind == typeof(IContentImporter) ? "Importer" : "Processor", name));
            return type;
        }

        private static void SetParameters(object processor, ITaskItem item)
        {
            const string prefix = "ProcessorParameters_";
            foreach (string name in item.MetadataNames.Cast<string>().Where(n => n.StartsWith(prefix)))
            {
                PropertyInfo property = processor.GetType().GetProperty(name.Substring(prefix.Length));
                if (property == null)
                    throw new InvalidContentException(processor.GetType().Name + " has no parameter " + name.Substring(prefix.Length) + ".");
                property.SetValue(processor, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(item.GetMetadata(name)), null);
            }
        }

        private string FullPath(string path)
        {
            return Path.GetFullPath(Path.Combine(ProjectDirectory ?? "", Fix(path)));
        }

        /// <summary>Paths in project files use '\'; this turns them into the running system's separator.</summary>
        private static string Fix(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
