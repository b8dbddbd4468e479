/*
 * Lets the user edit five C# script fragments, compile them into an in-memory assembly and run the
 * resulting export. The constructor fills each syntax-highlighting editor from a base file under
 * ExportScripts\Base. Export fills the Using.cst template with the editor texts and compiles it.
 * It then either reports the errors or runs the first type implementing IExportScript through
 * BeforeExport, CreateHeader and OutputData. Save and Open write or read the same five editors as
 * files in a folder, pairing each file name with an editor by array index.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using System.IO;
using PernEdit;
using PernEdit.Plugin;

using Microsoft.CSharp;

namespace PernEditor.Creators.Exporters {
    public partial class frmScriptableExporter : Form {
        /// <summary>
        /// Holds the single combined source handed to the compiler; slot 0 is overwritten on every
        /// export.
        /// </summary>
        private string[] code = new string[1];

        public frmScriptableExporter() {
            InitializeComponent();
            // If any of the five base files is missing, this constructor throws and the form
            // cannot open.
            TextReader t = new StreamReader(Editor.Instance.ApplicationDirectory + "\\ExportScripts\\Base\\CreateHeader.cst");
            headerSourceTB.Text = t.ReadToEnd();
            t.Close();

            t = new StreamReader(Editor.Instance.ApplicationDirectory + "\\ExportScripts\\Base\\OutputData.cst");
            outputDataSourceTB.Text = t.ReadToEnd();
            t.Close();

            t = new StreamReader(Editor.Instance.ApplicationDirectory + "\\ExportScripts\\Base\\Compression.cst");
            compressionSourceTB.Text = t.ReadToEnd();
            t.Close();

            t = new StreamReader(Editor.Instance.ApplicationDirectory + "\\ExportScripts\\Base\\FormatTile.cst");
            formatTileSourceTB.Text = t.ReadToEnd();
            t.Close();

            t = new StreamReader(Editor.Instance.ApplicationDirectory + "\\ExportScripts\\Base\\Events.cst");
            eventsSourceTB.Text = t.ReadToEnd();
            t.Close();
        }

        private void exportButton_Click(object sender, EventArgs e) {
            CodeDomProvider provider = new CSharpCodeProvider();
            CompilerParameters param = new CompilerParameters();
            param.GenerateExecutable = false;
            param.ReferencedAssemblies.Add(Editor.GetPathFromRelative("PernEdit.dll"));

            param.ReferencedAssemblies.Add("System.dll");
            param.ReferencedAssemblies.Add("System.Windows.Forms.dll");

            TextReader t = new StreamReader(Editor.Instance.ApplicationDirectory + "\\ExportScripts\\Base\\Using.cst");
            code[0] = t.ReadToEnd();
            t.Close();
            // The template's placeholders map as {0} format tile, {1} compression, {2} header, {3}
            // output data and {4} events; literal braces in Using.cst must be doubled or
            // string.Format throws.
            code[0] = string.Format(code[0], formatTileSourceTB.Text, compressionSourceTB.Text, headerSourceTB.Text,
                outputDataSourceTB.Text, eventsSourceTB.Text);

            CompilerResults results = provider.CompileAssemblyFromSource(param, code);
            CompilerErrorCollection errors = results.Errors;

            errorsTb.Text = "";
            if(errors.HasErrors) {
                foreach(CompilerError err in errors) {
                    // Each pass puts the earlier text first, so messages appear in compiler order;
                    // warnings show only when some error also exists.
                    errorsTb.Text = string.Format("{3}{0} (Line {1}): {2}\r\n", err.IsWarning ? "Warning" : "ERROR", err.Line, err.ErrorText, errorsTb.Text);
                }
            } else {
                Type exportType = null;
                // Only the first type implementing IExportScript is used; if none exists, the
                // export does nothing and shows no message.
                foreach(Type compiledType in results.CompiledAssembly.GetTypes()) {
                    if(compiledType.GetInterfaces().Contains(typeof(IExportScript))) {
                        exportType = compiledType;
                        break;
                    }
                }
                if(exportType != null) {
                    // CreateInstance needs a public parameterless constructor on the script type.
                    IExportScript exportScript = Activator.CreateInstance(exportType) as IExportScript;
                    bool proceed = exportScript.BeforeExport(Editor.Instance.World, Editor.Instance);

                    if(proceed) {
                        proceed = exportScript.CreateHeader(Editor.Instance.World, Editor.Instance, Editor.WorldDirectory);
                        // Each stage runs only when the previous one returned true, so a false
                        // result stops the export there.
                        if(proceed)
                            exportScript.OutputData(Editor.Instance.World, Editor.Instance, Editor.WorldDirectory);
                    }
                }
            }
        }

        /// <summary>
        /// Must stay index-aligned with ScriptBoxes: entry i names the file for editor i.
        /// </summary>
        private static readonly string[] scriptFiles = { "CreateHeader.cst", "OutputData.cst", "Compression.cst", "FormatTile.cst", "Events.cst" };

        private Control[] ScriptBoxes() {
            return new Control[] { headerSourceTB, outputDataSourceTB, compressionSourceTB, formatTileSourceTB, eventsSourceTB };
        }

        private void saveButton_Click(object sender, EventArgs e) {
            frmInput input = new frmInput();
            if(input.ShowDialog() != DialogResult.OK)
                return;
            string folder = Editor.GetPathFromRelative(Path.Combine("ExportScripts", input.FormName));
            // An existing folder is reused, and files with these names are overwritten.
            Directory.CreateDirectory(folder);
            Control[] boxes = ScriptBoxes();
            for(int i = 0; i < scriptFiles.Length; i++)
                File.WriteAllText(Path.Combine(folder, scriptFiles[i]), boxes[i].Text);
        }

        private void openButton_Click(object sender, EventArgs e) {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = Editor.GetPathFromRelative("ExportScripts");
            if(dialog.ShowDialog() != DialogResult.OK)
                return;
            Control[] boxes = ScriptBoxes();
            // A missing file throws partway through the loop, leaving the editors before it
            // already replaced.
            for(int i = 0; i < scriptFiles.Length; i++)
                boxes[i].Text = File.ReadAllText(Path.Combine(dialog.SelectedPath, scriptFiles[i]));
        }
    }
}
