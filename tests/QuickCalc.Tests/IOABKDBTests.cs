/*
 * Builds a legacy ABKData set in memory and runs IOABKDB.ImportProject on it. The set holds a
 * project row with an attribute dictionary, one version, one addition, two elements and a position
 * line for each element. The test then reads the shared test database through a new context to
 * check the project, its attribute, the single merged position and one element-position factor per
 * element. A Guid in the project name keeps repeated runs apart in that shared database.
 */
using System;
using System.Linq;
using QCDatabase;
using QCDBIO;
using QCLegacy;
using QCLegacy.QuickCalcABKDB;
using Xunit;

namespace QuickCalc.Tests
{
    public class IOABKDBTests : IClassFixture<DatabaseFixture>
    {
        private readonly QCCurrentData _data;

        public IOABKDBTests(DatabaseFixture fixture)
        {
            _data = fixture.Data;
        }

        [Fact]
        public void ImportProjectWritesALegacyProjectIntoTheDatabase()
        {
            var abk = new ABKData();
            var name = "Legacy " + Guid.NewGuid();
            // The last column holds the project's attributes as the XML of a SimpleDictionary. The
            // test expects Client = Smith to come back as a ProjectAttributes row.
            abk.VAPR.Rows.Add(name, "", "", "Old project", "X", "", null, null, new SimpleDictionary { { "Client", "Smith" } }.ToXml());
            var version = abk.KEVERSION.NewKEVERSIONRow();
            // The version row's fourth value, 40.0, is what the assertion below expects in the
            // project's BML.
            version.ItemArray = new object[] { name, "", "1", 40.0, 20.0 };
            abk.KEVERSION.AddKEVERSIONRow(version);
            var addition = abk.VAPRKW.NewVAPRKWRow();
            addition.PROJNR = name;
            addition.AVANR = "";
            // ART stores the Addition enum member's integer value as a string.
            addition.ART = ((int)LegacyGlobals.DetailType.Addition).ToString();
            addition.KWID = "Z1";
            addition.MENGEIST = 10;
            abk.VAPRKW.AddVAPRKWRow(addition);
            foreach (var id in new[] { 1.0, 2.0 })
            {
                var element = abk.KELEMENTE.NewKELEMENTERow();
                element.PROJNR = name;
                element.AVANR = "";
                element.KEVERSION = "1";
                element.ELE_TYP = "F";
                element.ELE_ID = id;
                element["ELE_KURZ"] = "Wall " + id;
                abk.KELEMENTE.AddKELEMENTERow(element);
                var position = abk.KELEPOS.NewKELEPOSRow();
                // The position copies its element's first five values, so each position carries
                // the same leading fields as its own element.
                position.ItemArray = element.ItemArray.Take(5).ToArray();
                position.POS_RECID = 100;
                position.POS_NR = "p1";
                position.POS_KURZ = "Brick";
                // Both lines share POS_RECID 100 and number p1, and a single Position is expected.
                // POS_MENGE, 3 and 6, should become the factors of the two element links.
                position.POS_MENGE = id * 3;
                position.POS_MIN_LO = 1.5;
                position.POS_KGRP_LO = "Z1";
                abk.KELEPOS.AddKELEPOSRow(position);
            }

            new IOABKDB(null).ImportProject(abk);

            using (var db = _data.GetNewEditContext(true, false))
            {
                var project = db.Projects.Single(p => p.Name == name);
                Assert.Equal(40, project.BML);
                Assert.Equal("Smith", db.ProjectAttributes.Single(a => a.ProjectID == project.ProjectID && a.Name == "Client").Value);
                var position = db.Positions.Single(p => p.ProjectID == project.ProjectID);
                // The lower-case p1 is expected to arrive as P1. POS_MIN_LO becomes WageAvarage,
                // and POS_KGRP_LO becomes the addition id.
                Assert.Equal(new object[] { "P1", "Brick", 1.5, "Z1" }, new object[] { position.PositionNumber, position.Name, position.WageAvarage, position.AddWageAvarageRow_AdditionID });
                Assert.Equal(new[] { 3.0, 6.0 }, db.ElementPositions.Where(ep => ep.Position_PositionID == position.PositionID).Select(ep => ep.Factor).OrderBy(f => f));
            }
        }
    }
}
