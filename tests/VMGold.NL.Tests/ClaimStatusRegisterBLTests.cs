/*
 * Tests ClaimStatusRegisterBL, PrediseaseCoverBL and FreeHealthCheckUpBL on a DataLib from Seeded,
 * plus claim or disease rows that each test inserts. The names, groups and policy numbers in the
 * assertions come from Seeded's data. The first test filters the claim register and updates a
 * claim's status. The second reads pre-disease cover by group code, by policy number and by search
 * term, then checks that the other two classes return the same counts.
 */
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;
using Xunit;
using static VMGold.NL.Tests.RenewalListBLTests;

namespace VMGold.NL.Tests
{
    public class ClaimStatusRegisterBLTests
    {
        [Fact]
        public void RegisterPicksClaimsByDatesPageAndStatusAndStatusIsUpdated()
        {
            DataLib dataLib = Seeded();
            // Claims 1 and 2 sit on the two bounds of March, claim 3 belongs to PoliID 2, and
            // claim 4 falls on 1 April.
            dataLib.ExecuteNonQuery("INSERT INTO ClaimMast (ClaimID, PoliID, MembID, ClaimDate, ClaimAmou, ClaimStat) VALUES (1, 1, 1, '2026-03-01', 500, 'Open'), (2, 1, 2, '2026-03-31', 800, 'Open'),"
                + " (3, 2, 3, '2026-03-15', 9000, 'Open'), (4, 1, 1, '2026-04-01', 300, 'Open')");
            ClaimStatusRegisterBL claimBL = new ClaimStatusRegisterBL(dataLib);

            DataTable dtMarch = claimBL.GetClaimStatusRegister("2026-03-01", "2026-03-31", "Health", "Open");
            // Both bound dates are included and 1 April is not; the "Health" filter leaves out
            // claim 3, which is the only claim that "Motor" returns.
            Assert.Equal(new object[] { 1L, 2L }, new object[] { dtMarch.Rows[0]["ClaimID"], dtMarch.Rows[1]["ClaimID"] });
            Assert.Equal("Asha Mehta", dtMarch.Rows[0]["MembName"]);
            // With no arguments, every claim is listed.
            Assert.Equal(4, claimBL.GetClaimStatusRegister().Rows.Count);
            // Null dates and an empty status apply no filter.
            Assert.Equal(3L, One(claimBL.GetClaimStatusRegister(null, null, "Motor", ""))["ClaimID"]);

            Parameters param = new Parameters { new Parameter("ClaimID", 2), new Parameter("ClaimStat", "Settled"), new Parameter("StatDate", "2026-04-10"), new Parameter("Remarks", "paid") };
            // Settling claim 2 leaves only claim 1 in the Open March register checked below.
            Assert.True(claimBL.UpdateClaimStatus(param));
            DataRow drSettled = One(claimBL.GetClaimStatusRegister("", "", "", "Settled"));
            Assert.Equal(2L, drSettled["ClaimID"]);
            // The date comes back as the stored text.
            Assert.Equal("2026-04-10", drSettled["StatDate"]);
            Assert.Single(claimBL.GetClaimStatusRegister("2026-03-01", "2026-03-31", "Health", "Open").Rows);
            // An unknown ClaimID updates nothing and returns false.
            Assert.False(claimBL.UpdateClaimStatus(new Parameters { new Parameter("ClaimID", 9), new Parameter("ClaimStat", "Settled") }));
        }

        [Fact]
        public void PrediseaseCoverIsReadByGroupPolicyAndSearchAlikeFromEveryFacade()
        {
            DataLib dataLib = Seeded();
            // Member 2 has two diseases on policy 1, and member 3 has one on policy 2.
            dataLib.ExecuteNonQuery("INSERT INTO PreDiseDeta (PreDiseID, PoliID, MembID, DiseName, CoveDate) VALUES (1, 1, 2, 'Diabetes', '2028-01-10'), (2, 1, 2, 'Asthma', '2029-01-10'), (3, 2, 3, 'Hypertension', '2028-02-05')");
            PrediseaseCoverBL coverBL = new PrediseaseCoverBL(dataLib);

            Assert.Equal("G01", coverBL.GetGroupCodeList().Rows[0]["GrouCode"]);
            DataTable dtGroup = coverBL.GetGroupDataByCode("G01");
            Assert.Equal(new object[] { "P-100", "TMP-1" }, new object[] { dtGroup.Rows[0]["PoliNo"], dtGroup.Rows[1]["PoliNo"] });
            Assert.Empty(coverBL.GetGroupDataByCode("G09").Rows);

            DataTable dtMember = coverBL.GetPrediseaseMembByPolicyNo("P-100");
            Assert.Equal(2, dtMember.Rows.Count);
            // A member without disease rows is still listed, with a count of 0.
            Assert.Equal(0L, dtMember.Rows[0]["DiseCount"]);
            Assert.Equal("Ravi Mehta", dtMember.Rows[1]["MembName"]);
            Assert.Equal(2L, dtMember.Rows[1]["DiseCount"]);
            Assert.Contains("Asthma", (string)dtMember.Rows[1]["DiseName"]);

            // Searches match part of the text regardless of case: "asth" finds Asthma, while
            // "cancer" finds nothing.
            Assert.Equal("Hypertension", One(coverBL.GetPreDiseaseCoverBySearch("kiran"))["DiseName"]);
            Assert.Equal(2, coverBL.GetPreDiseaseCoverBySearch("Mehta Fam").Rows.Count);
            Assert.Empty(coverBL.GetPreDiseaseCoverBySearch("cancer").Rows);

            FreeHealthCheckUpBL checkUpBL = new FreeHealthCheckUpBL(dataLib);
            ClaimStatusRegisterBL claimBL = new ClaimStatusRegisterBL(dataLib);
            // FreeHealthCheckUpBL and ClaimStatusRegisterBL answer the same reads with the same
            // counts.
            Assert.Equal(2, checkUpBL.GetGroupCodeList().Rows.Count);
            Assert.Equal(2, checkUpBL.GetGroupDataByCode("G01").Rows.Count);
            Assert.Equal(2, claimBL.GetGroupDataByCode("G01").Rows.Count);
            Assert.Equal(2, checkUpBL.GetPrediseaseMembByPolicyNo("P-100").Rows.Count);
            Assert.Equal(2, claimBL.GetPrediseaseMembByPolicyNo("P-100").Rows.Count);
            Assert.Single(checkUpBL.GetPreDiseaseCoverBySearch("asth").Rows);
            Assert.Single(claimBL.GetPreDiseaseCoverBySearch("asth").Rows);
        }
    }
}
