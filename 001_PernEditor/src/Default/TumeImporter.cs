/*
 * Lets the user pick a file, parses it as a Tume map through a BinaryReader, and replaces the
 * editor's world with the result; the menu handler runs the same import on the shared editor
 * instance.
 */
using System;
using System.Windows.Forms;
using PernEdit;
using PernEdit.Plugin;
using PernEdit.WorldEntities;

namespace Default
{
    public class TumeImporter : IImportPlugin
    {
        #region IImportPlugin Members

        public void Import(Editor editor)
        {
            OpenFileDialog file = new OpenFileDialog();
            // Cancelling returns before any file is opened, so the current world stays unchanged.
            if (file.ShowDialog() == DialogResult.Cancel) return;

            Tume tume;
            using (System.IO.BinaryReader br = new System.IO.BinaryReader(file.OpenFile()))
                tume = new Tume(br);

            // The reader is already disposed here, so the Tume constructor must have read
            // everything it needs.
            Editor.Instance.World = tume.World;
        }

        public void MenuHandler(object sender, EventArgs e)
        {
            Import(Editor.Instance);
        }

        public void Configure()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public PluginType Type
        {
            get { return PluginType.Import; }
        }

        public string Name
        {
            get { return "Tume Map Editor File Importer"; }
        }

        public Guid ID
        {
            // Same literal on every call, so each returned Guid compares equal.
            get { return new Guid("C6D5FC4C-CB54-4c5d-BE7D-D00C0C6FAD73"); }
        }

        public string Version
        {
            get { return "1.0.0.0"; }
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
