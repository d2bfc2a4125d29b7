/*
 * Contract for saving the current project, exposing its file path and definition, and removing,
 * adding or editing connections; adding and editing take a parent Control.
 */
using System;
using System.Windows.Forms;
using Cymevio.Framework.Data;
using Cymevio.Business.Data.Project;

namespace Cymevio.Database.Main
{
    public interface IConnectionService
    {
        void SaveProject();
        String ProjectFilePath { get; set; }
        NProjectDefinition ProjectCurrent { get; set; }
        void RemoveConnection(ConnectionData data);
        void AddConnection(Control parent);
        void EditConnection(Control parent, ConnectionData data);
    }
}
