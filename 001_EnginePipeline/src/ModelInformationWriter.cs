/*
 * Serializes a ModelInformation into the xnb stream as a texture-path count, then each original
 * and relative path as a pair, then a vertex count followed by each Vector3, and names the runtime
 * reader that must read this layout back in the same order.
 */
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
using Microsoft.Xna.Framework.Content.Pipeline;

namespace EnginePipeline
{
    /// <summary>
    /// ContentTypeWriter that turns the ModelInformation class into a
    /// stream of bytes that is saved to the xnb file.
    /// </summary>
    [ContentTypeWriter]
    public class ModelInformationWriter : ContentTypeWriter<SceneEngine.ModelInformation>
    {
        protected override void Write(ContentWriter output, SceneEngine.ModelInformation value)
        {
            output.Write(value.OriginalTexturePaths.Count);
            if (value.OriginalTexturePaths.Count > 0)
            {
                for (int i = 0; i < value.OriginalTexturePaths.Count; i++)
                {
                    output.Write(value.OriginalTexturePaths[i]);
                    // The relative list is read with the original list's index, so both lists must
                    // be at least as long as the original list.
                    output.Write(value.RelativeTexturePaths[i]);
                }
            }
            output.Write(value.Vertices.Count);
            if (value.Vertices.Count > 0)
            {
                foreach (Microsoft.Xna.Framework.Vector3 vertex in value.Vertices)
                {
                    output.Write(vertex);
                }
            }
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "SceneEngine.ModelInformationReader, SceneEngine";
        }
    }
}
