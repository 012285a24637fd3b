/*
 * Tests MotorPolicyBL against a test database. Each test first calls Seed, which loads a motor
 * policy with its vehicle, load and add-on rows, an individual health policy with two member rows,
 * and a floater with one member row. The test then checks the tables and data sets the business
 * logic returns. Between calls, tests change rows directly through the same dataLib, and later
 * calls see those changes.
 */
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Xunit;

namespace VMGold.NL.Tests
{
    public class MotorRenewalReportBLTests
    {
        /// <summary>
        /// xUnit creates a new class instance for every Fact, so each test gets its own DataLib and
        /// its own seeded rows.
        /// </summary>
        private DataLib dataLib = TestDatabase.Create();

        // Ravi holds a car policy (100, due June 2026, IFA 5) and an individual health policy (101, due May);
        // Meena a floater (102, due June, IFA 5, channel Bank) and no e-mail.
        private MotorPolicyBL Seed()
        {
            // After seeding, PoliMast holds exactly three rows, which the rollback test counts on.
            // Member 3 has no address, mobile, e-mail or customer type and exists only as a member
            // row of policy 101.
            dataLib.ExecuteNonQuery(@"INSERT INTO InsuMast (InsuID, InsuName, InsuCode, IsOwnAgen) VALUES (1, 'Star Health', 'STAR', 1), (2, 'Tata AIG', 'TATA', 0);
                INSERT INTO ProdCateMast (ProdCateID, ProdCateName) VALUES (1, 'Health'), (2, 'Motor');
                INSERT INTO ProdMast (ProdID, InsuID, ProdName, PageType, ProdCateID) VALUES (10, 1, 'Family Optima', 'Floater', 1), (11, 1, 'Star Indi', 'Individual', 1), (20, 2, 'Private Car', 'Motor', 2);
                INSERT INTO MembMast (MembID, MembName, Addr, MobiNo, EmaiID, CustType) VALUES (1, 'Ravi', 'MG Road', '98200', 'ravi@x.in', 'Individual'), (2, 'Meena', 'Camp', '98300', NULL, 'Corporate'), (3, 'Kiran', NULL, NULL, NULL, NULL);
                INSERT INTO AgenMast (AgenID, AgenName) VALUES (5, 'Sunil');
                INSERT INTO UserMast (UserID, UserName, SignText, IsSalesExec) VALUES (7, 'Asha', 'Regards, Asha', 1);
                INSERT INTO PoliMast (PoliID, PoliNo, MembID, InsuID, ProdID, StartDate, EndDate, Premium, SumInsu, AgenID, ChanName) VALUES
                    (100, 'MOT/1', 1, 2, 20, '2025-06-15', '2026-06-14', 12000, 400000, 5, 'Direct'),
                    (101, 'HLT/1', 1, 1, 11, '2025-06-01', '2026-05-31', 8000, 300000, NULL, 'Direct'),
                    (102, 'HLT/2', 2, 1, 10, '2025-07-01', '2026-06-30', 15000, 500000, 5, 'Bank');
                INSERT INTO VehiTypeMast (VehiTypeID, VehiTypeName) VALUES (3, 'Car');
                INSERT INTO MotoPoliDeta (MotoPoliID, PoliID, VehiTypeID, RegiNo) VALUES (1, 100, 3, 'MH12AB1234');
                INSERT INTO LoadDiscMast (LoadDiscID, LoadDesc) VALUES (4, 'NCB');
                INSERT INTO PoliPremLoadDisc (PoliPremLoadDiscID, PoliID, LoadDiscID) VALUES (1, 100, 4);
                INSERT INTO AddOnMast (AddOnID, InsuID, ProdID, VehiTypeID, AddOnName) VALUES (9, 2, 20, 3, 'Zero Dep');
                INSERT INTO PoliAddOnDeta (PoliAddOnID, PoliID, AddOnID) VALUES (1, 100, 9);
                INSERT INTO PoliMembDeta (PoliMembID, PoliID, MembID, SumInsu, Premium) VALUES (1, 101, 1, 300000, 5000), (2, 101, 3, 200000, 3000), (3, 102, 2, 500000, 15000);");
            return new MotorPolicyBL(dataLib);
        }

        /// <summary>
        /// Builds a one-column, one-row integer table, the shape ReNewMotorPolicyDetails takes for
        /// its load/discount IDs and add-on IDs.
        /// </summary>
        private static DataTable Table(string column, int value)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(column, typeof(int));
            dt.Rows.Add(value);
            return dt;
        }

        /// <summary>
        /// Fails the test unless there is exactly one row, then returns it, so a single call checks
        /// the count and yields the row.
        /// </summary>
        private static DataRow One(DataTable dt)
        {
            Assert.Single(dt.Rows);
            return dt.Rows[0];
        }

        [Fact]
        public void DuePolicyIsListedAndRenewedIntoANewPolicy()
        {
            MotorPolicyBL bl = Seed();
            // Only one row is expected. Floater 102 falls due in the same month but has no
            // MotoPoliDeta row.
            DataTable dtDue = bl.GetMotoPolicyForRenewalByMonth(new Parameters { new Parameter("Month", 6), new Parameter("Year", 2026) });
            DataRow drNew = One(dtDue);
            Assert.Equal("MH12AB1234", drNew["RegiNo"]);

            // The listed row is edited in place and becomes the new policy's values.
            drNew["PoliNo"] = "MOT/2";
            drNew["StartDate"] = "2026-06-15";
            drNew["EndDate"] = "2027-06-14";
            drNew["RegiNo"] = "MH12ZZ0001";
            // The arguments are the new row, the load/discount IDs (4 is NCB), the PoliID being
            // renewed, and the add-on IDs (9 is Zero Dep).
            Assert.True(bl.ReNewMotorPolicyDetails(drNew, Table("LoadDiscID", 4), 100, Table("AddOnID", 9)));

            // Zero-padded string month and year must select the same month as the integers above.
            // Policy 100 drops out once it is renewed.
            Assert.Empty(bl.GetMotoPolicyForRenewalByMonth(new Parameters { new Parameter("Month", "06"), new Parameter("Year", "2026") }).Rows);
            DataTable dtCheck = bl.CheckRenewalsData(6, 2026);
            // Policies 100 and 102 are both due in month 6, while 101 is due a month earlier. Only
            // the renewed policy carries RenePoliID, and its Renewed flag reads back as long 1.
            Assert.Equal(2, dtCheck.Rows.Count);
            int newID = System.Convert.ToInt32(dtCheck.Select("PoliID = 100")[0]["RenePoliID"]);
            Assert.Equal(1L, dtCheck.Select("PoliID = 100")[0]["Renewed"]);
            Assert.True(dtCheck.Select("PoliID = 102")[0]["RenePoliID"] is System.DBNull);
            Assert.Equal("MOT/1", bl.GetPrevPolicyNo(newID).Rows[0]["PrevPoliNo"]);

            // The report tables by index are: 0 the policy with its vehicle type, 2 the loads, 3
            // the add-ons, and 4 the signature of user 7.
            DataSet dsReport = bl.GetMotorDetailsForReport(newID, 7, "Policy");
            Assert.Equal("MOT/2", dsReport.Tables[0].Rows[0]["PoliNo"]);
            Assert.Equal("MH12ZZ0001", dsReport.Tables[0].Rows[0]["RegiNo"]);
            Assert.Equal("Car", dsReport.Tables[0].Rows[0]["VehiTypeName"]);
            Assert.Equal("NCB", dsReport.Tables[2].Rows[0]["LoadDesc"]);
            Assert.Equal("Zero Dep", dsReport.Tables[3].Rows[0]["AddOnName"]);
            Assert.Equal("Regards, Asha", dsReport.Tables[4].Rows[0]["SignText"]);
            Assert.Empty(bl.GetMotorDetailsForReport(newID, 7, "Quote").Tables[0].Rows);
        }

        [Fact]
        public void RenewalCopiesTheOldRowsWhenNoneAreGivenAndRollsBackOnFailure()
        {
            MotorPolicyBL bl = Seed();
            // Register mode 0 with null filters includes policy 100, and its row is reused
            // unchanged as the renewal source.
            DataRow drOld = bl.GetPoliRegi(0, null, null, null, null).Select("PoliID = 100")[0];
            // Null tables make the renewal copy policy 100's own load and add-on rows.
            Assert.True(bl.ReNewMotorPolicyDetails(drOld, null, 100, null));
            DataSet dsFact = bl.GetMotorFactSheetForReport(100);
            // The counts of two reflect policy 100's rows plus the renewal's copies.
            Assert.Equal(2, dsFact.Tables[0].Rows.Count);
            Assert.Equal(2, dsFact.Tables[2].Rows.Count);
            Assert.Equal(2, dsFact.Tables[3].Rows.Count);

            // Without the add-on table the renewal throws.
            dataLib.ExecuteNonQuery("DROP TABLE PoliAddOnDeta");
            Assert.ThrowsAny<System.Exception>(() => bl.ReNewMotorPolicyDetails(drOld, null, 100, Table("AddOnID", 9)));
            // Four rows means three seeded plus the first renewal, so the failed renewal left no
            // PoliMast row.
            Assert.Equal(4L, dataLib.ExecuteScalar("SELECT COUNT(*) FROM PoliMast"));
        }

        [Fact]
        public void RemindersListOnlyTheDuePoliciesWithTheirContact()
        {
            MotorPolicyBL bl = Seed();
            // Of the two policies due in month 6, only policy 100's member has an e-mail.
            DataRow drMail = One(bl.GetRenewalEmails("06", "2026", "", "1"));
            Assert.Equal("ravi@x.in", drMail["EmaiID"]);
            Assert.Empty(bl.GetRenewalEmails("06", "2026", "102", "0").Rows);

            // Both due policies carry AgenID 5, so two rows come back, and the value 6 below
            // matches neither.
            Assert.Equal(2, bl.GetRenewalSMS("6", "2026", "", 5).Rows.Count);
            // Only floater 102's mobile is returned here. Once 102 is marked Renewed, the same
            // call returns nothing.
            DataRow drSms = One(bl.GetRenewalSMS("6", "2026", "101,102", 5, "0"));
            Assert.Equal("98300", drSms["MobiNo"]);
            Assert.Empty(bl.GetRenewalSMS("6", "2026", "", 6).Rows);
            dataLib.ExecuteNonQuery("UPDATE PoliMast SET Renewed = 1 WHERE PoliID = 102");
            Assert.Empty(bl.GetRenewalSMS("6", "2026", "101,102", 5, "0").Rows);
        }

        [Fact]
        public void FactSheetCarriesThePolicyMembersAndPremium()
        {
            MotorPolicyBL bl = Seed();
            // The premium comes back as a double, and table 1 lists the member rows in insertion
            // order.
            DataSet dsFact = bl.GetBasicFactSheetReportByPoliId(101);
            Assert.Equal(8000.0, dsFact.Tables[0].Rows[0]["Premium"]);
            Assert.Equal("Star Health", dsFact.Tables[0].Rows[0]["InsuName"]);
            Assert.Equal(new object[] { "Ravi", "Kiran" }, new[] { dsFact.Tables[1].Rows[0]["MembName"], dsFact.Tables[1].Rows[1]["MembName"] });

            // Policy 100 is motor, 101 individual and 102 floater. The individual fact sheet finds
            // 100 while its by-PoliID form does not.
            Assert.Equal(2, bl.GetBasicFactSheetReport(101).Tables[0].Rows.Count);
            One(bl.GetIndividualFactSheetReport(100).Tables[0]);
            Assert.Empty(bl.GetIndividualFactSheetReportByPoliId(100).Tables[0].Rows);
            Assert.Empty(bl.GetFloaterFactSheetReport(101).Tables[0].Rows);
            One(bl.GetHealthFloaterForReport(102).Tables[1]);
            Assert.Equal(2, bl.GetHealthIndividualForReport(101).Tables[1].Rows.Count);
            One(bl.GetBasicRenewalIntimation(102).Tables[0]);

            // The floater quote lookup finds 102 only after IsTemp is set.
            Assert.Empty(bl.GetHealtFloatQuoteForReportByPoliID(102).Tables[0].Rows);
            dataLib.ExecuteNonQuery("UPDATE PoliMast SET IsTemp = 1 WHERE PoliID = 102");
            One(bl.GetHealtFloatQuoteForReportByPoliID(102).Tables[0]);
        }

        [Fact]
        public void HealthRenewalCarriesTheMembersAndTheirEnhancement()
        {
            MotorPolicyBL bl = Seed();
            // Returns false for 101, which has no PrevPoliID.
            Assert.False(bl.SaveBasicRenewedMembers(101));
            // Policy 201 renews 101 through PrevPoliID, raises the sum insured to 500000, and has
            // no member rows yet.
            dataLib.ExecuteNonQuery("INSERT INTO PoliMast (PoliID, PoliNo, MembID, ProdID, EndDate, SumInsu, PrevPoliID) VALUES (201, 'HLT/3', 1, 11, '2027-05-31', 500000, 101)");
            One(bl.CheckRenewalIndividualType(101).Tables[0]);
            Assert.Empty(bl.CheckRenewalFloaterType(101).Tables[0].Rows);
            // Once 201 points back to 101, only the individual check finds it, and 101 gets no
            // renewal intimation.
            Assert.Empty(bl.GetBasicRenewalIntimation(101).Tables[0].Rows);

            // The first call copies 101's member rows onto 201. The second call returns false
            // instead of copying them again.
            Assert.True(bl.SaveBasicRenewedMembers(201));
            Assert.False(bl.SaveBasicRenewedMembers(201));
            dataLib.ExecuteNonQuery("UPDATE PoliMembDeta SET SumInsu = 350000 WHERE PoliID = 201 AND MembID = 1");
            DataSet dsEnha = bl.GetIndividualHealthEnhanced(201);
            // Enhancement is the new sum insured minus the old: 500000 - 300000 = 200000 for the
            // policy and 350000 - 300000 = 50000 for member 1. Member 3 stays at 200000, giving 0.
            Assert.Equal(200000.0, dsEnha.Tables[0].Rows[0]["EnhaSumInsu"]);
            Assert.Equal(50000.0, dsEnha.Tables[1].Select("MembID = 1")[0]["EnhaSumInsu"]);
            Assert.Equal(0.0, dsEnha.Tables[1].Select("MembID = 3")[0]["EnhaSumInsu"]);
            Assert.Empty(bl.GetFloaterHealthEnhanced(201).Tables[0].Rows);
        }

        [Fact]
        public void AdvancedRenewalListFiltersAndKeepsTheAskedColumns()
        {
            MotorPolicyBL bl = Seed();
            // The IDs "100,102" with channel "Bank" leave only 102. Flags 0 and 1 keep the mobile
            // column and drop the address column.
            DataTable dtBank = bl.GetrenewalListAdvanced("100,102", "2026-06", 0, 1, "Bank").Tables[0];
            Assert.Equal(102L, One(dtBank)["PoliID"]);
            Assert.Equal("98300", dtBank.Rows[0]["MobiNo"]);
            Assert.False(dtBank.Columns.Contains("Addr"));

            // With no IDs and no channel, both due policies return. Flags 1 and 0 keep the address
            // column and drop the e-mail column.
            DataTable dtAll = bl.GetrenewalListAdvanced("", "2026-06", 1, 0, "").Tables[0];
            Assert.Equal(2, dtAll.Rows.Count);
            Assert.True(dtAll.Columns.Contains("Addr"));
            Assert.False(dtAll.Columns.Contains("EmaiID"));
        }

        [Fact]
        public void RegisterFiltersByDateAndIsUpdated()
        {
            MotorPolicyBL bl = Seed();
            // In mode 0 the dates do not narrow the list. In mode 1 only 100 and 102, which start
            // inside the range, come back in that order.
            Assert.Equal(3, bl.GetPoliRegi(0, "", "", "2025-06-10", "", "").Rows.Count);
            DataTable dtRegi = bl.GetPoliRegi(1, "", "", "2025-06-10", "2025-12-31", "");
            Assert.Equal(new object[] { 100L, 102L }, new[] { dtRegi.Rows[0]["PoliID"], dtRegi.Rows[1]["PoliID"] });
            One(bl.GetPoliRegi(1, "", "101", "", ""));

            // Sets the sales executive and remark on 102. Its register row, found by the Bank
            // channel, then shows the user's name.
            Assert.True(bl.UpdatePolicyRegi(new Parameters { new Parameter("PoliID", 102), new Parameter("SalesExecID", 7), new Parameter("RegiRema", "sent") }));
            DataRow drRegi = One(bl.GetPoliRegi(1, "Bank", "", "", ""));
            Assert.Equal("Asha", drRegi["SalesExecName"]);
            Assert.Equal("sent", drRegi["RegiRema"]);
            // No policy 999 exists, so the update returns false.
            Assert.False(bl.UpdatePolicyRegi(new Parameters { new Parameter("PoliID", 999) }));
            Assert.Equal("Regards, Asha", bl.GetSignText(7));
            Assert.Equal("Asha", bl.GetSalesExec("sh").Rows[0]["UserName"]);
        }

        [Fact]
        public void PickersFindByTheirKey()
        {
            MotorPolicyBL bl = Seed();
            Assert.Equal("Corporate", bl.GetCustomerTypeByMemberID(2).Rows[0]["CustType"]);
            Assert.Equal(2, bl.GetProdByInsuID(1).Rows.Count);
            // The pair (2, 2) yields only the car product and (1, 2) yields nothing.
            Assert.Equal("Private Car", One(bl.GetProdGrouAndMastData(2, 2))["ProdName"]);
            Assert.Empty(bl.GetProdGrouAndMastData(1, 2).Rows);
            Assert.Equal("Tata AIG", bl.GetInsuCompName(20).Rows[0]["InsuName"]);
            Assert.Equal("Motor", bl.GetPageTypeByProductID(20));
            Assert.Equal("Motor", bl.GetFromPage(20).Rows[0]["PageType"]);
            Assert.Equal(2, bl.GetProdCategoryMaster().Rows.Count);
            // Under "Motor" only the second insurer qualifies, and an empty filter returns both
            // insurers.
            Assert.Equal("TATA", One(bl.GetSnInsuMastList("Motor"))["InsuCode"]);
            Assert.Equal(2, bl.GetSnInsuMastList("").Rows.Count);
            // Only insurer 1 has IsOwnAgen set, and it sells no Motor product.
            Assert.Empty(bl.GetOwnAgencyInsuMastList("Motor").Rows);
            One(bl.GetOwnAgencyInsuMastList());
            // The search matches a member name as well as a policy number.
            Assert.Equal("HLT/2", One(bl.GetPolicySearchResult("Meena"))["PoliNo"]);
            Assert.Equal(102L, One(bl.GetPolicySearchResult("HLT/2"))["PoliID"]);
        }
    }
}
