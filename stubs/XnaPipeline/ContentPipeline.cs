// Stand-in for XNA 4.0's content pipeline (Microsoft.Xna.Framework.Content.Pipeline): the importer and
// processor bases, their attributes and contexts, content identity and external references.
using System;

namespace Microsoft.Xna.Framework.Content.Pipeline
{
    /// <summary>The platform content is built for.</summary>
    public enum TargetPlatform
    {
        Windows,
    }

    /// <summary>Marks an importer and names the file endings it reads and its default processor.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentImporterAttribute : Attribute
    {
        public ContentImporterAttribute(params string[] fileExtensions)
        {
            FileExtensions = fileExtensions;
        }

        public string[] FileExtensions { get; private set; }
        public string DisplayName { get; set; }
        public string DefaultProcessor { get; set; }
    }

    /// <summary>Marks a processor.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentProcessorAttribute : Attribute
    {
        public string DisplayName { get; set; }
    }

    /// <summary>The untyped view of an importer the content build calls.</summary>
    internal interface IContentImporter
    {
        object Import(string filename, ContentImporterContext context);
    }

    /// <summary>The untyped view of a processor the content build calls.</summary>
    internal interface IContentProcessor
    {
        object Process(object input, ContentProcessorContext context);
    }

    /// <summary>Reads a source file into content of type T.</summary>
    public abstract class ContentImporter<T> : IContentImporter
    {
        public abstract T Import(string filename, ContentImporterContext context);

        object IContentImporter.Import(string filename, ContentImporterContext context)
        {
            return Import(filename, context);
        }
    }

    /// <summary>Turns imported content into the content that is written.</summary>
    public abstract class ContentProcessor<TInput, TOutput> : IContentProcessor
    {
        public abstract TOutput Process(TInput input, ContentProcessorContext context);

        object IContentProcessor.Process(object input, ContentProcessorContext context)
        {
            if (!(input is TInput))
                throw new InvalidContentException(string.Format("{0} expects {1}, but the importer gave {2}.",
                    GetType().Name, typeof(TInput).Name, input == null ? "null" : input.GetType().Name));
            return Process((TInput)input, context);
        }
    }

    public class ContentImporterContext
    {
    }

    public class ContentProcessorContext
    {
        public TargetPlatform TargetPlatform { get; set; }
    }

    /// <summary>Thrown by importers and processors for content they cannot handle; fails the item's build.</summary>
    public class InvalidContentException : Exception
    {
        public InvalidContentException(string message) : base(message) { }
        public InvalidContentException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>Where a piece of content came from.</summary>
    public class ContentIdentity
    {
        public ContentIdentity() { }
        public ContentIdentity(string sourceFilename) { SourceFilename = sourceFilename; }

        public string SourceFilename { get; set; }
    }

    /// <summary>Base of the pipeline's content objects.</summary>
    public class ContentItem
    {
        public string Name { get; set; }
        public ContentIdentity Identity { get; set; }
    }

    /// <summary>A reference to content in another file, e.g. a material's texture.</summary>
    public sealed class ExternalReference<T> : ContentItem
    {
        public ExternalReference() { }
        public ExternalReference(string filename) { Filename = filename; }

        /// <summary>The full path of the referenced file.</summary>
        public string Filename { get; set; }
    }
}

namespace Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate
{
    // EnginePipeline imports this namespace without using a type from it; this keeps it declared.
    internal static class IntermediateNamespace
    {
    }
}
