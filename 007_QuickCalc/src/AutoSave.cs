/*
 * Writes timestamped backups of the current project and catalogue into per-name folders under the
 * configured save directory, and prunes old backups when the application closes. DoAutoSave
 * decides from a tick count and the settings whether each backup is due and exports it. On close
 * it also calls RemoveOldAutoSaves, which walks the folder tree. All settings are read from the
 * shared Globals instance on each call.
 */
using System;
using System.IO;
using System.Linq;
using QCDatabase;

namespace QuickCalc
{
    class AutoSave
    {
        /// <summary>
        /// All saves every backup whose interval is due, as the first tick does.
        /// </summary>
        internal enum Method { All }

        /// <summary>
        /// Method.All casts to tick 0. Since 0 divided by 60 is 0, and 0 modulo any interval is 0,
        /// every positive interval counts as due.
        /// </summary>
        internal static void DoAutoSave(Method method, QCDatabase.QCCurrentData curData, bool appClosing = false) => DoAutoSave((int)method, curData, appClosing);

        internal static void DoAutoSave(int tickCounter, QCDatabase.QCCurrentData curData, bool appClosing = false)
        {
            // With no save directory configured, nothing is saved or pruned, even at close.
            if (string.IsNullOrWhiteSpace(Globals.TheInstance.QCAutoSaveSettings.SaveDirectory))
                return;

            // At application close with SaveAtAppClose set, both backups are forced regardless of
            // interval.
            bool doProject = appClosing && Globals.TheInstance.QCAutoSaveSettings.SaveAtAppClose;
            bool doCatalogue = appClosing && Globals.TheInstance.QCAutoSaveSettings.SaveAtAppClose;

            // An interval of zero or less turns off timed saves for that item and avoids a modulo
            // by zero. The tick count is divided by 60 first: tick 180 gives 3, so intervals 1 and
            // 3 are due and interval 2 is not.
            if (Globals.TheInstance.QCAutoSaveSettings.Intervall_Project > 0)
                doProject |= ((tickCounter / 60) % Globals.TheInstance.QCAutoSaveSettings.Intervall_Project == 0);

            if (Globals.TheInstance.QCAutoSaveSettings.Intervall_Catalogue > 0)
                doCatalogue |= ((tickCounter / 60) % Globals.TheInstance.QCAutoSaveSettings.Intervall_Catalogue == 0);

            if (doProject)
            {
                Globals.TheInstance.SendOptionalTraceMsg("Starting AutoSave Project: " + curData.CurrentProject.Name);

                string dir = Globals.TheInstance.QCAutoSaveSettings.SaveDirectory;
                dir += $"\\{Globals.MakeValidFileName(curData.CurrentProject.Name)}\\";

                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                // The name carries the current timestamp, and an existing file of that name skips
                // the export rather than overwriting it.
                dir += $"\\{Globals.MakeValidFileName("AutoSave-" + DateTime.Now.ToFileNameString(true, "-") + "-" + curData.CurrentProject.Name)}.qpz";
                if (!File.Exists(dir))
                    QCDBIO.IOXML.ExportProjectToXML(curData.CurrentProject, dir, curData.ConnectionString);
            }

            if (doCatalogue)
            {
                Globals.TheInstance.SendOptionalTraceMsg("Starting AutoSave Catalogue: " + curData.CurrentCatalogue.Name);

                string dir = Globals.TheInstance.QCAutoSaveSettings.SaveDirectory;
                // Catalogue backups use the same folder layout but end in .qsz.
                dir += $"\\{Globals.MakeValidFileName(curData.CurrentCatalogue.Name)}\\";

                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                dir += $"\\{Globals.MakeValidFileName("AutoSave-" + DateTime.Now.ToFileNameString(true, "-") + "-" + curData.CurrentCatalogue.Name)}.qsz";
                if (!File.Exists(dir))
                    QCDBIO.IOXML.ExportProjectToXML(curData.CurrentCatalogue, dir, curData.ConnectionString);
            }

            //cleanup phase
            if (appClosing && Globals.TheInstance.QCAutoSaveSettings.KeepForWeeks > 0)
            {
                // Pruning starts at the root save directory, so it reaches every project and
                // catalogue subfolder.
                RemoveOldAutoSaves(Globals.TheInstance.QCAutoSaveSettings.SaveDirectory);
            }
        }

        private static void RemoveOldAutoSaves(string directory)
        {
            // With a KeepForWeeks of 2, the threshold is 14 days before now.
            DateTime deleteTreshhold = DateTime.Now.AddDays(-Globals.TheInstance.QCAutoSaveSettings.KeepForWeeks * 7);

            // Only files directly in this folder are selected, newest first: they must start with
            // AutoSave, end in .qsz or .qpz, and be created before the threshold.
            var oldFiles = Directory.GetFiles(directory)
                .OrderByDescending(f => new FileInfo(f).CreationTime)
                .Select(f => new FileInfo(f))
                .Where(f => f.CreationTime < deleteTreshhold && f.Name.StartsWith("AutoSave") && (f.Extension == ".qsz" || f.Extension == ".qpz"))
                .ToList();

            // The newest expired backup is kept and the rest are deleted, so a folder with a
            // single expired backup loses nothing.
            if (oldFiles.Count > 1)
            {
                oldFiles.RemoveAt(0);
                oldFiles.ForEach(f => f.Delete());
            }

            //RekursivCall of alle subDirs
            Directory.GetDirectories(directory)
                .Select(d => new DirectoryInfo(d))
                .ToList().ForEach(d => RemoveOldAutoSaves(d.FullName));

            //cleanup phase
            Directory.GetDirectories(directory)
                .Select(d => new DirectoryInfo(d))
                .Where(d => d.GetFiles().Length == 0)
                .ToList().ForEach(d => d.Delete());
        }
    }
}
