/*
 * An export plugin that opens the Grit export dialog for the editor. Export acts only when handed
 * an Editor, and it waits until the dialog closes. MenuHandler passes Editor.Instance whatever the
 * sender.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using PernEdit.Plugin;
using PernEdit;
using System.Drawing;

namespace PernEditor.Creators.Exporters {
    public class BitmapExporter : IExportPlugin {
        public void Export(object objToExport) {
            if(objToExport != null && objToExport is Editor) {
                frmGritExporter form = new frmGritExporter(objToExport as Editor);
                form.ShowDialog();
            }
        }

        public void MenuHandler(object sender, EventArgs e) {
            Export(Editor.Instance);
        }

        public void Configure() {

        }

        public ExportType ExportType {
            get {
                return ExportType.WorldAll;
            }
        }

        #region IPlugin Members

        public PluginType Type {
            get {
                return PluginType.Export;
            }
        }

        public string Name {
            get {
                return "Export To Bitmap";
            }
        }

        /// <summary>
        /// A new Guid is built from the same fixed string on each read, so every read returns an
        /// equal value.
        /// </summary>
        public Guid ID {
            get {
                return new Guid("7BA3383D-1349-45e8-837A-D4A53821D75A");
            }
        }

        public string Version {
            get {
                return "1.0.0.0";
            }
        }

        /// <summary>
        /// Lists show the plugin by its Name.
        /// </summary>
        public override string ToString() {
            return Name;
        }
        #endregion
    }
}
