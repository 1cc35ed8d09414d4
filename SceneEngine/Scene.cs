/*
 * Holds a level's objects in a name-keyed dictionary, picks objects and the terrain with rays,
 * drops objects flagged PlaceOnTerrain onto the ground, draws everything, and writes and reads the
 * scene as XML. While an object is in the dictionary, its scene field points back to this
 * instance; Add, Remove, Clear and Rename keep the keys and those links in step. Point picking
 * tests the terrain through HeightMap.QuadTree first, then lets Pick lower that distance with any
 * nearer object triangle. Save and Load handle the objects first and then pass the root element to
 * the terrain hooks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SceneEngine
{
    /// <summary>
    /// The objects of a level keyed by name, and its terrain (SceneTerrain.cs). Saved as XML:
    /// &lt;Scene&gt;&lt;Objects&gt;&lt;Object&gt;...&lt;/Objects&gt;&lt;Terrain&gt;...&lt;/Scene&gt;.
    /// </summary>
    public partial class Scene
    {
        /// <summary>
        /// Keyed by each object's Name; Rename moves an entry when the name changes.
        /// </summary>
        private readonly Dictionary<string, BaseObject> objects = new Dictionary<string, BaseObject>();

        /// <summary>Raised after an object's Name changed; it is already found under the new name.</summary>
        public event EventHandler<RenamedEventArgs> ObjectRenamed;

        /// <summary>Makes an empty scene and registers it as EngineGlobals.Scene.</summary>
        public Scene()
        {
            // A newly constructed scene replaces any earlier one in EngineGlobals.Scene.
            EngineGlobals.Scene = this;
        }

        /// <summary>The names of the objects (a live view).</summary>
        public ICollection<string> ObjectNames
        {
            get { return objects.Keys; }
        }

        public IEnumerable<BaseObject> SceneObjects
        {
            get { return objects.Values; }
        }

        public void Add(string name, BaseObject baseObject)
        {
            // Dictionary.Add throws ArgumentException for a name already present; the object is
            // linked only after the add succeeds.
            objects.Add(name, baseObject);
            baseObject.scene = this;
        }

        public void Remove(string name)
        {
            BaseObject baseObject;
            // An unknown name is ignored.
            if (objects.TryGetValue(name, out baseObject))
            {
                baseObject.scene = null;
                objects.Remove(name);
            }
        }

        /// <summary>The object with this name, or null.</summary>
        public BaseObject GetBaseObject(string name)
        {
            BaseObject baseObject;
            objects.TryGetValue(name, out baseObject);
            return baseObject;
        }

        public bool Contains(string name)
        {
            return objects.ContainsKey(name);
        }

        /// <summary>Removes every object and the terrain, leaving an empty scene.</summary>
        public void Clear()
        {
            // Unlinks each object before dropping it, so removed objects no longer refer to this
            // scene.
            foreach (BaseObject baseObject in objects.Values)
                baseObject.scene = null;
            objects.Clear();
            HeightMap = null;
            HeightMapPath = ColorMapPath = string.Empty;
        }

        /// <summary>Called by BaseObject.Name after it changed.</summary>
        internal void Rename(string previousName, BaseObject baseObject)
        {
            // The new name must not already be a key, because Add throws on a duplicate.
            objects.Remove(previousName);
            objects.Add(baseObject.Name, baseObject);
            if (ObjectRenamed != null)
                ObjectRenamed(this, new RenamedEventArgs(previousName, baseObject.Name));
        }

        /// <summary>The nearest object whose triangles the ray hits, or null. The type is unused.</summary>
        public BaseObject GetClickedBaseObject(Ray ray, string type)
        {
            float? distance = null;
            // A null distance puts no upper limit on the first hit.
            return Pick(ray, ref distance);
        }

        /// <summary>The nearest point where the ray hits the terrain or an object, or null.</summary>
        public Vector3? GetClickedPoint(Ray ray)
        {
            float? distance = null;
            if (HeightMap != null)
            {
                Triangle triangle = new Triangle();
                // The terrain distance becomes the limit Pick must beat; it stays null if the ray
                // misses the terrain.
                distance = HeightMap.QuadTree.Intersects(ref ray, ref triangle);
            }
            Pick(ray, ref distance);
            // The distance is measured in units of the ray direction, so scaling Direction by it
            // gives the point even for an unnormalized ray.
            return distance.HasValue ? ray.Position + ray.Direction * distance.Value : (Vector3?)null;
        }

        /// <summary>
        /// The nearest object hit closer than distance (when it has a value), which becomes the
        /// distance of that hit.
        /// </summary>
        private BaseObject Pick(Ray ray, ref float? distance)
        {
            BaseObject nearest = null;
            foreach (BaseObject baseObject in objects.Values)
            {
                // The bounds test rejects whole objects cheaply before any triangle is
                // transformed.
                if (ray.Intersects(baseObject.Bounds) == null)
                    continue;
                Matrix world = baseObject.World;
                List<Vector3> v = baseObject.Vertices;
                // Vertices are read three at a time as one triangle; one or two leftover vertices
                // are skipped.
                for (int i = 0; i + 2 < v.Count; i += 3)
                {
                    float? hit = Intersects(ray, Vector3.Transform(v[i], world), Vector3.Transform(v[i + 1], world), Vector3.Transform(v[i + 2], world));
                    // distance shrinks with each nearer hit, so later triangles and objects must
                    // beat it; on a tie the strict comparison keeps the earlier object.
                    if (hit != null && (distance == null || hit < distance))
                    {
                        distance = hit;
                        nearest = baseObject;
                    }
                }
            }
            return nearest;
        }

        /// <summary>Ray-triangle intersection (Möller-Trumbore, both faces): the distance, or null.</summary>
        internal static float? Intersects(Ray ray, Vector3 a, Vector3 b, Vector3 c)
        {
            // Example: a ray from (0.25, 1, 0.25) pointing down against (0,0,0), (1,0,0), (0,0,1)
            // gives p = (-1,0,0), determinant -1 and u = 0.25; q = (0, 0.25, -1) then gives v =
            // 0.25 and t = 1, the drop to the plane.
            Vector3 edge1 = b - a, edge2 = c - a;
            Vector3 p = Vector3.Cross(ray.Direction, edge2);
            float determinant = Vector3.Dot(edge1, p);
            // A zero determinant means the ray runs parallel to the triangle's plane. Its sign is
            // never checked, so triangles are hit from either side, as in the example with
            // determinant -1.
            if (determinant == 0f)
                return null;
            Vector3 s = ray.Position - a;
            float u = Vector3.Dot(s, p) / determinant;
            // u and v are the barycentric weights of b and c; the hit lies inside only when both
            // are at least 0 and their sum is at most 1.
            if (u < 0f || u > 1f)
                return null;
            Vector3 q = Vector3.Cross(s, edge1);
            float v = Vector3.Dot(ray.Direction, q) / determinant;
            if (v < 0f || u + v > 1f)
                return null;
            float t = Vector3.Dot(edge2, q) / determinant;
            // A negative t lies behind the ray's origin.
            return t >= 0f ? t : (float?)null;
        }

        /// <summary>Keeps the objects marked PlaceOnTerrain standing on the terrain.</summary>
        public void Update()
        {
            if (HeightMap == null)
                return;
            foreach (BaseObject baseObject in objects.Values.Where(o => o.PlaceOnTerrain))
            {
                Vector3 position = baseObject.Position;
                // Casts straight down from height 100000 above the object's X and Z. Vector3.Down
                // has length 1, so the distance is the drop: ground at height 12 gives 99988 and Y
                // = 12. Terrain higher than the start is not found.
                Ray ray = new Ray(new Vector3(position.X, 100000f, position.Z), Vector3.Down);
                Triangle triangle = new Triangle();
                float? distance = HeightMap.QuadTree.Intersects(ref ray, ref triangle);
                // Objects outside the terrain keep their position.
                if (distance != null)
                    baseObject.Position = new Vector3(position.X, ray.Position.Y - distance.Value, position.Z);
            }
        }

        /// <summary>Draws the terrain, then every object's model.</summary>
        public void Draw(ICamera camera)
        {
            DrawTerrain(camera);
            foreach (BaseObject baseObject in objects.Values)
            {
                Model model = baseObject.Model;
                if (model == null)
                    continue;
                Matrix[] bones = new Matrix[model.Bones.Count];
                // Absolute bone transforms place each mesh in model space; the object's World is
                // applied after them.
                model.CopyAbsoluteBoneTransformsTo(bones);
                Matrix world = baseObject.World;
                foreach (ModelMesh mesh in model.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        IEffectMatrices matrices = effect as IEffectMatrices;
                        // Effects without world, view and projection matrices keep their settings
                        // but are still drawn by mesh.Draw.
                        if (matrices == null)
                            continue;
                        matrices.World = bones[mesh.ParentBone.Index] * world;
                        matrices.View = camera.View;
                        matrices.Projection = camera.Projection;
                    }
                    mesh.Draw();
                }
            }
        }

        /// <summary>
        /// Terrain hooks. Draw calls DrawTerrain before the objects; Save and Load call theirs
        /// after the objects.
        /// </summary>
        partial void DrawTerrain(ICamera camera);
        partial void SaveTerrain(XmlDocument document, XmlElement root);
        partial void LoadTerrain(XmlElement root);

        /// <summary>Writes every object and the terrain to an XML scene file.</summary>
        public void Save(string path)
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("Scene");
            document.AppendChild(root);
            XmlElement list = AddElement(root, "Objects", null);
            foreach (BaseObject o in objects.Values)
            {
                XmlElement element = AddElement(list, "Object", null);
                AddElement(element, "Name", o.Name);
                AddElement(element, "GroupPath", o.GroupPath);
                AddElement(element, "ModelPath", o.ModelPath);
                // Vectors and quaternions are stored as space-separated floats.
                AddElement(element, "Position", Format(o.Position.X, o.Position.Y, o.Position.Z));
                AddElement(element, "Rotation", Format(o.Rotation.X, o.Rotation.Y, o.Rotation.Z, o.Rotation.W));
                AddElement(element, "Scale", Format(o.Scale.X, o.Scale.Y, o.Scale.Z));
                // Lowercase, to match the exact comparison in Load.
                AddElement(element, "PlaceOnTerrain", o.PlaceOnTerrain ? "true" : "false");
            }
            SaveTerrain(document, root);
            document.Save(path);
        }

        /// <summary>
        /// Replaces the objects (and the terrain) with those of an XML scene file, loading each
        /// model through EngineGlobals.Content.
        /// </summary>
        public void Load(string path)
        {
            XmlDocument document = new XmlDocument();
            // The file is parsed before Clear, so an unreadable file leaves the current scene as
            // it was. A missing child element or number fails later, after the objects read so far
            // have been added.
            document.Load(path);
            XmlElement root = document.DocumentElement;
            Clear();
            foreach (XmlElement element in root.SelectNodes("Objects/Object"))
            {
                string modelPath = element["ModelPath"].InnerText;
                // Each model comes from the content manager at its saved ModelPath.
                BaseObject o = new BaseObject(element["Name"].InnerText, EngineGlobals.Content.Load<Model>(modelPath));
                float[] p = ParseFloats(element["Position"]), r = ParseFloats(element["Rotation"]), s = ParseFloats(element["Scale"]);
                o.GroupPath = element["GroupPath"].InnerText;
                o.ModelPath = modelPath;
                o.Position = new Vector3(p[0], p[1], p[2]);
                o.Rotation = new Quaternion(r[0], r[1], r[2], r[3]);
                o.Scale = new Vector3(s[0], s[1], s[2]);
                o.PlaceOnTerrain = element["PlaceOnTerrain"].InnerText == "true";
                // Added under the saved name, so two objects with the same name make Add throw.
                Add(o.Name, o);
            }
            LoadTerrain(root);
        }

        private static XmlElement AddElement(XmlElement parent, string name, string text)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(name);
            // A null text leaves the element empty, which Load reads back as an empty string.
            if (text != null)
                element.InnerText = text;
            parent.AppendChild(element);
            return element;
        }

        private static string Format(params float[] values)
        {
            // The round-trip format "R" with the invariant culture writes each float so that
            // float.Parse with the same culture returns the same value, whatever the machine's
            // locale.
            return string.Join(" ", values.Select(v => v.ToString("R", CultureInfo.InvariantCulture)));
        }

        private static float[] ParseFloats(XmlElement element)
        {
            // Splits on single spaces, as Format writes them; Load ignores extra values, while too
            // few make its indexing fail.
            return element.InnerText.Split(' ').Select(t => float.Parse(t, CultureInfo.InvariantCulture)).ToArray();
        }
    }
}
