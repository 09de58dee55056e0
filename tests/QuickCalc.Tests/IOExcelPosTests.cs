/*
 * Tests the Excel position import against the database fixture. Each test stores a catalogue of
 * its own with positions and loads it as the current catalogue. A small workbook is written to a
 * temp file with EPPlus, and the import runs on its first sheet. Position number, short text and
 * wages are mapped to three columns and every other field to none, and the tests then check the
 * import's lists and the stored rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using QCDatabase;
using QCDatabase.Entities;
using QCDBIO;
using Xunit;

namespace QuickCalc.Tests
{
    public class IOExcelPosTests : IClassFixture<DatabaseFixture>
    {
        private readonly QCCurrentData _data;

        public IOExcelPosTests(DatabaseFixture fixture)
        {
            _data = fixture.Data;
        }

        [Fact]
        public void ImportPositionsReadsAWorkbookIntoTheCatalogue()
        {
            // A fresh catalogue for each test, so positions from other tests never meet the
            // import.
            var catalogue = new Project { Name = "Catalogue", ProjectType = ProjectTypes.Catalogue };
            _data.AddEntityToDb(catalogue);
            var wall = new Position { PositionNumber = "A1", Name = "Wall" };
            wall.SetProject(catalogue);
            _data.AddEntityToDb(wall);
            _data.LoadCatalogue(catalogue.ProjectID);

            // Lower-case "a1" is matched to the stored A1, so it counts as changed rather than
            // new, and the stored number keeps its case.
            var import = Import(new object[] { "a1", "Wall", 12.5 }, new object[] { "B2", "Plaster", 3.0 });

            Assert.True(import.ImportPositions(false, true, true, null));

            Assert.Equal(new[] { "B2" }, import.NewPositions);
            Assert.Equal(new[] { "A1" }, import.ChangedPositions);
            // Reloaded, so the checks read what the import stored.
            _data.LoadCatalogue(catalogue.ProjectID);
            var positions = _data.CurrentCatalogue.Positions.OrderBy(p => p.PositionNumber).ToList();
            Assert.Equal(new[] { "A1", "B2" }, positions.Select(p => p.PositionNumber));
            Assert.Equal(new[] { "Wall", "Plaster" }, positions.Select(p => p.Name));
            Assert.Equal(new[] { 12.5, 3.0 }, positions.Select(p => p.PriceWages));
        }

        /// <summary>An import into a price group writes the set the position already has there.</summary>
        [Fact]
        public void ImportIntoAPriceGroupKeepsThePositionsOneSetOfIt()
        {
            var catalogue = new Project { Name = "Price groups", ProjectType = ProjectTypes.Catalogue };
            _data.AddEntityToDb(catalogue);
            var group = new PriceGroup { Name = "Trade" };
            group.SetProject(catalogue);
            _data.AddEntityToDb(group);
            var wall = new Position { PositionNumber = "A1", Name = "Wall" };
            wall.SetProject(catalogue);
            _data.AddEntityToDb(wall);
            // Before the import, exactly one price set links the wall to the group.
            var prices = new PriceSet();
            prices.SetProject(catalogue);
            prices.SetPosition(wall);
            prices.SetPriceGroup(group);
            _data.AddEntityToDb(prices);
            _data.LoadCatalogue(catalogue.ProjectID);

            var import = Import(new object[] { "A1", "Wall", 12.5 });
            import.TargetPriceGroup = _data.CurrentCatalogue.PriceGroups.Single(g => g.PriceGroupID == group.PriceGroupID);
            Assert.True(import.ImportPositions(false, true, true, null));

            // Counted in a new edit context straight from the database; a second set for the wall
            // would fail Single.
            using (var db = _data.GetNewEditContext(true, false))
                Assert.Single(db.PriceSets.Where(p => p.Position_PositionID == wall.PositionID));
        }

        // A workbook of numbers, short texts and wages under a header row, read for the import.
        private IOExcelPos Import(params object[][] rows)
        {
            // A fresh file name for each call, so workbooks never overwrite each other.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            using (var package = new ExcelPackage(new FileInfo(file)))
            {
                package.Workbook.Worksheets.Add("Positions").Cells["A1"].LoadFromArrays(new[] { new object[] { "Nr", "Text", "Wage" } }.Concat(rows));
                package.Save();
            }
            var import = new IOExcelPos(_data, file);
            import.SelectedTable = import.Tables[0];
            // Every import field starts as unmapped with -1 and "none"; the three mapped ones take
            // the sheet's columns 1 to 3 and their header texts.
            var fields = Enum.GetValues(typeof(IOExcelPos.ImportFields)).Cast<IOExcelPos.ImportFields>().ToDictionary(f => f, f => new KeyValuePair<int, string>(-1, "none"));
            fields[IOExcelPos.ImportFields.PosNumber] = new KeyValuePair<int, string>(1, "Nr");
            fields[IOExcelPos.ImportFields.ShortText] = new KeyValuePair<int, string>(2, "Text");
            fields[IOExcelPos.ImportFields.Wages] = new KeyValuePair<int, string>(3, "Wage");
            import.SetAssociations(fields);
            return import;
        }
    }
}
