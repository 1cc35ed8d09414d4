// Stand-in for XNA 4.0 (Microsoft.Xna.Framework): game components, GameTime, and the graphics device
// manager, which creates the plain stand-in GraphicsDevice (800x600 back buffer) at once.
using System;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    /// <summary>A part of a game that is initialized and updated by it.</summary>
    public class GameComponent : IDisposable
    {
        public GameComponent(Game game)
        {
            Game = game;
            Enabled = true;
        }

        public Game Game { get; private set; }

        /// <summary>When false, the game does not call Update.</summary>
        public bool Enabled { get; set; }

        public virtual void Initialize()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    /// <summary>A component that is also drawn.</summary>
    public class DrawableGameComponent : GameComponent
    {
        public DrawableGameComponent(Game game)
            : base(game)
        {
            Visible = true;
        }

        /// <summary>When false, the game does not call Draw.</summary>
        public bool Visible { get; set; }

        public GraphicsDevice GraphicsDevice
        {
            get { return Game.GraphicsDevice; }
        }

        public virtual void Draw(GameTime gameTime)
        {
        }
    }

    /// <summary>Time since the loop started and since the previous frame.</summary>
    public class GameTime
    {
        public GameTime()
        {
        }

        public GameTime(TimeSpan totalGameTime, TimeSpan elapsedGameTime)
        {
            TotalGameTime = totalGameTime;
            ElapsedGameTime = elapsedGameTime;
        }

        public TimeSpan TotalGameTime { get; set; }
        public TimeSpan ElapsedGameTime { get; set; }
    }

    /// <summary>Gives access to the graphics device.</summary>
    public interface IGraphicsDeviceService
    {
        GraphicsDevice GraphicsDevice { get; }
    }

    /// <summary>Creates the game's graphics device and registers itself as its IGraphicsDeviceService.</summary>
    public class GraphicsDeviceManager : IGraphicsDeviceService, IDisposable
    {
        public GraphicsDeviceManager(Game game)
        {
            GraphicsDevice = new GraphicsDevice(new PresentationParameters { BackBufferWidth = 800, BackBufferHeight = 600 });
            game.Services.AddService(typeof(IGraphicsDeviceService), this);
        }

        public GraphicsDevice GraphicsDevice { get; private set; }

        public void Dispose()
        {
            GraphicsDevice.Dispose();
        }
    }
}
