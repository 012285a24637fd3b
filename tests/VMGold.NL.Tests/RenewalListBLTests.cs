/*
 * Runs RenewalListBL against a small seeded in-memory database, and each test builds its own
 * through Seeded, so the tests share no rows. The first test checks the renewal list and the
 * notice data set for named policies. The second checks that only temporary and renewed policies
 * wait for a number, and that each update method accepts only its own kind. The third saves motor
 * settings through rows shaped by an empty read, then reads them by age bounds, edits one and
 * deletes the others.
 */
using System;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;
using Xunit;

namespace VMGold.NL.Tests
{
    public class RenewalListBLTests
    {
        /// <summary>
        /// Two insurers, products, groups and agents; members 1-3; policies 1-2 numbered, 3 and 4
        /// temporary; 4 renews 2 and keeps its number; policy 1 covers members 1 and 2, policy 2 member 3.
        /// </summary>
        internal static DataLib Seeded()
        {
            // TestDatabase.Create returns a new empty database on each call, so the inserts below
            // never collide with another test's rows.
            DataLib dataLib = TestDatabase.Create();
            // Policy 3 is temporary (IsTemp 1) and policy 4 renews policy 2 (PrevPoliID 2) while
            // still carrying P-200; the bulk-update test depends on these two rows.
            dataLib.ExecuteNonQuery("INSERT INTO InsuMast (InsuID, InsuName) VALUES (1, 'New India'), (2, 'United India');"
                + " INSERT INTO ProdMast (ProdID, InsuID, ProdName, PageType) VALUES (1, 1, 'Mediclaim', 'Health'), (2, 2, 'Private Car', 'Motor');"
                + " INSERT INTO GrouMast (GrouID, GrouCode, GrouName) VALUES (1, 'G01', 'Mehta Family'), (2, 'G02', 'Rao Family');"
                + " INSERT INTO MembMast (MembID, GrouID, MembName, MobiNo, EmaiID) VALUES (1, 1, 'Asha Mehta', '98200', 'asha@mail.in'), (2, 1, 'Ravi Mehta', '98300', 'ravi@mail.in'), (3, 2, 'Kiran Rao', '97100', 'kiran@web.in');"
                + " INSERT INTO AgenMast (AgenID, AgenName) VALUES (1, 'Apex Agency'), (2, 'Star Agents');"
                + " INSERT INTO PoliMast (PoliID, PoliNo, MembID, GrouID, InsuID, ProdID, StartDate, EndDate, Premium, AgenID, IsTemp, PrevPoliID) VALUES"
                + " (1, 'P-100', 1, 1, 1, 1, '2026-01-10', '2027-01-09', 1000, 1, 0, NULL), (2, 'P-200', 3, 2, 2, 2, '2026-02-05', '2027-02-04', 2500, 2, 0, NULL),"
                + " (3, 'TMP-1', 2, 1, 1, 1, '2026-01-20', '2027-01-19', 700, 1, 1, NULL), (4, 'P-200', 3, 2, 2, 2, '2027-02-05', '2028-02-04', 2600, 2, 0, 2);"
                + " INSERT INTO PoliMembDeta (PoliMembID, PoliID, MembID, SumInsu) VALUES (1, 1, 1, 300000), (2, 1, 2, 200000), (3, 2, 3, 500000)");
            return dataLib;
        }

        internal static DataRow One(DataTable dtResult)
        {
            // One also asserts that exactly one row came back, so each call to it is a count check
            // too.
            Assert.Single(dtResult.Rows);
            return dtResult.Rows[0];
        }

        [Fact]
        public void RenewalListAndNoticesCarryOnlyTheListedPolicies()
        {
            RenewalListBL renewalBL = new RenewalListBL(Seeded());

            // The ids are passed as "2,1" but policy 1 must come first, so the result order does
            // not follow the order of the id string.
            DataTable dtList = renewalBL.GetRenewalList("2,1");
            Assert.Equal(new object[] { 1L, 2L }, new object[] { dtList.Rows[0]["PoliID"], dtList.Rows[1]["PoliID"] });
            // The renewal date is one day after EndDate: 2027-01-09 becomes 2027-01-10.
            Assert.Equal("2027-01-10", dtList.Rows[0]["RenewalDate"]);
            Assert.Equal("Kiran Rao", dtList.Rows[1]["MembName"]);

            DataSet dsNotice = renewalBL.GetIntimationsForPDF("1");
            Assert.Equal("P-100", dsNotice.Tables["PoliMast"].Rows[0]["PoliNo"]);
            // Policy 1 covers members 1 and 2, so it has two detail rows, and the second is Ravi
            // with 200000 read back as a double.
            Assert.Equal(2, dsNotice.Tables["PoliMembDeta"].Rows.Count);
            Assert.Equal("Ravi Mehta", dsNotice.Tables["PoliMembDeta"].Rows[1]["MembName"]);
            Assert.Equal(200000.0, dsNotice.Tables["PoliMembDeta"].Rows[1]["SumInsu"]);
            Assert.Equal("New India", One(dsNotice.Tables["InsuMast"])["InsuName"]);
            // Id 11 is not seeded and shares digits with policy 1, yet nothing must match, so ids
            // are compared whole.
            Assert.Empty(renewalBL.GetIntimationsForPDF("11").Tables["PoliMast"].Rows);
        }

        [Fact]
        public void TemporaryAndRenewedPoliciesGetTheirNumbers()
        {
            RenewalListBL renewalBL = new RenewalListBL(Seeded());

            // Only policy 3 (temporary) and policy 4 (renewal) are waiting for a number.
            Assert.Equal(2, renewalBL.GetBulkPoliUpdate().Rows.Count);
            // Search ignores case and matches member names ("KIRAN") and policy numbers ("tmp");
            // Asha's policy 1 is neither temporary nor a renewal, so it is excluded.
            Assert.Equal(4L, One(renewalBL.GetBulkPoliUpdateBySearch("KIRAN"))["PoliID"]);
            Assert.Equal(3L, One(renewalBL.GetBulkPoliUpdateBySearch("tmp"))["PoliID"]);
            Assert.Empty(renewalBL.GetBulkPoliUpdateBySearch("Asha").Rows);

            // Each update method rejects the other kind of policy: the renewal update refuses
            // temporary policy 3, and the temporary update refuses renewal 4.
            Assert.False(renewalBL.UpdateRenewdPolinum(3, "P-300"));
            Assert.True(renewalBL.UpdateRenewdPolinum(4, "P-201"));
            Assert.False(renewalBL.UpdatePoliNoOftemps(4, "P-999"));
            Assert.True(renewalBL.UpdatePoliNoOftemps(3, "P-300"));
            // Once both policies are numbered, neither is pending any more.
            Assert.Empty(renewalBL.GetBulkPoliUpdate().Rows);
            Assert.Equal("P-300", renewalBL.GetRenewalList("3").Rows[0]["PoliNo"]);
            DataRow drRenewal = renewalBL.GetRenewalList("4").Rows[0];
            // PrevPoliNo comes from policy 2, which still carries P-200.
            Assert.Equal(new object[] { "P-201", "P-200" }, new object[] { drRenewal["PoliNo"], drRenewal["PrevPoliNo"] });

            // Group 12 does not exist, so only group 2 returns.
            Assert.Equal("Rao Family", One(renewalBL.GetGroupList("2,12"))["GrouName"]);
            Assert.Equal(2, renewalBL.GetMembList("1,3").Rows.Count);
        }

        [Fact]
        public void MotorSettingsAreSavedReadWithinTheirBoundsAndDeleted()
        {
            RenewalListBL renewalBL = new RenewalListBL(Seeded());
            // No settings exist yet, so this empty table serves only as the column shape for new
            // rows.
            DataTable dtSetting = renewalBL.GetMotorSettingByProdID(2);
            foreach (int age in new[] { 1, 5, 10 })
            {
                DataRow drSetting = dtSetting.NewRow();
                drSetting["ProdID"] = 2;
                drSetting["VehiAge"] = age;
                // Ages 1, 5 and 10 get discounts 1.5, 7.5 and 15.
                drSetting["Discount"] = age * 1.5;
                Assert.True(renewalBL.SaveMotorSettings(drSetting));
            }

            // Of ages 1, 5 and 10, only age 5 comes back, so both bounds are exclusive; with the
            // bounds reversed, nothing matches.
            DataTable dtRange = renewalBL.GetMotorSettings(1, 10);
            Assert.Equal(7.5, One(dtRange)["Discount"]);
            Assert.Equal("Private Car", dtRange.Rows[0]["ProdName"]);
            Assert.Empty(renewalBL.GetMotorSettings(10, 1).Rows);

            DataRow drChanged = renewalBL.GetMotorSettingByProdID(2).Rows[0];
            drChanged["Discount"] = 2.0;
            // One row with 2.0 remains after the delete, so this save updated the existing setting
            // instead of adding a fourth.
            Assert.True(renewalBL.SaveMotorSettings(drChanged));
            Assert.True(renewalBL.DeleteMotorSettings("2,3"));
            DataTable dtLeft = renewalBL.GetMotorSettingByProdID(2);
            Assert.Equal(2.0, One(dtLeft)["Discount"]);
            // The same ids are already gone, so the delete reports false.
            Assert.False(renewalBL.DeleteMotorSettings("2,3"));
        }
    }
}
