using PernEdit.WorldEntities;

namespace PernEdit.Plugin
{
    /// <summary>
    /// The class that a compiled export script of the scriptable exporter implements.
    /// </summary>
    public interface IExportScript
    {
        bool BeforeExport(World world, Editor editor);
        bool CreateHeader(World world, Editor editor, string folder);
        void OutputData(World world, Editor editor, string folder);
    }
}
