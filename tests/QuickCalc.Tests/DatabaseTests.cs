/*
 * Tests the program's data layer on the test database: adding, loading, updating and deleting
 * project rows through QCCurrentData, the rows a new QCCurrentData writes or repairs at start, and
 * raw SQL statements sent through ExecuteSQL. DatabaseFixture builds one connection string and one
 * QCCurrentData for the class and also puts the string into the user settings. Each test builds
 * its own project with NewProject and reads the result through a new edit context, so the database
 * is checked, not the entities in memory.
 */
using System;
using System.Linq;
using QCDatabase;
using QCDatabase.Entities;
using QuickCalc.Properties;
using Xunit;

namespace QuickCalc.Tests
{
    /// <summary>
    /// The program's database code on the test database (PostgreSQL through the SQL Server
    /// stand-in), as the main form connects it.
    /// </summary>
    public class DatabaseFixture
    {
        public DatabaseFixture()
        {
            // QC_PGPORT, when set, replaces the default port, which is joined to the host with a
            // comma.
            var port = Environment.GetEnvironmentVariable("QC_PGPORT") ?? "54320";
            ConnectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=QuickCalcTest;User ID=quickcalc;Password=quickcalc;MultipleActiveResultSets=True;Connect Timeout=30";
            // Code that takes its connection from the settings instead of from Data reaches the
            // same database.
            QuickCalcSettings.Default.DbConnectionString = ConnectionString;
            Data = new QCCurrentData(ConnectionString, "System.Data.SqlClient", true);
        }

        public string ConnectionString { get; }
        public QCCurrentData Data { get; }
    }

    public class DatabaseTests : IClassFixture<DatabaseFixture>
    {
        private readonly QCCurrentData _data;
        private readonly string _connectionString;

        public DatabaseTests(DatabaseFixture fixture)
        {
            _data = fixture.Data;
            _connectionString = fixture.ConnectionString;
        }

        /// <summary>
        /// Writes the smallest connected project: a position numbered "7", an element with factor 2
        /// from the text "2", and a link between them with factor 3 from "3". The link is written
        /// last because it refers to both. The out parameters return the very objects written, so
        /// tests can use their IDs.
        /// </summary>
        private Project NewProject(out Element element, out Position position, out ElementHasPosition link)
        {
            var project = new Project { Name = "Test", ProjectType = ProjectTypes.Project };
            _data.AddEntityToDb(project);
            position = new Position { PositionNumber = "7", Name = "Position" };
            position.SetProject(project);
            _data.AddEntityToDb(position);
            element = new Element(project) { NameColumn = "Element", FactorString = "2", Factor = 2 };
            element.SetProject(project);
            _data.AddEntityToDb(element);
            link = new ElementHasPosition { FactorString = "3", Factor = 3 };
            link.SetProject(project);
            link.SetElement(element);
            link.SetPosition(position);
            _data.AddEntityToDb(link);
            return project;
        }

        /// <summary>
        /// The element is matched by both ElementID and ProjectID; Single fails the test if the row
        /// is missing.
        /// </summary>
        private Element ReadElement(Element element)
        {
            using (var db = _data.GetNewEditContext(true, false))
                return db.Elements.Single(e => e.ElementID == element.ElementID && e.ProjectID == element.ProjectID);
        }

        [Fact]
        public void NewCurrentDataWritesItsSessionAndRepairsRows()
        {
            // The two UPDATEs damage valid rows: the project's currency becomes NULL, and the
            // element's FactorString becomes empty while Factor is 1.5.
            var project = NewProject(out var element, out var position, out _);
            _data.ExecuteSQL($"UPDATE Projects SET CurrencyUnit = NULL WHERE ProjectID = '{project.ProjectID}'");
            _data.ExecuteSQL($"UPDATE Elements SET FactorString = '', Factor = 1.5 WHERE ElementID = '{element.ElementID}'");

            // A second QCCurrentData on the same connection is expected to record its session and
            // repair the damaged rows as it is created.
            var data = new QCCurrentData(_connectionString, "System.Data.SqlClient", true);

            using (var db = data.GetNewEditContext(true, false))
            {
                Assert.NotNull(db.Sessions.Find(data.CurrentSession.SessionID));
                // Expected repairs: the NULL currency becomes "EUR", the empty FactorString is
                // rebuilt from Factor as "1.5", and position number "7" reads back as "7 ".
                Assert.Equal("EUR", db.Projects.Find(project.ProjectID).CurrencyUnit);
                Assert.Equal("1.5", db.Elements.Single(e => e.ElementID == element.ElementID).FactorString);
                Assert.Equal("7 ", db.Positions.Single(p => p.PositionID == position.PositionID).PositionNumber);
            }
        }

        [Fact]
        public void ProjectIsAddedReadBackUpdatedAndItsLinkRemoved()
        {
            var project = NewProject(out var element, out _, out var link);

            // LoadProject fills CurrentProject with the element, position and link written by
            // NewProject.
            _data.LoadProject(project.ProjectID);
            var loaded = _data.CurrentProject;
            Assert.Equal(new[] { element.ElementID }, loaded.Elements.Select(e => e.ElementID));
            Assert.Single(loaded.Positions);
            Assert.Equal(3, loaded.ElementPositions.Single().Factor);

            var loadedElement = loaded.Elements.Single();
            loadedElement.NameColumn = "Renamed";
            // UpdateEntityInDb writes the new name; SaveEntityValueChange gets a lambda building
            // an Element with DocumentationNeedsUpdate = false, and both values must be in the
            // stored row.
            Assert.True(_data.UpdateEntityInDb(loadedElement));
            Assert.True(_data.SaveEntityValueChange(loadedElement, loaded, c => new Element { DocumentationNeedsUpdate = false }));
            var stored = ReadElement(element);
            Assert.Equal("Renamed", stored.NameColumn);
            Assert.False(stored.DocumentationNeedsUpdate);

            // The link is removed through the loaded entity and must be gone from the database by
            // its ID.
            Assert.True(_data.RemoveEntityFromDb(loaded.ElementPositions.Single()));
            using (var db = _data.GetNewEditContext(true, false))
                Assert.False(db.ElementPositions.Any(ep => ep.ElementHasPositionID == link.ElementHasPositionID));
        }

        [Fact]
        public void MinimalProjectDataLoadsUnitsVariablesAttributesAndImages()
        {
            var project = NewProject(out _, out _, out _);
            var unit = new Unit { UnitString = "m2" };
            unit.SetProject(project);
            _data.AddEntityToDb(unit);
            var variable = new Variable { VariableName = "a", Value = 1.5 };
            variable.SetProject(project);
            _data.AddEntityToDb(variable);
            var attribute = new ProjectAttribute { Name = "Client" };
            attribute.SetProject(project);
            _data.AddEntityToDb(attribute);
            var image = new Image { Format = "png", ImageData = new byte[] { 1, 2 } };
            image.SetProject(project);
            _data.AddEntityToDb(image);
            var projectImage = new ProjectHasImage();
            projectImage.SetProject(project);
            projectImage.SetImage(image);
            _data.AddEntityToDb(projectImage);

            // LoadMinimalProjectData must bring back one unit, variable, attribute and image, each
            // read with Single.
            var loaded = _data.LoadMinimalProjectData(project.ProjectID);

            Assert.Equal("m2", loaded.Units.Single().UnitString);
            Assert.Equal(1.5, loaded.Variables.Single().Value);
            Assert.Equal("Client", loaded.ProjectAttributes.Single().Name);
            Assert.Equal(new byte[] { 1, 2 }, loaded.Images.Single().ImageData);
            // Assert.Same requires the ProjectHasImage's Image to be the same instance as the one
            // in loaded.Images.
            Assert.Same(loaded.Images.Single(), loaded.ProjectImages.Single().Image);
        }

        /// <summary>Removing a project's unused images keeps an image that a position shows.</summary>
        [Fact]
        public void RemoveUnusedImagesKeepsAnImageUsedByAPosition()
        {
            var project = NewProject(out _, out var position, out _);
            var image = new Image { Format = "png", ImageData = new byte[] { 1, 2 } };
            image.SetProject(project);
            _data.AddEntityToDb(image);
            var link = new PositionHasImage();
            link.SetProject(project);
            link.SetPosition(position);
            link.SetImage(image);
            _data.AddEntityToDb(link);

            // No ProjectHasImage is written, so the PositionHasImage link is the image's only use.
            project.RemoveUnusedImagesSQL(_data);

            using (var db = _data.GetNewEditContext(true, false))
                Assert.True(db.Images.Any(i => i.ImageID == image.ImageID));
        }

        [Fact]
        public void CheckDBVersionReadsTheStoredVersion()
        {
            NewProject(out _, out _, out _);
            // The debug message goes out first so the second assert can show that CheckDBVersion
            // returned true without changing LastErrorMessage.
            Globals.TheInstance.SendDebugMsg("before the check");

            Assert.True(Globals.CheckDBVersion());
            Assert.Equal("before the check", Globals.TheInstance.LastErrorMessage);
        }

        [Fact]
        public void DeleteProjectRemovesEveryRowOfTheProject()
        {
            var project = NewProject(out _, out _, out _);

            // DeleteProject must also remove the element, position and link rows that carry the
            // project's ID.
            Assert.True(_data.DeleteProject(project));

            using (var db = _data.GetNewEditContext(true, false))
            {
                Assert.False(db.Projects.Any(p => p.ProjectID == project.ProjectID));
                Assert.False(db.Elements.Any(p => p.ProjectID == project.ProjectID));
                Assert.False(db.Positions.Any(p => p.ProjectID == project.ProjectID));
                Assert.False(db.ElementPositions.Any(p => p.ProjectID == project.ProjectID));
            }
        }

        // Raw SQL of the program, one test per shape (ref: the statements sent through ExecuteSQL).

        [Fact]
        public void SortIndexStatementsMoveAnElement()
        {
            var project = NewProject(out var first, out _, out _);
            var second = new Element(project) { SortIndex = 1 };
            second.SetProject(project);
            _data.AddEntityToDb(second);
            // The first element gets sort index 0 and the second was created with 1, so the order
            // is first, second.
            _data.SaveElementSortIndex(first, 0);

            // A three-argument call with 1 and 0 and then a plain call with 0 must leave the two
            // swapped: first at 1, second at 0.
            _data.SaveElementSortIndex(second, 1, 0);
            _data.SaveElementSortIndex(second, 0);

            Assert.Equal(1, ReadElement(first).SortIndex);
            Assert.Equal(0, ReadElement(second).SortIndex);
        }

        [Fact]
        public void ReplaceRenamesAVariableInFormulas()
        {
            NewProject(out var element, out _, out _);
            // Doubled braces in the interpolated string give literal braces, so the stored formula
            // is 2*{Old} [=old].
            _data.ExecuteSQL($"UPDATE Elements SET FactorString = '2*{{Old}} [=old]' WHERE ElementID = '{element.ElementID}'");

            // Only the braced {Old} matches; the note [=old] has no braces and stays as it is.
            _data.ExecuteSQL($"UPDATE Elements SET FactorString = REPLACE(FactorString, '{{Old}}', '{{New}}') WHERE ElementID IN ('{element.ElementID}') AND ProjectID='{element.ProjectID}'");

            Assert.Equal("2*{New} [=old]", ReadElement(element).FactorString);
        }

        [Fact]
        public void TableQualifiedSetWithTextConcatenation()
        {
            var project = NewProject(out var element, out _, out _);

            // Table and columns are qualified with dbo; the second statement joins text with +, so
            // FactorString "2" becomes "0 [2]".
            _data.ExecuteSQL($"UPDATE dbo.Elements SET dbo.Elements.Factor=0 WHERE dbo.Elements.ProjectID='{project.ProjectID}'");
            _data.ExecuteSQL($"UPDATE dbo.Elements SET dbo.Elements.FactorString='0 [' + dbo.Elements.FactorString + ']' WHERE dbo.Elements.ProjectID='{project.ProjectID}'");

            var stored = ReadElement(element);
            Assert.Equal(0, stored.Factor);
            Assert.Equal("0 [2]", stored.FactorString);
        }

        [Fact]
        public void BitColumnSetFromANumber()
        {
            NewProject(out var element, out _, out _);

            // The bit column is set from the number 0 and must read back as false.
            _data.ExecuteSQL($"UPDATE Elements SET DocumentationNeedsUpdate=0 WHERE ProjectID='{element.ProjectID}' AND ElementID IN ('{element.ElementID}')");

            Assert.False(ReadElement(element).DocumentationNeedsUpdate);
        }

        [Fact]
        public void PropertyGridWritesValuesAsText()
        {
            NewProject(out var element, out _, out _);

            // Both values are written as quoted text, '1' for the boolean and '2.5' for the
            // double, and must read back as true and 2.5.
            _data.ExecuteSQL($"UPDATE Elements SET IsOptional = '1' WHERE ProjectID = '{element.ProjectID}' AND ElementID IN ('{element.ElementID}')");
            _data.ExecuteSQL($"UPDATE Elements SET Factor = '2.5' WHERE ProjectID = '{element.ProjectID}' AND ElementID IN ('{element.ElementID}')");

            var stored = ReadElement(element);
            Assert.True(stored.IsOptional);
            Assert.Equal(2.5, stored.Factor);
        }

        [Fact]
        public void DeleteAllElementsLeavesThePositions()
        {
            var project = NewProject(out _, out var position, out _);

            // DeleteAllElements must remove the elements and their links but leave the project's
            // positions.
            project.DeleteAllElements(_data);

            using (var db = _data.GetNewEditContext(true, false))
            {
                Assert.False(db.Elements.Any(e => e.ProjectID == project.ProjectID));
                Assert.False(db.ElementPositions.Any(e => e.ProjectID == project.ProjectID));
                Assert.True(db.Positions.Any(p => p.PositionID == position.PositionID));
            }
        }
    }
}
