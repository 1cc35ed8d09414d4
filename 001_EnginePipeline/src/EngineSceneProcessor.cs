using System.Xml;
using Microsoft.Xna.Framework.Content.Pipeline;

namespace EnginePipeline
{
    /// <summary>
    /// Processor the splash names for scene files (imported by EngineXmlImporter): the scene is kept as
    /// its XML text, written as a string asset.
    /// </summary>
    [ContentProcessor(DisplayName = "Scene - Scene Editor")]
    public class EngineSceneProcessor : ContentProcessor<XmlDocument, string>
    {
        public override string Process(XmlDocument input, ContentProcessorContext context)
        {
            return input.OuterXml;
        }
    }
}
