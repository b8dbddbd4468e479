/*
 * The main window. It owns the configuration (config.xml beside the program), the world being
 * edited and the plug-ins found in the Plugins folder, and joins the panels to the world: the map
 * view follows the active map and its active layer, the palette follows the active tileset, and a
 * selection in either view becomes the active brush on top of the brush stack.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml.Serialization;
using PernEdit.Plugin;
using PernEdit.WorldEntities;

namespace PernEdit
{
    public partial class Editor : Form
    {
        private static Editor instance;
        private static string worldDirectory;
        private Configuration config;
        private World world;
        private Map shownMap;
        private string worldFileName;

        public static Editor Instance
        {
            get { return instance; }
        }

        public Configuration Config
        {
            get { return config; }
        }

        /// <summary>
        /// The folder of the running program, where PernEdit.dll, config.xml, Plugins and
        /// ExportScripts lie.
        /// </summary>
        public string ApplicationDirectory
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); }
        }

        /// <summary>
        /// The folder of the world file, ending with a directory separator; the program's folder
        /// until a world is saved or opened.
        /// </summary>
        public static string WorldDirectory
        {
            get { return worldDirectory ?? instance.ApplicationDirectory + Path.DirectorySeparatorChar; }
        }

        public World World
        {
            get { return world; }
            set
            {
                world = value;
                // Adding the tilesets again numbers them and lists them in TileSetAttributes.
                ((ComboBox)tileSetAttributes.Controls["tileSetList"]).Items.Clear();
                NewPalette();
                List<TileSet> sets = new List<TileSet>(world.TileSets);
                world.TileSets.Clear();
                foreach (TileSet set in sets)
                    world.AddTileset(set);
                if (sets.Count > 0)
                {
                    World.ActiveTileSet = sets[0];
                    palette.TileSet = sets[0];
                }
                if (world.Maps.Count > 0)
                    World.ActiveMap = world.Maps[0];
                // Brushes hold tiles of the last world's tilesets.
                World.BrushStack.Clear();
                World.ActiveBrush = null;
            }
        }

        public Editor()
        {
            instance = this;
            config = LoadConfig();
            InitializeComponent();
            Size = config.WindowSize;
            World.ActiveMapChanged += World_ActiveMapChanged;
            World.NewTileSet += World_NewTileSet;
            LoadPlugins();
            mapView.Stampers = World.BrushStampers;
            NewWorld();
        }

        public static string GetPathFromRelative(string path)
        {
            return Path.Combine(instance.ApplicationDirectory, path);
        }

        /// <summary>
        /// Gives toPath relative to fromDirectory; a relative toPath is taken as relative to
        /// fromDirectory already. Throws where the two share no root.
        /// </summary>
        public static string RelativePathTo(string fromDirectory, string toPath)
        {
            Uri from = new Uri(Path.GetFullPath(fromDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
            Uri to = new Uri(Path.GetFullPath(Path.Combine(fromDirectory, toPath)));
            if (Path.GetPathRoot(from.LocalPath) != Path.GetPathRoot(to.LocalPath))
                throw new ArgumentException(toPath + " does not share a root with " + fromDirectory);
            return Uri.UnescapeDataString(from.MakeRelativeUri(to).ToString()).Replace('/', Path.DirectorySeparatorChar);
        }

        #region Configuration

        private string ConfigPath
        {
            get { return Path.Combine(ApplicationDirectory, "config.xml"); }
        }

        private Configuration LoadConfig()
        {
            if (!File.Exists(ConfigPath))
                return new Configuration();
            using (Stream stream = File.OpenRead(ConfigPath))
                return (Configuration)new XmlSerializer(typeof(Configuration)).Deserialize(stream);
        }

        private void SaveConfig()
        {
            using (Stream stream = File.Create(ConfigPath))
                new XmlSerializer(typeof(Configuration)).Serialize(stream, config);
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form options = new Form();
            options.Text = "Options";
            options.Size = new System.Drawing.Size(400, 500);
            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.SelectedObject = config;
            options.Controls.Add(grid);
            options.FormClosed += delegate { SaveConfig(); };
            options.ShowDialog(this);
        }

        private void Editor_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveConfig();
        }

        #endregion

        #region Plug-ins

        /// <summary>
        /// Creates each public class of the dlls in Plugins that implements IPlugin, and puts it
        /// in the Import or Export menu or among the brush stampers.
        /// </summary>
        private void LoadPlugins()
        {
            string folder = Path.Combine(ApplicationDirectory, "Plugins");
            if (!Directory.Exists(folder))
                return;
            foreach (string file in Directory.GetFiles(folder, "*.dll"))
            {
                foreach (Type type in Assembly.LoadFrom(file).GetExportedTypes())
                {
                    if (type.IsAbstract || !typeof(IPlugin).IsAssignableFrom(type))
                        continue;
                    IPlugin plugin = (IPlugin)Activator.CreateInstance(type);
                    if (plugin.Type == PluginType.Import)
                        importToolStripMenuItem.DropDownItems.Add(plugin.Name, null, ((IImportPlugin)plugin).MenuHandler);
                    else if (plugin.Type == PluginType.Export)
                        exportToolStripMenuItem.DropDownItems.Add(plugin.Name, null, ((IExportPlugin)plugin).MenuHandler);
                    else
                        World.BrushStampers.Add((IBrushStamperPlugin)plugin);
                }
            }
        }

        #endregion

        #region World files

        private void NewWorld()
        {
            World newWorld = new World();
            newWorld.Maps.Add(new Map("Map 1"));
            worldFileName = null;
            World = newWorld;
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewWorld();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "PernEdit worlds (*.pew)|*.pew|All files|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
                OpenWorld(dialog.FileName);
        }

        public void OpenWorld(string fileName)
        {
            // Tilesets load their images relative to the world file while it is read.
            worldDirectory = Path.GetDirectoryName(Path.GetFullPath(fileName)) + Path.DirectorySeparatorChar;
            using (Stream stream = File.OpenRead(fileName))
                World = (World)new BinaryFormatter().Deserialize(stream);
            worldFileName = fileName;
        }

        public void SaveWorld(string fileName)
        {
            worldDirectory = Path.GetDirectoryName(Path.GetFullPath(fileName)) + Path.DirectorySeparatorChar;
            using (Stream stream = File.Create(fileName))
                new BinaryFormatter().Serialize(stream, world);
            worldFileName = fileName;
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (worldFileName == null)
                saveAsToolStripMenuItem_Click(sender, e);
            else
                SaveWorld(worldFileName);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "PernEdit worlds (*.pew)|*.pew|All files|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
                SaveWorld(dialog.FileName);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Maps and layers

        private void newMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Map map = new Map("Map " + (world.Maps.Count + 1));
            world.Maps.Add(map);
            World.ActiveMap = map;
        }

        /// <summary>
        /// Lists the world's maps under New Map each time the Map menu opens.
        /// </summary>
        private void mapToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            while (mapToolStripMenuItem.DropDownItems.Count > 2)
                mapToolStripMenuItem.DropDownItems.RemoveAt(2);
            foreach (Map map in world.Maps)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(map.Name);
                item.Tag = map;
                item.Checked = map == World.ActiveMap;
                item.Click += delegate(object s, EventArgs a) { World.ActiveMap = (Map)((ToolStripItem)s).Tag; };
                mapToolStripMenuItem.DropDownItems.Add(item);
            }
        }

        private void World_ActiveMapChanged()
        {
            if (shownMap != null)
                shownMap.PropertyChanged -= shownMap_PropertyChanged;
            shownMap = World.ActiveMap;
            if (shownMap == null)
                return;
            shownMap.PropertyChanged += shownMap_PropertyChanged;
            mapView.Map = shownMap;
            layerAttributes.Layer = shownMap.ActiveLayer;
        }

        /// <summary>
        /// The map view and LayerAttributes follow the map's active layer, which changes when a
        /// layer is chosen, added to an empty map or removed.
        /// </summary>
        private void shownMap_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (layerAttributes.Layer != shownMap.ActiveLayer)
            {
                mapView.Layer = shownMap.ActiveLayer;
                layerAttributes.Layer = shownMap.ActiveLayer;
            }
        }

        private void mapAttributes_OnAddLayer(object sender, EventArgs e)
        {
            Map map = World.ActiveMap;
            Layer active = map.ActiveLayer;
            Layer layer;
            if (active != null)
                layer = new Layer("Layer " + (map.Layers.Count + 1), active.Width, active.Height, active.TileWidth, active.TileHeight);
            else
                layer = new Layer("Layer " + (map.Layers.Count + 1), 32, 32, config.DefaultTileSize.Width, config.DefaultTileSize.Height);
            map.AddLayer(layer);
        }

        #endregion

        #region Tilesets and brushes

        /// <summary>
        /// A palette keeps the tileset it was given, so a new world gets a new one.
        /// </summary>
        private void NewPalette()
        {
            SelectorBox old = palette;
            palette = new SelectorBox();
            palette.Dock = DockStyle.Fill;
            palette.EditableLayer = false;
            palette.SelectionMade += selectorBox_SelectionMade;
            paletteSplitContainer.Panel1.Controls.Add(palette);
            if (old != null)
                old.Dispose();
        }

        /// <summary>
        /// Repaints the palette and the map view, as after a tileset is cut again.
        /// </summary>
        public void RedrawViews()
        {
            palette.Invalidate();
            mapView.Invalidate();
        }

        private void World_NewTileSet()
        {
            palette.TileSet = World.ActiveTileSet;
        }

        private void selectorBox_SelectionMade(object sender, EventArgs e)
        {
            TileBrush brush = ((SelectorBox)sender).Brush;
            World.BrushStack.Insert(0, brush);
            World.ActiveBrush = brush;
        }

        #endregion
    }
}
