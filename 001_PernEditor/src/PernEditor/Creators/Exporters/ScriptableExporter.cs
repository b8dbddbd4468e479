/*
 * An export plugin shaped like BitmapExporter that opens the scriptable export dialog and waits
 * until it closes. Export checks that it was given an Editor but does not pass it to the dialog.
 * MenuHandler calls Export with Editor.Instance.
 */
using System;
using System.Windows.Forms;
using PernEdit.Plugin;
using PernEdit;

namespace PernEditor.Creators.Exporters {
    public class ScriptableExporter : IExportPlugin {
        public void Export(object objToExport) {
            if(objToExport != null && objToExport is Editor) {
                frmScriptableExporter form = new frmScriptableExporter();
                form.ShowDialog();
            }
        }

        public void MenuHandler(object sender, EventArgs e) {
            Export(Editor.Instance);
        }

        /// <summary>
        /// Empty, so configuring this plugin changes nothing.
        /// </summary>
        public void Configure() {

        }

        /// <summary>
        /// Reports WorldAll, the same export scope as BitmapExporter.
        /// </summary>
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
                return "Scriptable Exporter";
            }
        }

        /// <summary>
        /// A fixed string, different from BitmapExporter's, so the two plugins have distinct IDs.
        /// </summary>
        public Guid ID {
            get {
                return new Guid("B058FC95-F28C-4806-BC91-E4D9D1FD7B78");
            }
        }

        public string Version {
            get {
                return "1.0.0.0";
            }
        }

        public override string ToString() {
            return Name;
        }
        #endregion
    }
}
