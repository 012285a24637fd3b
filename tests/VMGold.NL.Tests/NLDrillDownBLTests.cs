/*
 * Checks that GetNLDrillDown applies each optional filter in its Parameters. Table 0 holds the
 * matching policies and table 1 a one-row summary of PoliCount and TotPrem, over the rows built by
 * RenewalListBLTests.Seeded.
 */
using System.Data;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;
using Xunit;
using static VMGold.NL.Tests.RenewalListBLTests;

namespace VMGold.NL.Tests
{
    public class NLDrillDownBLTests
    {
        [Fact]
        public void DrillDownListsThePoliciesAndPremiumsBehindAFigure()
        {
            NLDrillDownBL drillBL = new NLDrillDownBL(Seeded());

            DataSet dsHealth = drillBL.GetNLDrillDown(new Parameters { new Parameter("InsuID", 1), new Parameter("Month", 1), new Parameter("Year", "2026") });
            DataTable dtPolicy = dsHealth.Tables[0];
            Assert.Equal(new object[] { "P-100", "TMP-1" }, new object[] { dtPolicy.Rows[0]["PoliNo"], dtPolicy.Rows[1]["PoliNo"] });
            Assert.Equal("Apex Agency", dtPolicy.Rows[0]["AgenName"]);
            // Two policies totalling 1700 match insurer 1 in month 1.
            Assert.Equal(2L, dsHealth.Tables[1].Rows[0]["PoliCount"]);
            Assert.Equal(1700.0, dsHealth.Tables[1].Rows[0]["TotPrem"]);

            // With no filters, all four seeded policies count.
            Assert.Equal(4L, drillBL.GetNLDrillDown(new Parameters()).Tables[1].Rows[0]["PoliCount"]);
            Assert.Equal("P-200", One(drillBL.GetNLDrillDown(new Parameters { new Parameter("AgenID", 2), new Parameter("ToDate", "2026-12-31") }).Tables[0])["PoliNo"]);
            Assert.Equal("TMP-1", One(drillBL.GetNLDrillDown(new Parameters { new Parameter("GrouID", 1), new Parameter("FromDate", "2026-01-11") }).Tables[0])["PoliNo"]);
            // Year is passed as an integer here and as a string above.
            Assert.Equal(2600.0, One(drillBL.GetNLDrillDown(new Parameters { new Parameter("ProdID", 2), new Parameter("MembID", 3), new Parameter("Year", 2027) }).Tables[0])["Premium"]);
            // When nothing matches, table 0 is empty but table 1 still has its row, with TotPrem
            // 0.0 rather than DBNull.
            DataSet dsNone = drillBL.GetNLDrillDown(new Parameters { new Parameter("InsuID", 2), new Parameter("Month", 1) });
            Assert.Empty(dsNone.Tables[0].Rows);
            Assert.Equal(0.0, dsNone.Tables[1].Rows[0]["TotPrem"]);
        }
    }
}
