/*
 * Subclass of GraphicsDeviceControl with an empty constructor. PreviewControl builds on it for its
 * drawing.
 */
using SceneEngine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using Microsoft.Xna.Framework;
using EngineGlobals = SceneEngine.EngineGlobals;
using Microsoft.Xna.Framework.Audio;

namespace SceneEditor.UI
{
    public class ViewportControl : GraphicsDeviceControl
    {
        public ViewportControl()
        {
        }
    }
}
