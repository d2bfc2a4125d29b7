/*
 * Sets up the global configuration of the Stimulsoft reporting library. InitConfig points the
 * default config path at StiSettings.xml in the given folder and loads that file when it exists.
 * It then sets viewer, designer, export, GUI style and engine options, registers database
 * services, adjusts the main menu service and saves to the same file. The whole setup is skipped
 * when StiConfig.IsAlreadyLoaded is true, and an exception at any step ends it silently, keeping
 * whatever options were set before.
 */
using System;
using System.IO;
using Stimulsoft.Report;
using Stimulsoft.Report.Dialogs;
using Stimulsoft.Base.Localization;
using Stimulsoft.Base.Services;
using Stimulsoft.Report.Events;
using Stimulsoft.Report.Export;
using Stimulsoft.Base;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Design;
using Stimulsoft.Base.Drawing;

namespace Cymevio.Business.Reporting.Logic
{
    public class ReportConfig
    {
        static bool isSaved = false;

        public static void InitConfig(string folderPath)
        {
            // Joined with a literal backslash, so folder C:\Reports gives
            // C:\Reports\StiSettings.xml.
            string fileName = folderPath + @"\StiSettings.xml";

            try
            {
                if (!StiConfig.IsAlreadyLoaded)
                {
                    // Set even when the file does not exist yet; the final save writes to this
                    // same name.
                    StiConfig.DefaultReportConfigPath = fileName;

                    if (File.Exists(fileName))
                    {
                        // A settings file that fails to load is ignored and setup goes on; the
                        // save below then overwrites it.
                        try
                        {
                            StiConfig.Load(fileName);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // These assignments follow any load, so they apply on every run of the setup
                    // whatever the file holds.
                    StiOptions.Viewer.ViewerTitle = "BIStudio Report Viewer";
                    StiOptions.Designer.DesignerTitle = "BIStudio Report Designer";

                    // Hides viewer buttons and panels for opening, page editing, bookmarks, saving
                    // and e-mailing.
                    StiOptions.Viewer.Windows.ShowOpenButton = false;
                    StiOptions.Viewer.Windows.ShowPageDesignButton = false;
                    StiOptions.Viewer.Windows.ShowPageDeleteButton = false;
                    StiOptions.Viewer.Windows.ShowPageNewButton = false;
                    StiOptions.Viewer.Windows.ShowBookmarksPanel = false;
                    StiOptions.Viewer.Windows.ShowSaveDocumentFileButton = false;
                    StiOptions.Viewer.Windows.ShowSendEMailDocumentFileButton = false;
                    StiOptions.Engine.PrintIfDetailEmptyDefaultValue = true;
                    StiOptions.Designer.CodeTabVisible = false;
                    StiOptions.Designer.HtmlPreviewReportVisible = false;
                    StiOptions.Designer.DontAskSaveReport = false;

                    StiOptions.Export.Word2007.RemoveEmptySpaceAtBottom = false;
                    StiOptions.Export.Odt.RemoveEmptySpaceAtBottom = false;
                    StiOptions.Export.Rtf.RemoveEmptySpaceAtBottom = false;

                    StiOptions.Windows.GlobalGuiStyle = StiGlobalGuiStyle.Office2010Silver;

                    StiOptions.Viewer.Windows.ShowPageDesignButton = false;
                    StiOptions.Viewer.Windows.ShowPageNewButton = false;
                    StiOptions.Viewer.Windows.ShowPageDeleteButton = false;
                    StiOptions.Viewer.Windows.ShowOpenButton = false;

                    // Replaces the whole assembly list used for report compilation with these
                    // eight names.
                    StiOptions.Engine.ReferencedAssemblies = new string[] { "System.Dll", "System.Drawing.Dll", "System.Windows.Forms.Dll", "System.Data.Dll",
                                                                            "System.Xml.Dll", "Stimulsoft.Controls.Dll",
                                                                            "Stimulsoft.Base.Dll", "Stimulsoft.Report.Dll" };

                    // insert database
                    StiConfig.Services.Add(new StiMySqlAdapterService());
                    // Each database is added as an adapter service and a database service, five
                    // pairs in all.
                    StiConfig.Services.Add(new StiMySqlDatabase());

                    StiConfig.Services.Add(new StiFirebirdAdapterService());
                    StiConfig.Services.Add(new StiFirebirdDatabase());

                    StiConfig.Services.Add(new StiInformixAdapterService());
                    StiConfig.Services.Add(new StiInformixDatabase());

                    StiConfig.Services.Add(new StiDB2AdapterService());
                    StiConfig.Services.Add(new StiDB2Database());

                    StiConfig.Services.Add(new StiPostgreSQLAdapterService());
                    StiConfig.Services.Add(new StiPostgreSQLDatabase());

                    // The as-cast gives null if no such service is registered; the next line then
                    // throws and the outer catch ends setup before the save.
                    var mainMenuService = StiConfig.Services.GetService(typeof(StiMainMenuService)) as StiMainMenuService;
                    mainMenuService.ProductHomePage = "http://www.reporting-vendor.example";
                    mainMenuService.AboutForm = new SynAboutForm();

                    // Reached only when every step above succeeded.
                    StiConfig.Save(fileName);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
