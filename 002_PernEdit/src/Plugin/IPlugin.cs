using System;

namespace PernEdit.Plugin
{
    /// <summary>
    /// What a plug-in does; the editor sorts the plug-ins it loads by this value.
    /// </summary>
    public enum PluginType
    {
        Import,
        Export,
        BrushStamper
    }

    public enum ExportType
    {
        WorldAll
    }

    /// <summary>
    /// Raised by World when its active brush, active map or tilesets change.
    /// </summary>
    public delegate void UpdateMap();

    /// <summary>
    /// A class found in a dll of the Plugins folder.
    /// </summary>
    public interface IPlugin
    {
        PluginType Type { get; }
        string Name { get; }
        Guid ID { get; }
        string Version { get; }
    }

    public interface IImportPlugin : IPlugin
    {
        void Import(Editor editor);
        void MenuHandler(object sender, EventArgs e);
        void Configure();
    }

    public interface IExportPlugin : IPlugin
    {
        void Export(object objToExport);
        void MenuHandler(object sender, EventArgs e);
        void Configure();
        ExportType ExportType { get; }
    }
}
