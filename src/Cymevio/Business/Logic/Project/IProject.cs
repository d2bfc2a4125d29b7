/*
 * Declares creating, opening and saving a project, each addressed by a project file path.
 */
using System;

namespace Cymevio.Business.Logic.Project
{
    public interface IProject
    {
        void NewProject(String projectFile);

        void OpenProject(String projectFile);

        void Save(String projectFile);
    }
}
