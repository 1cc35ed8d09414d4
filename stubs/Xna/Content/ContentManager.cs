// Stand-in for XNA 4.0 (Microsoft.Xna.Framework.Content): the content manager. It loads the .xnb files
// that the content pipeline stand-in writes (format: /tmp/contracts.md section 1, summarised on
// ContentReader), each asset once per manager.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>Loads compiled assets from RootDirectory and keeps them until Unload.</summary>
    public class ContentManager : IDisposable
    {
        private readonly Dictionary<string, object> loaded = new Dictionary<string, object>();

        public ContentManager(IServiceProvider serviceProvider)
            : this(serviceProvider, string.Empty)
        {
        }

        public ContentManager(IServiceProvider serviceProvider, string rootDirectory)
        {
            if (serviceProvider == null)
                throw new ArgumentNullException("serviceProvider");
            ServiceProvider = serviceProvider;
            RootDirectory = rootDirectory;
        }

        public IServiceProvider ServiceProvider { get; private set; }
        public string RootDirectory { get; set; }

        /// <summary>
        /// Loads RootDirectory/assetName.xnb (names may use '\' or '/'), or returns the asset this
        /// manager already loaded under that name.
        /// </summary>
        public virtual T Load<T>(string assetName)
        {
            string key = assetName.Replace('\\', '/');
            object asset;
            if (!loaded.TryGetValue(key, out asset))
            {
                asset = ReadAsset<T>(assetName);
                loaded.Add(key, asset);
            }
            return (T)asset;
        }

        protected T ReadAsset<T>(string assetName)
        {
            string path = Path.Combine(RootDirectory ?? string.Empty, assetName.Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar) + ".xnb");
            if (!File.Exists(path))
                throw new FileNotFoundException("Error loading \"" + assetName + "\". File not found.", path);
            try
            {
                using (Stream stream = File.OpenRead(path))
                using (var reader = new ContentReader(this, stream, assetName))
                    return reader.ReadAsset<T>();
            }
            catch (Exception e) when (!(e is FileNotFoundException))
            {
                throw new InvalidOperationException("Error loading \"" + assetName + "\": " + e.Message, e);
            }
        }

        /// <summary>Disposes the loaded assets that are disposable and forgets them all.</summary>
        public virtual void Unload()
        {
            foreach (object asset in loaded.Values)
            {
                var disposable = asset as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
            loaded.Clear();
        }

        public void Dispose()
        {
            Unload();
        }
    }
}
