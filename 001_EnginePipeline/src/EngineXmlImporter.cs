/*
 * Loads a .xml content file into an XmlDocument for the content pipeline, keeping the file stream
 * open only while the document loads.
 */
using System.Xml;
using System.IO;
using Microsoft.Xna.Framework.Content.Pipeline;

namespace EnginePipeline
{
    [ContentImporter(".xml", DisplayName = "Xml Importer")]
    public class EngineXmlImporter : ContentImporter<XmlDocument>
    {
        public override XmlDocument Import(string fileName, ContentImporterContext context)
        {
            XmlDocument xml = new XmlDocument();
            // With no resolver, external DTDs and entities named in the file are not fetched.
            xml.XmlResolver = null;
            using (FileStream f = new FileStream(fileName, FileMode.Open))
            {
                xml.Load(f);
            }
            return xml;
        }
    }
}
