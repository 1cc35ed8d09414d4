using System;
using Microsoft.Xna.Framework;

namespace SceneEditor
{
    static class Program
    {
        /// <summary>
        /// Runs the editor: the game's Initialize shows the splash and the editor window; closing
        /// either ends the program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            using (EditorGame game = new EditorGame())
            {
                game.Run();
            }
        }
    }

    /// <summary>The game hosting the editor component, with a graphics device for it.</summary>
    class EditorGame : Game
    {
        public EditorGame()
        {
            new GraphicsDeviceManager(this);
            Components.Add(new Editor(this));
        }
    }
}
