/*
 * Tests TPABL against fresh in-memory databases: a contact goes through insert, update and delete,
 * passed as dictionaries, and TPA and surveyor rows are looked up by id.
 */
using System.Collections.Generic;
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;
using Xunit;

namespace VMGold.NL.Tests
{
    public class TPABLTests
    {
        [Fact]
        public void ContactIsSavedReadChangedAndDeleted()
        {
            TPABL tpaBL = new TPABL(TestDatabase.Create());

            // With no TPAContID given, the save reports "Insert" and returns the new id in the
            // result dictionary.
            Dictionary<string, object> saved = tpaBL.SaveTPAContant(new Dictionary<string, object> { { "TPAID", 1 }, { "ContName", "Asha" }, { "MobiNo", "98200" } });
            Assert.Equal("Insert", saved["Action"]);
            int contID = (int)saved["TPAContID"];
            Assert.Equal("Asha", tpaBL.GetTPAContant(contID).Rows[0]["ContName"]);

            // When TPAContID is present, the same method updates that contact instead, and the
            // single row read back shows no duplicate was made.
            Dictionary<string, object> changed = tpaBL.SaveTPAContant(new Dictionary<string, object> { { "TPAContID", contID }, { "TPAID", 1 }, { "ContName", "Asha K" } });
            Assert.Equal("Update", changed["Action"]);
            DataTable dtCont = tpaBL.GetTPAContant(contID);
            Assert.Single(dtCont.Rows);
            Assert.Equal("Asha K", dtCont.Rows[0]["ContName"]);

            // Delete takes its id as a string value.
            Dictionary<string, object> deleted = tpaBL.DeleteTPAContant(new Dictionary<string, string> { { "TPAContID", contID.ToString() } });
            Assert.True((bool)deleted["Deleted"]);
            Assert.Empty(tpaBL.GetTPAContant(contID).Rows);
        }

        [Fact]
        public void TPAAndSurveyorAreReadById()
        {
            var dataLib = TestDatabase.Create();
            // Two TPAs and one surveyor are seeded; TPA id 9 does not exist and must return an
            // empty table.
            dataLib.ExecuteNonQuery("INSERT INTO TPAMast (TPAID, TPAName) VALUES (1, 'Medi Assist'), (2, 'Health India'); INSERT INTO SurvMast (SurvID, SurvName) VALUES (5, 'R Rao')");
            TPABL tpaBL = new TPABL(dataLib);

            Assert.Equal(2, tpaBL.GetTPAMast().Rows.Count);
            Assert.Equal("Health India", tpaBL.GetTPAMastByTpaID(2).Rows[0]["TPAName"]);
            Assert.Equal("R Rao", tpaBL.GetSurvMastBySurvID(5).Rows[0]["SurvName"]);
            Assert.Empty(tpaBL.GetTPAMastByTpaID(9).Rows);
        }
    }
}
