using System.Globalization;
using System.Xml;
using Microsoft.Xna.Framework.Graphics;

namespace SceneEngine
{
    /// <summary>
    /// The terrain part of the scene: its height map and the content paths of its maps, kept under
    /// &lt;Terrain&gt; in the scene file.
    /// </summary>
    public partial class Scene
    {
        string heightMapPath = string.Empty, colorMapPath = string.Empty;

        /// <summary>The terrain, or null when the scene has none.</summary>
        public HeightMap HeightMap { get; set; }

        /// <summary>Content path of the height map, e.g. "Terrain\HeightMap1", without ".png"; may be empty.</summary>
        public string HeightMapPath
        {
            get { return heightMapPath; }
            set { heightMapPath = value ?? string.Empty; }
        }

        /// <summary>Content path of the colour map, without ".png"; may be empty.</summary>
        public string ColorMapPath
        {
            get { return colorMapPath; }
            set { colorMapPath = value ?? string.Empty; }
        }

        partial void SaveTerrain(XmlDocument document, XmlElement root)
        {
            if (HeightMap == null)
            {
                return;
            }
            XmlElement terrain = document.CreateElement("Terrain");
            terrain.SetAttribute("HeightMap", HeightMapPath);
            terrain.SetAttribute("ColorMap", ColorMapPath);
            terrain.SetAttribute("Size", HeightMap.Size.ToString(CultureInfo.InvariantCulture));
            terrain.SetAttribute("CellSize", HeightMap.CellSize.ToString("R", CultureInfo.InvariantCulture));
            terrain.SetAttribute("MaxHeight", HeightMap.MaxHeight.ToString("R", CultureInfo.InvariantCulture));
            for (int i = 1; i <= 4; i++)
            {
                XmlElement material = document.CreateElement("Material");
                material.SetAttribute("Texture", HeightMap.Materials[i].TexturePath);
                material.SetAttribute("Scale", HeightMap.Materials[i].Scale.ToString("R", CultureInfo.InvariantCulture));
                terrain.AppendChild(material);
            }
            root.AppendChild(terrain);
        }

        /// <summary>
        /// Replaces the height map with the one under &lt;Terrain&gt; (null if there is none); its textures
        /// come from EngineGlobals.Content, and without a height map path the terrain starts flat.
        /// </summary>
        partial void LoadTerrain(XmlElement root)
        {
            HeightMap = null;
            HeightMapPath = ColorMapPath = string.Empty;
            XmlElement terrain = root["Terrain"];
            if (terrain == null)
            {
                return;
            }
            HeightMapPath = terrain.GetAttribute("HeightMap");
            ColorMapPath = terrain.GetAttribute("ColorMap");
            var map = new HeightMap(float.Parse(terrain.GetAttribute("CellSize"), CultureInfo.InvariantCulture));
            map.Create(int.Parse(terrain.GetAttribute("Size"), CultureInfo.InvariantCulture));
            map.UpdateMaxHeight(float.Parse(terrain.GetAttribute("MaxHeight"), CultureInfo.InvariantCulture));
            if (HeightMapPath.Length > 0)
            {
                map.LoadHeightMap(EngineGlobals.Content.Load<Texture2D>(HeightMapPath));
            }
            if (ColorMapPath.Length > 0)
            {
                map.LoadColormap(EngineGlobals.Content.Load<Texture2D>(ColorMapPath));
            }
            int channel = 1;
            foreach (XmlElement material in terrain.GetElementsByTagName("Material"))
            {
                string path = material.GetAttribute("Texture");
                if (path.Length > 0)
                {
                    string asset = path.EndsWith(".png") ? path.Substring(0, path.Length - 4) : path;
                    map.SetTerrainMaterial(channel, EngineGlobals.Content.Load<Texture2D>(asset), path);
                }
                map.SetMaterialScale(channel++, float.Parse(material.GetAttribute("Scale"), CultureInfo.InvariantCulture));
            }
            HeightMap = map;
        }

        partial void DrawTerrain(ICamera camera)
        {
            HeightMap?.Draw(camera);
        }
    }
}
