using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SceneEngine
{
    /// <summary>
    /// An object placed in a scene, edited in the editor's property grid. Objects are identified
    /// by Name; renaming one re-keys it in the scene holding it.
    /// </summary>
    public class BaseObject
    {
        private string name;
        private List<Vector3> vertices;
        private BoundingBox localBounds;

        /// <summary>The scene holding this object (set by Scene.Add), or null.</summary>
        internal Scene scene;

        public BaseObject(string name, Model model)
        {
            this.name = name;
            Model = model;
            Rotation = Quaternion.Identity;
            Scale = Vector3.One;
            ModelInformation information = model == null ? null : model.Tag as ModelInformation;
            Vertices = information != null ? information.Vertices : new List<Vector3>();
        }

        /// <summary>
        /// The object's unique name. Renaming re-keys the object in its scene and raises
        /// Scene.ObjectRenamed; a name another object of the scene has is refused.
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (scene == null || value == name)
                {
                    name = value;
                    return;
                }
                if (scene.Contains(value))
                    throw new ArgumentException("An object named " + value + " already exists.");
                string previous = name;
                name = value;
                scene.Rename(previous, this);
            }
        }

        /// <summary>'|'-separated groups from the root of the object tree, e.g. "Objects|Trees".</summary>
        public string GroupPath { get; set; }

        /// <summary>The model's asset name, without extension.</summary>
        public string ModelPath { get; set; }

        public Vector3 Position { get; set; }
        public Quaternion Rotation { get; set; }
        public Vector3 Scale { get; set; }
        public bool PlaceOnTerrain { get; set; }

        [Browsable(false)]
        public Model Model { get; private set; }

        [Browsable(false)]
        public Matrix World
        {
            get { return Matrix.CreateScale(Scale) * Matrix.CreateFromQuaternion(Rotation) * Matrix.CreateTranslation(Position); }
        }

        /// <summary>Three vertices per triangle, in model space.</summary>
        [Browsable(false)]
        public List<Vector3> Vertices
        {
            get { return vertices; }
            set
            {
                vertices = value;
                SetUpBounds();
            }
        }

        /// <summary>The world-space box around the model-space bounds, following the transform.</summary>
        [Browsable(false)]
        public BoundingBox Bounds
        {
            get
            {
                Matrix world = World;
                return BoundingBox.CreateFromPoints(localBounds.GetCorners().Select(c => Vector3.Transform(c, world)));
            }
        }

        /// <summary>Recomputes the model-space bounds from Vertices.</summary>
        public void SetUpBounds()
        {
            localBounds = vertices.Count > 0 ? BoundingBox.CreateFromPoints(vertices) : new BoundingBox();
        }
    }
}
