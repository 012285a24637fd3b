/*
 * Runs LookupBL and CompanyBL against a fresh TestDatabase in each test. Each test inserts only
 * the rows its checks need through DataLib.ExecuteNonQuery. The lookup test covers whole,
 * parameter-filtered and paged reads of premium calculation steps. The company test covers health
 * insurers, products, zones, family and multi-year discounts, premium rates and member age.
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
    public class LookupCompanyTests
    {
        /// <summary>
        /// Converts each value with Convert.ToString, so numbers compare as text such as "6" and
        /// DBNull becomes an empty string.
        /// </summary>
        private static string[] Column(DataTable dt, string column)
        {
            return dt.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[column])).ToArray();
        }

        [Fact]
        public void LookupsRunWholePagedSortedAndFiltered()
        {
            DataLib dataLib = TestDatabase.Create();
            // Product 1's three steps are inserted out of StepNo order, and product 2 gets one
            // step, so the sorting and ProdID filtering below can be seen.
            dataLib.ExecuteNonQuery("INSERT INTO PremCalcStep (ProdID, StepNo, ActiID, ApplOn) VALUES (1, 2, 5, '1'), (1, 1, 6, '1'), (1, 3, 4, '1,-2'), (2, 1, 2, '1')");
            LookupBL lookupBL = new LookupBL(dataLib);

            // With no parameters the CalculatorSteps lookup returns all four rows, across both
            // products.
            Assert.Equal(4, lookupBL.LookUpData(NLLookUpType.CalculatorSteps).Rows.Count);
            DataTable dtSteps = lookupBL.LookUpData(NLLookUpType.ProductPremCalcStep, new Parameters { new Parameter("ProdID", 1) });
            // Product 1's steps come back sorted by StepNo 1, 2, 3, which maps to ActiID 6, 5, 4
            // rather than to insertion order.
            Assert.Equal(new[] { "6", "5", "4" }, Column(dtSteps, "ActiID"));

            // Page indexes start at zero. The filter keeps ActiID 5, 6 and 4, the sort orders them
            // 4, 5, 6, and page 1 of size 2 holds only the third row, 6. Tables[1] counts the
            // filtered rows before paging, so TotalRows is 3.
            DataSet dsPage = lookupBL.LookUpPageData(NLLookUpType.CalculatorSteps, new Parameters { new Parameter("pageIndex", 1), new Parameter("pageSize", 2),
                new Parameter("sortExpression", "ActiID"), new Parameter("filterExpression", "ActiID > 2") });
            Assert.Equal(new[] { "6" }, Column(dsPage.Tables[0], "ActiID"));
            Assert.Equal(3L, dsPage.Tables[1].Rows[0]["TotalRows"]);

            // A bare ProdID parameter with no paging values still filters, giving product 2's
            // single step and TotalRows 1.
            dsPage = lookupBL.LookUpPageData(NLLookUpType.CalculatorSteps, new Parameters { new Parameter("ProdID", 2) });
            Assert.Equal(new[] { "2" }, Column(dsPage.Tables[0], "ActiID"));
            Assert.Equal(1L, dsPage.Tables[1].Rows[0]["TotalRows"]);
        }

        [Fact]
        public void HealthInsurersProductsZonesAndRates()
        {
            DataLib dataLib = TestDatabase.Create();
            // The two birth dates are set exactly 40 years back and one day later, so the age
            // calculation is checked on either side of a birthday.
            string today = DateTime.Today.AddYears(-40).ToString("yyyy-MM-dd");
            string tomorrow = DateTime.Today.AddYears(-40).AddDays(1).ToString("yyyy-MM-dd");
            dataLib.ExecuteNonQuery("INSERT INTO InsuMast (InsuID, InsuName) VALUES (1, 'Star'), (2, 'Motor Only'), (3, 'Care');"
                + "INSERT INTO ProdMast (ProdID, InsuID, ProdName, MultYearCalc, ProdType) VALUES (1, 1, 'Optima', '', 'H'), (2, 1, 'Car', '', 'M'), (3, 3, 'Care Plus', 'R', 'H'), (4, 2, 'Bike', '', 'M');"
                + "INSERT INTO ZoneMast (ZoneID, ProdID, ZoneName) VALUES (1, 1, 'Zone B'), (2, 1, 'Zone A'), (3, 3, 'Zone C');"
                + "INSERT INTO FamiDisc (ProdID, NoOfMemb, Discount) VALUES (1, 2, 5), (1, 3, 10);"
                + "INSERT INTO IndiPremRate (ProdID, PlanID, ZoneID, AgeFrom, AgeTo, SumInsu, NoOfYear, Premium) VALUES (1, 1, 1, 18, 35, 300000, 1, 6000), (1, 1, 1, 36, 45, 300000, 1, 8000), (1, 1, 1, 36, 45, 300000, 2, 15000);"
                + "INSERT INTO DiscOfferMast (ProdID, NoOfYear, Discount, DiscOnTota) VALUES (1, 2, 7.5, 1), (1, 3, 10, 1);"
                + $"INSERT INTO MembMast (MembID, GrouID, MembName, BirtDate) VALUES (1, 1, 'Ravi', '{today}'), (2, 1, 'Meena', '{tomorrow}');");
            CompanyBL companyBL = new CompanyBL(dataLib);

            // Only insurers with at least one ProdType 'H' product are listed, sorted by name, so
            // the insurer with only a motor product is left out.
            Assert.Equal(new[] { "Care", "Star" }, Column(companyBL.GetHealthInsurerList(), "InsuName"));
            // Insurer 1 also has a motor product, and it is excluded from this list.
            Assert.Equal(new[] { "Optima" }, Column(companyBL.GetProdListByInsurer("1"), "ProdName"));
            Assert.Equal("R", companyBL.GetProdListByProdID("3").Rows[0]["MultYearCalc"]);
            // Zones are sorted by name, not by ZoneID.
            Assert.Equal(new[] { "Zone A", "Zone B" }, Column(companyBL.GetZoneListByProdID("1"), "ZoneName"));
            // the row for the largest member count not above Num
            Assert.Equal(new[] { "10" }, Column(companyBL.GetFamilyDiscount("1", "4"), "Discount"));
            // Exactly two members selects the NoOfMemb 2 row. One member, on the next line, is
            // below every row, so nothing comes back.
            Assert.Equal(new[] { "5" }, Column(companyBL.GetFamilyDiscount("1", "2"), "Discount"));
            Assert.Empty(companyBL.GetFamilyDiscount("1", "1").Rows);
            // Age 40 falls in the 36-45 band, which has one-year and two-year rows. Only the
            // one-year premium, 8000, is returned.
            Assert.Equal(new[] { "8000" }, Column(companyBL.GetIndiPremium1("1", "40"), "Premium"));
            // With 2 as the second argument, only the two-year row in the band is returned, at
            // 15000.
            Assert.Equal(new[] { "15000" }, Column(companyBL.GetIndiPremium2("1", "2"), "Premium"));
            // Three years matches the NoOfYear 3 offer, giving a discount of 10.
            Assert.Equal(new[] { "10" }, Column(companyBL.GetIndiDisc("1", "3"), "Discount"));
            // The member born exactly 40 years ago is 40, while the one whose birthday is tomorrow
            // is still 39, so only completed years count.
            Assert.Equal(new[] { "40" }, Column(companyBL.GetMemberAge("1"), "Age"));
            Assert.Equal(new[] { "39" }, Column(companyBL.GetMemberAge("2"), "Age"));
        }
    }
}
