// Stand-in for XNA 4.0 (Microsoft.Xna.Framework): Game and its service container. No game window is
// shown; Run initializes the components, then runs Update and Draw about 60 times a second on the
// Windows Forms message loop until Exit is called.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework
{
    /// <summary>Hosts the components and runs the update/draw loop.</summary>
    public class Game : IDisposable
    {
        private bool exiting, running, inTick;
        private Timer timer;

        public Game()
        {
            Services = new GameServiceContainer();
            Components = new GameComponentCollection();
        }

        public GameServiceContainer Services { get; private set; }
        public GameComponentCollection Components { get; private set; }
        public bool IsMouseVisible { get; set; }

        /// <summary>The device of the registered IGraphicsDeviceService (see GraphicsDeviceManager), or null.</summary>
        public GraphicsDevice GraphicsDevice
        {
            get
            {
                var service = (IGraphicsDeviceService)Services.GetService(typeof(IGraphicsDeviceService));
                return service == null ? null : service.GraphicsDevice;
            }
        }

        /// <summary>
        /// Initializes the game, then, unless Exit was called, ticks Update and Draw on the Windows
        /// Forms message loop until Exit. GameTime carries the real elapsed time.
        /// </summary>
        public void Run()
        {
            Keyboard.Install();
            Initialize();
            if (exiting)
                return;
            Stopwatch clock = Stopwatch.StartNew();
            TimeSpan last = TimeSpan.Zero;
            // Mono's timer adds about 5-12 ms to each interval: 10 ms gives about 60 ticks a second.
            timer = new Timer { Interval = 10 };
            timer.Tick += delegate
            {
                // A modal dialog opened from Update keeps the timer ticking; no nested frames.
                if (inTick || exiting)
                    return;
                inTick = true;
                try
                {
                    TimeSpan now = clock.Elapsed;
                    var time = new GameTime(now, now - last);
                    last = now;
                    Update(time);
                    if (!exiting)
                        Draw(time);
                }
                finally
                {
                    inTick = false;
                }
            };
            running = true;
            timer.Start();
            try
            {
                Application.Run();
            }
            finally
            {
                running = false;
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>Ends the loop of Run; when called before the loop starts, Run returns after Initialize.</summary>
        public void Exit()
        {
            exiting = true;
            if (running)
            {
                timer.Stop();
                Application.ExitThread();
            }
        }

        /// <summary>Initializes every component.</summary>
        protected virtual void Initialize()
        {
            foreach (GameComponent component in Components.ToArray())
                component.Initialize();
        }

        /// <summary>Updates the enabled components.</summary>
        protected virtual void Update(GameTime gameTime)
        {
            foreach (GameComponent component in Components.ToArray())
                if (component.Enabled)
                    component.Update(gameTime);
        }

        /// <summary>Draws the visible drawable components.</summary>
        protected virtual void Draw(GameTime gameTime)
        {
            foreach (DrawableGameComponent component in Components.OfType<DrawableGameComponent>().ToArray())
                if (component.Visible)
                    component.Draw(gameTime);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;
            foreach (GameComponent component in Components.ToArray())
                component.Dispose();
            var service = Services.GetService(typeof(IGraphicsDeviceService)) as IDisposable;
            if (service != null)
                service.Dispose();
        }
    }

    /// <summary>A type-keyed service registry.</summary>
    public class GameServiceContainer : IServiceProvider
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public void AddService(Type type, object provider)
        {
            services.Add(type, provider);
        }

        public object GetService(Type type)
        {
            object service;
            services.TryGetValue(type, out service);
            return service;
        }
    }

    /// <summary>The components of a game, in the order they were added.</summary>
    public sealed class GameComponentCollection : Collection<GameComponent>
    {
    }
}
