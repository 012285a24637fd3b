/*
 * Drives MotorPolicyBL through a fresh TestDatabase in each test. It covers rate lookups (own
 * damage, liability, deductibles, depreciation, no-claim bonus, loadings, add-ons), the save,
 * change, read and delete of motor and unnamed-person policies, claims, and turning quotes into
 * policies. Input rows and DataSets are built with the helpers at the end and passed to a save
 * method. The new PoliID is then found again through GetPreviousPolicyBYMembID or
 * GetQuoteAndPreviousPolicy, since the saves return only a bool.
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Xunit;

namespace VMGold.NL.Tests
{
    public class MotorPolicyBLTests
    {
        /// <summary>
        /// Shared by two tests. Type 1, zone A, age 0-5 has two rows with different StartDate
        /// values, so the policy date decides which one applies. The last ServTaxMast row starts
        /// far in the future, so the tax in force stays 18.
        /// </summary>
        private const string Rates = @"INSERT INTO ODRateMast (VehiTypeID, Zone, AgeFrom, AgeTo, CCFrom, CCTo, StartDate, ODRate) VALUES
            (1, 'A', 0, 5, 0, 1000, '2020-01-01', 3.1), (1, 'A', 5, 10, 0, 1000, '2020-01-01', 3.3), (1, 'B', 0, 5, 0, 1000, '2020-01-01', 3.0),
            (1, 'A', 0, 5, 0, 1000, '2024-04-01', 3.4), (2, 'A', 0, 5, 0, 1000, '2020-01-01', 1.7);
            INSERT INTO LiabPremMast (VehiTypeID, CCFrom, CCTo, StartDate, Premium) VALUES (1, 0, 1000, '2020-01-01', 2072), (1, 1001, 1500, '2020-01-01', 3221);
            INSERT INTO ServTaxMast (StartDate, ServTax) VALUES ('2015-06-01', 14), ('2017-07-01', 18), ('2999-01-01', 20);";

        [Fact]
        public void RatesAreFoundForVehicleTypeAgeAndZone()
        {
            DataLib dataLib = TestDatabase.Create();
            // Deductible rows exist only for 2500 and 5000, so an amount between them has no
            // discount. The NCBMast rows are inserted out of order to show the sort.
            dataLib.ExecuteNonQuery(Rates + @"INSERT INTO VoluDeduMast (VehiTypeID, DeduAmou, Discount) VALUES (1, 2500, 20), (1, 5000, 25);
                INSERT INTO DepreRateMast (AgeFrom, AgeTo, DepreRate) VALUES (0, 0.5, 5), (0.5, 1, 15);
                INSERT INTO NCBMast (NoOfYear, Discount) VALUES (2, 25), (1, 20);
                INSERT INTO LoadDiscMast (LoadDiscID, LoadDesc, LoadType) VALUES (7, 'Anti-theft', 'D');
                INSERT INTO LoadDiscRate (LoadDiscID, ValuFrom, ValuTo, Rate) VALUES (7, 0, 1000000, 2.5);
                INSERT INTO VehiMast (VehiID, VehiTypeID, VehiName, SeatCap, FuelType) VALUES (3, 1, 'Alto', 5, 'Petrol')");
            MotorPolicyBL motorBL = new MotorPolicyBL(dataLib);

            // A 4.5-year-old, 998 cc car falls in the 0-5 age and 0-1000 cc band. Its date
            // precedes the newer zone A row, so the older 3.1 rate applies. Tables[1] is the
            // liability premium for the same cc band.
            DataSet dsPremium = motorBL.GetBasicODPremium(4.5m, "1", "A", "998", "2023-05-01");
            Assert.Equal(3.1, dsPremium.Tables[0].Rows[0]["ODRate"]);
            Assert.Equal(2072.0, dsPremium.Tables[1].Rows[0]["Premium"]);
            // The schedule returns every OD and liability row for vehicle type 1 (four and two
            // rows), with no age, zone or date filter. The type 2 row is excluded.
            DataSet dsSchedule = motorBL.GetPremiumScheduleODLP("1");
            Assert.Equal(4, dsSchedule.Tables[0].Rows.Count);
            Assert.Equal(2, dsSchedule.Tables[1].Rows.Count);

            Assert.Equal(2, motorBL.GetVoluntaryDeductible("1").Rows.Count);
            // The discount is found only for an exact DeduAmou. 7500 lies between two rows and
            // yields null, not the lower row's discount.
            Assert.Equal(25.0, motorBL.GetVoulDiscPercByVehiTypeAndAmount("1", 5000));
            Assert.Null(motorBL.GetVoulDiscPercByVehiTypeAndAmount("1", 7500));
            // Only tax rows already in force count, and the newest of them wins, so the result is
            // 18 rather than the future-dated 20.
            Assert.Equal(18.0, motorBL.GetServiceTax().Rows[0]["ServTax"]);
            // An age of exactly 0.5 ends one band and starts the next, and it resolves to the band
            // that starts there, so the rate is 15.
            Assert.Equal(15.0, motorBL.GetDepreciaterateByVehiAge(0.5m));
            // The NCB list is sorted by NoOfYear, so the row inserted second comes first.
            Assert.Equal(1L, motorBL.GetNCBMast().Rows[0]["NoOfYear"]);
            Assert.Equal("Petrol", motorBL.GetSeatCapAndFuelType(3).Rows[0]["FuelType"]);
            // The reader links the loading's description to its rate. The using block disposes of
            // it once the single row has been read.
            using (IDataReader idrRates = motorBL.GetRatesByLoadDesc(7))
            {
                Assert.True(idrRates.Read());
                Assert.Equal("Anti-theft", idrRates["LoadDesc"]);
                Assert.Equal(2.5, idrRates["Rate"]);
            }
        }

        [Fact]
        public void BasicODPremiumFollowsAgeZoneCapacityAndStartDate()
        {
            DataLib dataLib = TestDatabase.Create();
            dataLib.ExecuteNonQuery(Rates);
            MotorPolicyBL motorBL = new MotorPolicyBL(dataLib);

            // Age 5 both ends the 0-5 band and starts the 5-10 band, and it takes the 5-10 rate,
            // 3.3.
            Assert.Equal(3.3, motorBL.GetBasicODPremium(5m, "1", "A", "998", "2023-05-01").Tables[0].Rows[0]["ODRate"]);
            Assert.Equal(3.0, motorBL.GetBasicODPremium(1m, "1", "B", "998", "2023-05-01").Tables[0].Rows[0]["ODRate"]);
            // The newer rate already applies on the day it starts, and 1000 cc is still inside the
            // 0-1000 band.
            Assert.Equal(3.4, motorBL.GetBasicODPremium(1m, "1", "A", "1000", "2024-04-01").Tables[0].Rows[0]["ODRate"]);
            // Vehicle type 2 keeps its own rate even after type 1's rate changes.
            Assert.Equal(1.7, motorBL.GetBasicODPremium(1m, "2", "A", "998", "2024-05-01").Tables[0].Rows[0]["ODRate"]);
            // No OD band covers 1200 cc, so Tables[0] is empty, yet the 1001-1500 liability band
            // still gives 3221. The two tables are found independently.
            DataSet dsLarger = motorBL.GetBasicODPremium(1m, "1", "A", "1200", "2023-05-01");
            Assert.Empty(dsLarger.Tables[0].Rows);
            Assert.Equal(3221.0, dsLarger.Tables[1].Rows[0]["Premium"]);
            // A date before every StartDate finds no OD rate.
            Assert.Empty(motorBL.GetBasicODPremium(1m, "1", "A", "998", "2019-12-31").Tables[0].Rows);
        }

        [Fact]
        public void PolicyIsSavedWithItsLoadingsAndReadBack()
        {
            DataLib dataLib = TestDatabase.Create();
            dataLib.ExecuteNonQuery("INSERT INTO VehiTypeMast (VehiTypeID, VehiTypeName) VALUES (1, 'Private car'); INSERT INTO MembMast (MembID, MembName) VALUES (4, 'Ravi'); INSERT INTO LoadDiscMast (LoadDiscID, LoadDesc) VALUES (7, 'Anti-theft'), (8, 'NCB')");
            MotorPolicyBL motorBL = new MotorPolicyBL(dataLib);

            // PoliID 0 saves a new policy. The loading table in the DataSet is stored under that
            // new policy, as the read-back below shows.
            Assert.True(motorBL.SaveMOtorPolicyDetails(Policy("M/1", "KA01"), Set(Table("PoliPremLoadDisc", "LoadDiscID,Rate", 7, 2.5, 8, 20.0)), 0));
            // The save returns only a bool, so the new ID is found by member 4 and the policy
            // number.
            int poliID = PoliID(motorBL.GetPreviousPolicyBYMembID(4), "M/1");
            DataSet dsPolicy = motorBL.GetMotorPolicy(poliID);
            Assert.Equal("KA01", dsPolicy.Tables[0].Rows[0]["RegiNo"]);
            // The read joins the vehicle type name and the member name onto the policy row.
            Assert.Equal("Private car", dsPolicy.Tables[0].Rows[0]["VehiTypeName"]);
            Assert.Equal("Ravi", dsPolicy.Tables[0].Rows[0]["MembName"]);
            // Tables[1] joins each loading to its LoadDesc. Row order is not asserted, so the
            // names are sorted before comparing.
            Assert.Equal(new[] { "Anti-theft", "NCB" }, dsPolicy.Tables[1].Rows.Cast<DataRow>().Select(r => r["LoadDesc"]).OrderBy(d => d));
            Assert.Equal(1L, motorBL.GetVehiTypeIDByPoliID(poliID));
            // The mobile read reports the NetPrem the Policy helper stored, 5400.
            Assert.Equal(5400.0, motorBL.GetMotorPolicyForMobile(poliID).Tables[0].Rows[0]["NetPrem"]);
        }

        [Fact]
        public void SavedPolicyIsChangedReadAtARiskDateAndDeleted()
        {
            DataLib dataLib = TestDatabase.Create();
            // The tax row is needed later by GetMotorRelatedDetails, which returns it in
            // Tables[3].
            dataLib.ExecuteNonQuery("INSERT INTO ServTaxMast (StartDate, ServTax) VALUES ('2017-07-01', 18)");
            MotorPolicyBL motorBL = new MotorPolicyBL(dataLib);
            motorBL.SaveMOtorPolicyDetails(Policy("M/1", "KA01"), Set(Table("PoliPremLoadDisc", "LoadDiscID,Rate", 7, 2.5, 8, 20.0)), 0);
            int poliID = PoliID(motorBL.GetPreviousPolicyBYMembID(4), "M/1");

            // Saving again with the existing PoliID updates the policy and replaces its loadings.
            // The two earlier rows go, one new row remains, and MotoPoliDeta still has a single
            // row.
            Assert.True(motorBL.SaveMOtorPolicyDetails(Policy("M/1", "KA09"), Set(Table("PoliPremLoadDisc", "LoadDiscID,Rate", 8, 25.0)), poliID));
            DataSet dsPolicy = motorBL.GetMotorPolicy(poliID);
            Assert.Equal("KA09", dsPolicy.Tables[0].Rows[0]["RegiNo"]);
            Assert.Equal(25.0, dsPolicy.Tables[1].Rows.Cast<DataRow>().Single()["Rate"]);
            Assert.Equal(1L, dataLib.ExecuteScalar("SELECT COUNT(*) FROM MotoPoliDeta"));

            // The DataSet that was read back is edited and saved as is. A changed field, a deleted
            // loading and an added loading are all applied.
            dsPolicy.Tables[0].Rows[0]["RegiNo"] = "KA10";
            dsPolicy.Tables[1].Rows[0].Delete();
            DataRow drLoad = dsPolicy.Tables[1].NewRow();
            drLoad["LoadDiscID"] = 7;
            drLoad["Rate"] = 3.0;
            dsPolicy.Tables[1].Rows.Add(drLoad);
            Assert.True(motorBL.SaveMOtorPolicyDetails(dsPolicy.Tables[0].Rows[0], dsPolicy, poliID));
            dsPolicy = motorBL.GetMotorPolicy(poliID);
            Assert.Equal("KA10", dsPolicy.Tables[0].Rows[0]["RegiNo"]);
            // LoadDiscID is set from an int but comes back as a 64-bit integer, hence 7L.
            Assert.Equal(new object[] { 7L, 3.0 }, dsPolicy.Tables[1].Rows.Cast<DataRow>().Select(r => new[] { r["LoadDiscID"], r["Rate"] }).Single());

            // A DataSet table with no matching database table makes the save throw
            // SqliteException. The policy count staying at 1 shows that the second policy's master
            // row was not kept.
            Assert.Throws<Microsoft.Data.Sqlite.SqliteException>(() => motorBL.SaveMOtorPolicyDetails(Policy("M/2", "KA02"), Set(Table("NoSuchTable", "Rate", 1.0)), 0));
            Assert.Equal(1L, dataLib.ExecuteScalar("SELECT COUNT(*) FROM PoliMast"));

            Parameters segment = new Parameters { new Parameter("PoliID", poliID), new Parameter("Segment", 2) };
            Assert.True(motorBL.SaveSegmentDetails(segment));
            // Each endorsement save replaces the policy's earlier set. Two rows and then one leave
            // a single PoliEndo row.
            Assert.True(motorBL.SaveEndorseMentDetails(poliID, Table("Endorsements", "EndoNo,EndoDesc", "E1", "Address", "E2", "Colour")));
            Assert.True(motorBL.SaveEndorseMentDetails(poliID, Table("Endorsements", "EndoNo,EndoDesc", "E1", "Address")));
            Assert.Equal(1L, dataLib.ExecuteScalar("SELECT COUNT(*) FROM PoliEndo"));

            // The risk date is four years after RegiDate, so VehiAge is 4. The segment saved above
            // comes back, and Tables[3] holds the tax in force.
            DataSet dsRisk = motorBL.GetMotorRelatedDetails(poliID, "2025-01-01");
            Assert.Equal(4.0, dsRisk.Tables[0].Rows[0]["VehiAge"]);
            Assert.Equal(2L, dsRisk.Tables[0].Rows[0]["Segment"]);
            Assert.Equal(18.0, dsRisk.Tables[3].Rows[0]["ServTax"]);
            // A risk date after the policy's EndDate returns no details row.
            Assert.Empty(motorBL.GetMotorRelatedDetails(poliID, "2026-01-01").Tables[0].Rows);

            // A member link is added directly so that the delete can be shown to clear
            // PoliMembDeta as well.
            dataLib.ExecuteNonQuery("INSERT INTO PoliMembDeta (PoliID, MembID) VALUES (" + poliID + ", 4)");
            Assert.True(motorBL.DeleteNonLifePolicyByPoliID(poliID));
            Assert.Empty(motorBL.GetMotorPolicy(poliID).Tables[0].Rows);
            // Sums the rows left in all four child tables, which must all be zero after the
            // delete.
            Assert.Equal(0L, dataLib.ExecuteScalar("SELECT (SELECT COUNT(*) FROM PoliPremLoadDisc) + (SELECT COUNT(*) FROM MotoPoliDeta) + (SELECT COUNT(*) FROM PoliEndo) + (SELECT COUNT(*) FROM PoliMembDeta)"));
            // Deleting a policy that is already gone returns false.
            Assert.False(motorBL.DeleteNonLifePolicyByPoliID(poliID));
        }

        [Fact]
        public void UnnamedPolicyStartsFromAnEmptyRowAndIsSavedWithItsDetails()
        {
            DataLib dataLib = TestDatabase.Create();
            MotorPolicyBL motorBL = new MotorPolicyBL(dataLib);

            // PoliID 0 gives a single blank row shaped like the master table, with PoliID null,
            // ready to be filled in.
            DataTable dtMaster = motorBL.getUnPolicyMasterRow(0, 5);
            Assert.Equal(DBNull.Value, dtMaster.Rows.Cast<DataRow>().Single()["PoliID"]);
            dtMaster.Rows[0]["PoliNo"] = "UN/1";
            dtMaster.Rows[0]["ProdID"] = 5;
            dtMaster.Rows[0]["MembID"] = 9;
            // The master row is inserted together with its UNPoliDeta rows under the new PoliID.
            // Their person counts, 2 and 1, sum to 3 below.
            Assert.True(motorBL.SaveUNPolicyDetail(dtMaster.Rows[0], Set(Table("UNPoliDeta", "PersCate,NoOfPers", "Driver", 2, "Cleaner", 1))));

            int poliID = PoliID(motorBL.GetPreviousPolicyBYMembID(9), "UN/1");
            Assert.Equal("UN/1", motorBL.getUnPolicyMasterRow(poliID, 5).Rows[0]["PoliNo"]);
            // The same PoliID read with ProdID 6 gives a blank row, so the product must match the
            // saved one too.
            Assert.Equal(DBNull.Value, motorBL.getUnPolicyMasterRow(poliID, 6).Rows[0]["PoliNo"]);
            Assert.Equal(3L, dataLib.ExecuteScalar("SELECT SUM(NoOfPers) FROM UNPoliDeta WHERE PoliID = " + poliID));
        }

        [Fact]
        public void ClaimIsSavedReadAndDeleted()
        {
            DataLib dataLib = TestDatabase.Create();
            dataLib.ExecuteNonQuery(@"INSERT INTO InsuMast (InsuID, InsuName) VALUES (1, 'Sure General'); INSERT INTO ProdMast (ProdID, InsuID, ProdType) VALUES (2, 1, 'M');
                INSERT INTO PoliMast (PoliID, PoliNo, InsuID, ProdID) VALUES (10, 'M/10', 1, 2); INSERT INTO SurvMast (SurvID, SurvName) VALUES (5, 'R Rao'), (6, 'A Shah')");
            MotorPolicyBL motorBL = new MotorPolicyBL(dataLib);

            // The insurer is found through the policy's product. Type 'M' or an empty type
            // matches, while 'H' does not match this motor product.
            Assert.Equal("Sure General", motorBL.GetInsurerForClaim(2, 10, "M").Rows[0]["InsuName"]);
            Assert.Single(motorBL.GetInsurerForClaim(2, 10, "").Rows);
            Assert.Empty(motorBL.GetInsurerForClaim(2, 10, "H").Rows);
            // Surveyors come back sorted by name.
            Assert.Equal("A Shah", motorBL.GetSurveyorList().Rows[0]["SurvName"]);
            Assert.Equal("R Rao", motorBL.GetSurveyorListBySurvID(5).Rows[0]["SurvName"]);

            // A claim is saved from one DataRow, and GetMotorClaimDetails joins the surveyor's
            // name onto it.
            Assert.True(motorBL.SaveLossClaimDetails(Row("PoliID", 10, "ClaimDate", "2025-03-02", "ClaimAmou", 12000.0, "SurvID", 5, "LossDesc", "Rear bumper")));
            DataRow drClaim = motorBL.GetMotorClaimDetails(10).Rows.Cast<DataRow>().Single();
            Assert.Equal("R Rao", drClaim["SurvName"]);
            Assert.Equal("Rear bumper", drClaim["LossDesc"]);
            long claimID = (long)drClaim["ClaimID"];
            // Documents are attached directly so that the claim delete can be shown to remove
            // them.
            dataLib.ExecuteNonQuery("INSERT INTO ClaimDocu (ClaimID, DocuName) VALUES (" + claimID + ", 'FIR'), (" + claimID + ", 'Estimate')");
            // Tables[1] lists the claim's documents, reached from the PoliID.
            Assert.Equal(2, motorBL.GetClaimDocument(10).Tables[1].Rows.Count);

            // The delete checks that the claim belongs to the given PoliID, so with 11 nothing is
            // removed. The outcome row reports Deleted, and ClaimCount gives the claims left on
            // the policy.
            Assert.Equal(0L, motorBL.DeleteClaimDetails((int)claimID, 11).Rows[0]["Deleted"]);
            DataRow drOutcome = motorBL.DeleteClaimDetails((int)claimID, 10).Rows[0];
            Assert.Equal(1L, drOutcome["Deleted"]);
            Assert.Equal(0L, drOutcome["ClaimCount"]);
            Assert.Equal(0L, dataLib.ExecuteScalar("SELECT COUNT(*) FROM ClaimDocu"));
        }

        [Fact]
        public void AddOnRatesAreFoundAndASavedAddOnIsReadBackAndDeleted()
        {
            MotorPolicyBL motorBL = new MotorPolicyBL(TestDatabase.Create());
            // AddOnID 0 creates the add-on from the first table and its rates from the second. The
            // three rates cover two segments and two age bands.
            Assert.True(motorBL.SaveAddOnDetails(0, Set(Table("AddOnMast", "InsuID,ProdID,VehiTypeID,AddOnName", 1, 2, 1, "Zero depreciation"),
                Table("AddOnRate", "Segment,AgeFrom,AgeTo,Rate", 1, 0, 3, 0.4, 1, 3, 5, 0.6, 2, 0, 3, 0.5))));
            int addOnID = Convert.ToInt32(motorBL.GetAddOnByVehiTypeAndProdID(2, 1).Rows.Cast<DataRow>().Single()["AddOnID"]);

            // Age 2 falls in the 0-3 band of both segments, giving two rows.
            Assert.Equal(2, motorBL.GetAddOnRateByVehiAgeAndAddOnID(addOnID, 2).Rows.Count);
            // In segment 1, age 3 both ends the 0-3 band and starts the 3-5 band, and it takes the
            // 3-5 rate, 0.6.
            Assert.Equal(0.6, motorBL.GetAddonRateBySegVehiAge(addOnID, "1", 3).Rows.Cast<DataRow>().Single()["Rate"]);
            // The segment string "2" selects segment 2's rate, 0.5.
            Assert.Equal(0.5, motorBL.GetAddonsByInsuAndVehiType(1, 1, 2, "2").Tables[0].Rows[0]["Rate"]);

            // The add-on is stored on the policy with its own premium of 900.
            motorBL.SaveMOtorPolicyDetails(Policy("M/1", "KA01"), Set(Table("PoliAddOnDeta", "AddOnID,Premium", addOnID, 900.0)), 0);
            int poliID = PoliID(motorBL.GetPreviousPolicyBYMembID(4), "M/1");
            // IsSaved is 1, Premium is the policy's stored 900, and Rate, 0.4, comes from segment
            // 1's 0-3 row. For any other PoliID the same add-on is listed with IsSaved 0.
            DataRow drSaved = motorBL.GetSavedAddOns(poliID, 1, 1, 1, 2).Rows[0];
            Assert.Equal(1L, drSaved["IsSaved"]);
            Assert.Equal(900.0, drSaved["Premium"]);
            Assert.Equal(0.4, drSaved["Rate"]);
            Assert.Equal(0L, motorBL.GetSavedAddOns(poliID + 1, 1, 1, 1, 2).Rows[0]["IsSaved"]);

            // An existing AddOnID updates the name from a table that holds only AddOnName. All old
            // rates are replaced by the single new one, so age 2 now finds only 0.45.
            Assert.True(motorBL.SaveAddOnDetails(addOnID, Set(Table("AddOnMast", "AddOnName", "Zero dep"), Table("AddOnRate", "Segment,AgeFrom,AgeTo,Rate", 1, 0, 5, 0.45))));
            Assert.Equal("Zero dep", motorBL.GetAddOnByVehiTypeAndProdID(2, 1).Rows.Cast<DataRow>().Single()["AddOnName"]);
            Assert.Equal(0.45, motorBL.GetAddOnRateByVehiAgeAndAddOnID(addOnID, 2).Rows.Cast<DataRow>().Single()["Rate"]);

            // The delete removes the add-on and its rates, and it returns false when there is
            // nothing left to delete.
            Assert.True(motorBL.DeleteMotorAddOnByAddOnID(addOnID));
            Assert.Empty(motorBL.GetAddOnByVehiTypeAndProdID(2, 1).Rows);
            Assert.Empty(motorBL.GetAddOnRateByVehiAgeAndAddOnID(addOnID, 2).Rows);
            Assert.False(motorBL.DeleteMotorAddOnByAddOnID(addOnID));
        }

        [Fact]
        public void QuoteIsTurnedIntoAPolicy()
        {
            DataLib dataLib = TestDatabase.Create();
            MotorPolicyBL motorBL = new MotorPolicyBL(dataLib);
            // With no quotes saved, GetLastTempPolicy returns null.
            Assert.Null(motorBL.GetLastTempPolicy());
            DataRow drQuote = Quote("Q/1", "KA01", "2025-01-01");
            // A PoliID column lets SaveMotorPolicyData write the new ID back into this row, as
            // checked below.
            drQuote.Table.Columns.Add("PoliID", typeof(int));
            motorBL.SaveMotorPolicyData(drQuote);
            motorBL.SaveMotorPolicyData(Quote("Q/2", "KA02", "2025-02-01"));
            // Details saved under PoliID 1 go to the first quote, attaching an add-on premium that
            // is later carried into the policy made from it.
            motorBL.SaveMOtorPolicyDetails(Quote("Q/1", "KA01", "2025-01-01"), Set(Table("PoliAddOnDeta", "AddOnID,Premium", 3, 900.0)), 1);
            // GetLastTempPolicy returns the number of the most recent quote that is still
            // temporary.
            Assert.Equal("Q/2", motorBL.GetLastTempPolicy());
            // Type 1 lists quotes for member 4, with Q/2 before Q/1. Type 2, used further down,
            // lists policies.
            DataTable dtQuotes = motorBL.GetQuoteAndPreviousPolicy(2, 1, 4, 0);
            Assert.Equal(new object[] { "Q/2", "Q/1" }, dtQuotes.Rows.Cast<DataRow>().Select(r => r["PoliNo"]));
            int quote1 = PoliID(dtQuotes, "Q/1"), quote2 = PoliID(dtQuotes, "Q/2");
            Assert.Equal(quote1, drQuote["PoliID"]);

            // The quote is read as a template, given a new number, and saved as a separate policy.
            // QuotID points back to the quote, the loadings are stored, and the quote's add-on
            // premium is copied.
            DataRow drNew = motorBL.GetMotorForQuoteToPolicyByPoliID(Row("PoliID", quote1)).Tables[0].Rows[0];
            drNew["PoliNo"] = "M/100";
            Assert.True(motorBL.NewMotorPolicyDetailsFromQuote(drNew, Table("Loadings", "LoadDiscID,Rate", 8, 20.0)));
            DataRow drPolicy = motorBL.GetPreviousPolicyBYMembID(4).Rows.Cast<DataRow>().Single();
            Assert.Equal("KA01", drPolicy["RegiNo"]);
            Assert.Equal((long)quote1, drPolicy["QuotID"]);
            DataSet dsPolicy = motorBL.GetMotorPolicy(Convert.ToInt32(drPolicy["PoliID"]));
            Assert.Single(dsPolicy.Tables[1].Rows);
            Assert.Equal(900.0, dsPolicy.Tables[2].Rows.Cast<DataRow>().Single()["Premium"]);
            // The quote used as a template drops out of the quote list, and the new policy appears
            // in the policy list.
            Assert.Equal(new object[] { "Q/2" }, motorBL.GetQuoteAndPreviousPolicy(2, 1, 4, 0).Rows.Cast<DataRow>().Select(r => r["PoliNo"]));
            Assert.Equal(new object[] { "M/100" }, motorBL.GetQuoteAndPreviousPolicy(2, 2, 4, 0).Rows.Cast<DataRow>().Select(r => r["PoliNo"]));

            Assert.True(motorBL.UpdateQuoteByPoliId("R1", quote2, 972, 6372));
            // Converting in place keeps the quote's PoliID and number history, and it works only
            // once. Afterwards the quote is no longer offered as a template.
            Assert.True(motorBL.UpdateQuoteToPolicy(Row("PoliID", quote2, "PoliNo", "M/101")));
            Assert.False(motorBL.UpdateQuoteToPolicy(Row("PoliID", quote2, "PoliNo", "M/102")));
            Assert.Empty(motorBL.GetMotorForQuoteToPolicyByPoliID(Row("PoliID", quote2)).Tables[0].Rows);
            DataRow drConverted = motorBL.GetMotorPolicy(quote2).Tables[0].Rows[0];
            Assert.Equal(new object[] { "M/101", "KA02", "R1", 6372.0 }, new[] { drConverted["PoliNo"], drConverted["RegiNo"], drConverted["RenewalNo"], drConverted["NetPrem"] });
            // Q/1 is still a quote, because conversion from a template created a separate policy,
            // so it is now the last temporary one.
            Assert.Equal("Q/1", motorBL.GetLastTempPolicy());

            dataLib.ExecuteNonQuery("INSERT INTO PoliMast (PoliID, PoliNo, IsTemp) VALUES (30, 'HQ/1', 1)");
            // A health quote is converted in place. The outcome row reports Converted 1 and the
            // new number, and a second attempt reports 0.
            DataRow drOutcome = motorBL.ConvertHealtQuoteToPolicyByPoliID(Row("PoliID", 30, "PoliNo", "H/1")).Rows[0];
            Assert.Equal(new object[] { 1L, "H/1" }, new[] { drOutcome["Converted"], drOutcome["PoliNo"] });
            Assert.Equal(0L, motorBL.ConvertHealtQuoteToPolicyByPoliID(Row("PoliID", 30, "PoliNo", "H/2")).Rows[0]["Converted"]);
            // The three MotoPoliDeta rows come from the two quotes and the policy made from the
            // first. Neither in-place conversion added one.
            Assert.Equal(3L, dataLib.ExecuteScalar("SELECT COUNT(*) FROM MotoPoliDeta"));
        }

        #region Rows
        /// <summary>
        /// A motor policy for member 4, product 2 and vehicle type 1. Tests find saved policies by
        /// member 4 and the PoliNo given here.
        /// </summary>
        private static DataRow Policy(string poliNo, string regiNo)
        {
            return Row("PoliNo", poliNo, "MembID", 4, "ProdID", 2, "StartDate", "2025-01-01", "EndDate", "2025-12-31", "NetPrem", 5400.0, "VehiTypeID", 1, "RegiNo", regiNo, "RegiDate", "2021-01-01");
        }

        /// <summary>
        /// IsTemp 1 marks the row as a quote. Unlike Policy, it has no EndDate, NetPrem or
        /// RegiDate.
        /// </summary>
        private static DataRow Quote(string poliNo, string regiNo, string startDate)
        {
            return Row("PoliNo", poliNo, "MembID", 4, "ProdID", 2, "IsTemp", 1, "StartDate", startDate, "VehiTypeID", 1, "RegiNo", regiNo);
        }

        /// <summary>
        /// Selects the row with a DataTable filter expression on PoliNo. It throws
        /// IndexOutOfRangeException when no row has that number.
        /// </summary>
        private static int PoliID(DataTable dtPolicy, string poliNo)
        {
            return Convert.ToInt32(dtPolicy.Select("PoliNo = '" + poliNo + "'")[0]["PoliID"]);
        }

        /// <summary>
        /// Takes alternating names and values. Each column is typed from its value's runtime type,
        /// so an int makes an int column. A null value or an odd count of arguments throws. Each
        /// call builds its own one-row table.
        /// </summary>
        private static DataRow Row(params object[] nameValues)
        {
            DataTable dtRow = new DataTable();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                dtRow.Columns.Add((string)nameValues[i], nameValues[i + 1].GetType());
            }
            return dtRow.Rows.Add(nameValues.Where((v, i) => i % 2 == 1).ToArray());
        }

        /// <summary>
        /// Columns default to string, so numbers are stored as text. Values are consumed in groups
        /// of the column count, one row per group. The table name is what the save methods use to
        /// pick the target table, as the NoSuchTable case shows.
        /// </summary>
        private static DataTable Table(string tableName, string columns, params object[] values)
        {
            DataTable dtTable = new DataTable(tableName);
            string[] names = columns.Split(',');
            foreach (string name in names)
            {
                dtTable.Columns.Add(name);
            }
            for (int i = 0; i < values.Length; i += names.Length)
            {
                dtTable.Rows.Add(values.Skip(i).Take(names.Length).ToArray());
            }
            return dtTable;
        }

        /// <summary>
        /// Adds the tables in the given order. A table that already belongs to another DataSet
        /// cannot be added.
        /// </summary>
        private static DataSet Set(params DataTable[] tables)
        {
            DataSet dsSet = new DataSet();
            dsSet.Tables.AddRange(tables);
            return dsSet;
        }
        #endregion
    }
}
