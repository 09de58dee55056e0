/*
 * Stores a project with one element and exports it to a qcx file. It then imports that file into
 * the same database with a new name. Because the project already exists, the import is expected to
 * return a new, non-empty id that differs from the original. Under that id, the project has the
 * new name and the element.
 */
using System;
using System.IO;
using System.Linq;
using QCDatabase;
using QCDatabase.Entities;
using QCDBIO;
using Xunit;

namespace QuickCalc.Tests
{
    public class IOXMLTests : IClassFixture<DatabaseFixture>
    {
        private readonly DatabaseFixture _fixture;

        public IOXMLTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>A project exported to its zip file and imported again: it exists, so it comes back as a copy.</summary>
        [Fact]
        public void ExportedProjectIsImportedAsACopy()
        {
            QCCurrentData data = _fixture.Data;
            var project = new Project { Name = "Zipped", ProjectType = ProjectTypes.Project };
            data.AddEntityToDb(project);
            var element = new Element(project) { NameColumn = "Screed" };
            element.SetProject(project);
            data.AddEntityToDb(element);
            string file = Path.Combine(Path.GetTempPath(), "QuickCalcExport.qcx");
            // The file name is fixed, so any file left from an earlier run is deleted before the
            // export writes it again.
            File.Delete(file);

            Assert.True(IOXML.ExportProjectToXML(project, file, _fixture.ConnectionString));
            Guid copy = IOXML.ImportProjectFromXML(file, data, true, "Zipped copy");

            Assert.NotEqual(Guid.Empty, copy);
            Assert.NotEqual(project.ProjectID, copy);
            using (var db = data.GetNewEditContext(true, false))
            {
                // A new context reads the database directly, so the checks see the stored copy
                // rather than objects held in memory.
                Assert.Equal("Zipped copy", db.Projects.Find(copy).Name);
                Assert.Equal("Screed", db.Elements.Single(e => e.ProjectID == copy).NameColumn);
            }
        }
    }
}
