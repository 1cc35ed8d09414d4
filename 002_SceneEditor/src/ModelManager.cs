using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using SceneEngine;

namespace SceneEditor
{
    /// <summary>
    /// The game's models that objects are placed from, keyed by their content path without ending
    /// (e.g. Models\box, with the platform's directory separator), as the asset tree shows them.
    /// </summary>
    public class ModelManager
    {
        public Dictionary<string, Model> Models { get; private set; }

        /// <summary>
        /// Loads the models of the game's built content (&lt;OutDir&gt;/Content, the root of
        /// EngineGlobals.Content, which scenes load from too) and makes this the manager
        /// EditorGlobals.ModelManager hands to the preview.
        /// </summary>
        public ModelManager(BackgroundWorker worker)
        {
            Models = new Dictionary<string, Model>();
            EditorGlobals.ModelManager = this;
            Load(EngineGlobals.Content, EngineGlobals.Content.RootDirectory, worker);
        }

        /// <summary>
        /// Loads the models compiled into dir, the root of EditorGlobals.BuiltContent (the
        /// ContentBuilder's output), reporting progress to the worker.
        /// </summary>
        public void LoadModelsFromDirectory(string dir, BackgroundWorker worker)
        {
            Load(EditorGlobals.BuiltContent, dir, worker);
        }

        public void RemoveModel(string key)
        {
            Models.Remove(key);
        }

        /// <summary>
        /// Loads every compiled file (.xnb) under dir, the content manager's root, whose source is a
        /// model (.x or .fbx) in the content project's folder; other content is skipped.
        /// </summary>
        void Load(ContentManager content, string dir, BackgroundWorker worker)
        {
            if (!Directory.Exists(dir))
                return;

            string root = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string[] files = Directory.GetFiles(root, "*.xnb", SearchOption.AllDirectories);
            for (int i = 0; i < files.Length; i++)
            {
                string key = files[i].Substring(root.Length, files[i].Length - root.Length - 4);
                string source = Path.Combine(EditorGlobals.ContentPath, key);
                if (File.Exists(source + ".x") || File.Exists(source + ".fbx"))
                    Models[key] = content.Load<Model>(key);

                if (worker.WorkerReportsProgress)
                    worker.ReportProgress((i + 1) * 100 / files.Length);
            }
        }
    }
}
