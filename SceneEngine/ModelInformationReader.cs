using Microsoft.Xna.Framework.Content;

namespace SceneEngine
{
    /// <summary>
    /// Reads what EnginePipeline's ModelInformationWriter writes: the path pairs, then the
    /// vertices. The writer names this class as "SceneEngine.ModelInformationReader, SceneEngine".
    /// </summary>
    public class ModelInformationReader : ContentTypeReader<ModelInformation>
    {
        protected override ModelInformation Read(ContentReader input, ModelInformation existingInstance)
        {
            ModelInformation info = existingInstance ?? new ModelInformation();
            int count = input.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                info.OriginalTexturePaths.Add(input.ReadString());
                info.RelativeTexturePaths.Add(input.ReadString());
            }
            count = input.ReadInt32();
            for (int i = 0; i < count; i++)
                info.Vertices.Add(input.ReadVector3());
            return info;
        }
    }
}
