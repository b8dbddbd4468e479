/*
 * Holds the editor settings as properties whose Category and Description attributes let a
 * PropertyGrid group and explain them. Each colour has a Color property for editing and a
 * SerialColor twin of four public bytes, a shape that XmlSerializer can write and read. The twin's
 * getter copies the live colour, and its setter writes back into that colour. Grid and eraser
 * colours take their alpha from separate byte settings, which every setter for them applies again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PernEdit {
    public class Configuration {
        /// <summary>
        /// Copies a Color's four channels into bytes. GetColor rebuilds a colour from them, so a
        /// named colour comes back as an unnamed ARGB value with the same channels.
        /// </summary>
        public struct SerialColor {


            public SerialColor(Color c) {
                R = c.R;
                G = c.G;
                B = c.B;
                A = c.A;
            }

            public byte R;
            public byte G;
            public byte B;
            public byte A;

            public Color GetColor() {
                return Color.FromArgb(A, R, G, B);
            }

            /// <summary>
            /// Asks for a file, showing only .exe files, and returns its full path, or null when
            /// the dialog ends with anything other than OK.
            /// </summary>
            public string GraphicsEditorPathDialog() {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "Executables (*.exe)|*.exe";
                DialogResult dr = ofd.ShowDialog();
                if (dr == DialogResult.OK) {
                    return ofd.FileName;
                }
                return null;
            }
        }
        private bool m_showFps = true;

        private bool m_enableGlRendering = true;
        private bool m_autoReloadTilesets = true;

        private Size windowSize = new Size(400, 400);

        private bool enableAutoScroll = true;
        private byte gridAlpha = 200;
        /// <summary>
        /// Alpha 200 here matches the gridAlpha default, so GridColor and GridAlpha agree before
        /// either one is set.
        /// </summary>
        private Color gridColor = Color.FromArgb(200, Color.White);
        /// <summary>
        /// The Serial fields are written only by the Serial setters; the Serial getters build a
        /// fresh SerialColor from the live Color instead.
        /// </summary>
        private SerialColor gridColorSerial;
        private Color boundingBoxColor = Color.Red;
        private SerialColor boundingBoxColorSerial;
        private Color selectorColor = Color.Aqua;
        private SerialColor selectorColorSerial;
        private byte eraserAlpha = 160;
        /// <summary>
        /// Alpha 160 matches the eraserAlpha default.
        /// </summary>
        private Color eraserColor = Color.FromArgb(160, Color.DeepPink);
        private SerialColor eraserColorSerial;
        /// <summary>
        /// Opaque magenta by default.
        /// </summary>
        private Color tilesetAlphaColor = Color.FromArgb(255, 255, 0, 255);
        private SerialColor tilesetAlphaColorSerial;

        /// <summary>
        /// Stays null until it is assigned or found by the PathToGrit getter, which stores here the
        /// path it builds.
        /// </summary>
        private string pathToGrit;
        private string tileEditApplication;
        private bool showHelpOnStartup = true;

        private Size defaultTileSize = new Size(8, 8);
        #region properties
        #region Render
        [Category("Render")]
        [Description("Enables or disables the FPS counter")]
        public bool ShowFps {
            get { return m_showFps; }
            set { m_showFps = value; }
        }

        [Category("Render")]
        [Description("Enables or disables Open Gl rendering (currently disabled)")]
        public bool EnableGlRendering {
            get { return m_enableGlRendering; }
            set { m_enableGlRendering = value; }
        }
        #endregion

        #region Behavior
        [Category("Behavior")]
        [Description("If true the editor will automatically reload tilesets changed outside of the editor")]
        public bool AutoReloadTilesets {
            get { return m_autoReloadTilesets; }
            set { m_autoReloadTilesets = value; }
        }
        #endregion

        #region Startup

        [Category("Startup")]
        public Size WindowSize {
            get { return windowSize; }
            set { windowSize = value; }
        }

        #endregion

        #region Control
        [Category("Control")]
        public bool EnableAutoScroll {
            get { return enableAutoScroll; }
            set { enableAutoScroll = value; }
        }
        
        #endregion
        #region Colors
        [Category("Colors")]
        [Description("0 to 255 alpha value")]
        public byte GridAlpha {
            get { return gridAlpha; }
            set {
                gridAlpha = value;
                // FromArgb(alpha, baseColor) keeps the current RGB and swaps only the alpha;
                // setting 100 on (200,255,255,255) gives (100,255,255,255).
                gridColor = Color.FromArgb(gridAlpha, gridColor);
            }
        }
        [Category("Colors")]
        [Description("The Color of the Grid")]
        public Color GridColor {
            get { return gridColor; }
            set {
                // Any alpha on the incoming colour is dropped in favour of gridAlpha, so the
                // grid's transparency changes only through GridAlpha.
                gridColor = Color.FromArgb(gridAlpha, value.R, value.G, value.B);

            }
        }
        [Category("Colors")]
        [Description("The Color of the Bounding Boxes")]
        public Color BoundingBoxColor {
            get { return boundingBoxColor; }
            set {
                boundingBoxColor = value;
            }
        }
        [Category("Colors")]
        [Description("The Color of the selector box")]
        public Color SelectorColor {
            get { return selectorColor; }
            set {
                selectorColor = value;
            }
        }
        [Category("Colors")]
        [Description("0 to 255 alpha value")]
        public byte EraserAlpha {
            get { return eraserAlpha; }
            set {
                eraserAlpha = value;
                // The same alpha swap as in GridAlpha; the eraser's RGB is kept.
                eraserColor = Color.FromArgb(eraserAlpha, eraserColor);
            }
        }
        [Category("Colors")]
        [Description("The Color of the Eraser")]
        public Color EraserColor {
            get { return eraserColor; }
            set {
                // The incoming alpha is replaced by eraserAlpha.
                eraserColor = Color.FromArgb(eraserAlpha, value.R, value.G, value.B);
            }
        }
        [Category("Colors")]
        [Description("The default tileset transparent color.")]
        public Color TilesetAlphaColor {
            get { return tilesetAlphaColor; }
            set {
                // The three-argument FromArgb always sets alpha to 255, so (0,0,255,0) is stored
                // as (255,0,255,0).
                tilesetAlphaColor = Color.FromArgb(value.R, value.G, value.B);
            }
        }
        #endregion

        #region External Tools
        [Category("External Tools")]
        [Description("Path to the GRIT image transmorgaphier")]
        public string PathToGrit {
            get {
                // The stored path is kept only when it is non-empty and its folder exists. A bare
                // file name has an empty folder part, so it also starts the search.
                if (String.IsNullOrEmpty(pathToGrit) || System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(pathToGrit)) == false)
                {
                    //find it
                    pathToGrit = Environment.GetEnvironmentVariable("DEVKITPRO");
                    if (string.IsNullOrEmpty(pathToGrit) == true)
                        return null;


                    // Expects a path made of a slash, a drive letter and the rest: "/c/devkitPro"
                    // gives 'c', then "c:/devkitPro", then c:\devkitPro after the slashes are
                    // swapped, and then c:\devkitPro/devkitArm/bin.
                    pathToGrit = pathToGrit[1] + ":" + (pathToGrit.Substring(2));
                    pathToGrit = pathToGrit.Replace('/', '\\');
                    pathToGrit += "/devkitArm/bin";
                    // When the bin folder is missing, the getter forgets the folder and returns null,
                    // so the next read searches again.
                    if (System.IO.Directory.Exists(pathToGrit) == false)
                    {
                        pathToGrit = null;
                        return null;
                    }
                    // Only the folder is checked; grit.exe itself is not tested for existence.
                    pathToGrit += "/grit.exe";
                }
                return pathToGrit;


            }
            set { pathToGrit = value; }
        }

        [Category("External Tools")]
        [Description("Path to the External Graphics editor for editing tilesets")]
        public string TileEditApplication {
            get { return tileEditApplication; }
            set { tileEditApplication = value; }

        }
        #endregion

        [Category("Startup")]
        public bool ShowHelpOnStartup {
            get { return showHelpOnStartup; }
            set { showHelpOnStartup = value; }
        }

        [Category("Defaults")]
        public Size DefaultTileSize {
            get { return defaultTileSize; }
            set { defaultTileSize = value; }
        }
        #endregion 

        #region Serial Color

        /// <summary>
        /// The getter returns gridColor with its alpha, but the setter uses only the RGB and
        /// applies gridAlpha again. Whichever of this property and GridAlpha is assigned last, the
        /// grid ends with these RGB values and gridAlpha, so their load order does not matter.
        /// </summary>
        public SerialColor GridColorSerial {
            get { return new SerialColor(gridColor); }
            set { gridColorSerial = value;
            gridColor = Color.FromArgb(gridAlpha, value.R, value.G, value.B);
            }
        }
        /// <summary>
        /// This setter and SelectorColorSerial's keep the stored alpha, which they do through
        /// GetColor.
        /// </summary>
        public SerialColor BoundingBoxColorSerial {
            get { return new SerialColor(boundingBoxColor); }
            set {
                boundingBoxColorSerial = value;
                boundingBoxColor = value.GetColor();
            }
        }
        public SerialColor SelectorColorSerial {
            get { return new SerialColor(selectorColor); }
            set {
                selectorColorSerial = value;
                // The saved alpha is kept, as SelectorColor keeps it.
                selectorColor = value.GetColor();
            }
        }
        public SerialColor EraserColorSerial {
            get { return new SerialColor(eraserColor); }
            set {
                eraserColorSerial = value;
                // As with the grid, the saved alpha is replaced by eraserAlpha.
                eraserColor = Color.FromArgb(eraserAlpha, value.R, value.G, value.B);
            }
        }
        public SerialColor TilesetAlphaColorSerial {
            get { return new SerialColor(tilesetAlphaColor); }
            set {
                tilesetAlphaColorSerial = value;
                // Alpha is forced to 255, matching the TilesetAlphaColor setter.
                tilesetAlphaColor = Color.FromArgb(255, value.R, value.G, value.B);
            }
        }
        #endregion
    }

}
