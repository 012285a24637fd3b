/*
 * Checks the comma-separated strings returned by the health premium calculators. These cover the
 * ordered gross-premium steps of IndiPremCalcBL and FlotPremCalcBL, and the rate-table base
 * premiums of IndiPremCalcBL and GetFlotBasePremBL. Each test builds its own database from SQL
 * text assembled by the helpers. Parameter strings read value_flag_sign_kind. Flag 1 applies the
 * parameter, 0 gives 0 and 2 leaves it unset. "L" loads and any other letter discounts. "A" is a
 * flat amount and "P" a percentage.
 */
using System.Linq;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;
using Bralerio.Shared.DataAccess;
using Xunit;

namespace VMGold.NL.Tests
{
    public class PremiumCalcTests
    {
        /// <summary>
        /// The non-empty floater add-on strings carry a HealAddOnRate row's AddOnID, SumInsu,
        /// RateType, AdulMemb and ChilMemb in that order.
        /// </summary>
        private const string NoAddOn = "0_0_0_0_0";
        private const string Off = "0_0_L_P";

        private static DataLib Db(string sql)
        {
            DataLib dataLib = TestDatabase.Create();
            dataLib.ExecuteNonQuery(sql);
            return dataLib;
        }

        /// <summary>
        /// Each step is "ActiID:ApplOn", entered in order.
        /// </summary>
        private static string Steps(int prodID, params string[] steps)
        {
            // StepNo is the argument position plus one, so steps run in the order given. ApplOn
            // keeps everything after the colon: for example, "5:1,-2" writes ActiID 5 with ApplOn
            // '1,-2'.
            return string.Concat(steps.Select((s, i) => $"INSERT INTO PremCalcStep (ProdID, StepNo, ActiID, ApplOn) VALUES ({prodID}, {i + 1}, {s.Split(':')[0]}, '{s.Split(':')[1]}');"));
        }

        private static string IndiRate(int prodID, int ageFrom, int ageTo, int years, double premium)
        {
            // Plan 1, zone 1 and sum insured 300000 match what IndiBase asks for.
            return $"INSERT INTO IndiPremRate (ProdID, PlanID, ZoneID, AgeFrom, AgeTo, SumInsu, NoOfYear, Premium, ServTax) VALUES ({prodID}, 1, 1, {ageFrom}, {ageTo}, 300000, {years}, {premium}, 0);";
        }

        private static string FlotRate(int prodID, int ageFrom, int ageTo, int adults, int children, int years, double premium, double servTax)
        {
            return $"INSERT INTO FlotPremRate (ProdID, PlanID, ZoneID, AgeFrom, AgeTo, SumInsu, AdulMemb, ChilMemb, NoOfYear, Premium, ServTax) VALUES ({prodID}, 1, 1, {ageFrom}, {ageTo}, 500000, {adults}, {children}, {years}, {premium}, {servTax});";
        }

        private static string Product(int prodID, string multYearCalc, int discOnTota, double discount)
        {
            // The discount row is written only when the discount is above 0, always for two years.
            // DiscOnTota then picks how it is taken, as MultiYearModes shows.
            return $"INSERT INTO ProdMast (ProdID, InsuID, ProdName, MultYearCalc, ProdType) VALUES ({prodID}, 1, 'P{prodID}', '{multYearCalc}', 'H');"
                + (discount > 0 ? $"INSERT INTO DiscOfferMast (ProdID, NoOfYear, Discount, DiscOnTota) VALUES ({prodID}, 2, {discount}, {discOnTota});" : "");
        }

        private static string IndiBase(DataLib dataLib, int prodID, int years, string weDate = "2026-04-01", int voluDedu = 0)
        {
            // Age 40 falls in the 30-40 band and age + 1 falls in the 41-50 band of
            // MultiYearModes. Every parameter is off.
            return new IndiPremCalcBL(dataLib).GetIndiBasePrem(prodID, 1, 1, years, 40, "300000", voluDedu, Off, Off, Off, Off, Off, Off, "0_0_0", "0_0_0", "0_0_0", 0, 0, 0, weDate);
        }

        private static string FlotBase(DataLib dataLib, int prodID, int years, string premRate = "PremRateFloa1", string strMemb = "", string weDate = "2026-04-01")
        {
            // The 500000 matches FlotRate. In "PremRateIndi" mode, strMemb lists "age,deductible|"
            // for each member.
            return new GetFlotBasePremBL(dataLib).GetBasicPremium("0", 2, premRate, prodID, 1, 1, years, 40, 500000, 2, 0, 0, strMemb, NoAddOn, NoAddOn, NoAddOn, weDate);
        }

        [Fact]
        public void FloaterGrossPremiumRunsEveryStepFromTheFirst()
        {
            // ApplOn 1 takes every rate on the 10000 base. Three members hit the 10 % family row,
            // co-pay 20 hits the 10 % row, and deductible 25000 hits the 5 % row.
            DataLib dataLib = Db(Steps(1, "2:1", "4:1", "5:1", "6:1")
                + "INSERT INTO VoluDeduDisc (ProdID, Deduct, Discount) VALUES (1, 25000, 5); INSERT INTO CoPayDisc (ProdID, CoPay, Discount) VALUES (1, 20, 10);"
                + "INSERT INTO FamiDisc (ProdID, NoOfMemb, Discount) VALUES (1, 2, 5), (1, 3, 10);");

            // 10000 - family 1000 - co-pay 1000 - voluntary 500 + load 1000 - flat discount 500
            Assert.Equal("8000,1000,1000,500,1000,500,0", new FlotPremCalcBL(dataLib).GetPremCalcStep(1, "10000", 3, 25000, 20, 0, 0, "10_1_L_P", "500_1_D_A", Off));
        }

        [Fact]
        public void IndividualGrossPremiumTakesSixParametersAndTheMultiYearDiscount()
        {
            // Step 8 takes the two-year discount for the 2 years passed last. It shows in the net
            // figure but in no separate field.
            DataLib dataLib = Db(Steps(2, "2:1", "8:1") + Product(2, "", 1, 5));

            // 20000 - multi-year 5 % (1000) - 7.5 % (1500) + flat 200
            Assert.Equal("17700,0,0,0,1500,200,0,0,0,0", new IndiPremCalcBL(dataLib).GetPremCalcStep(2, "20000", 2, 0, 0, 0, 0, "7.5_1_D_P", "200_1_L_A", Off, Off, Off, Off, 2));
        }

        [Fact]
        public void IndividualBasePremiumAddsParametersClaimFreeDiscountEntryLoadAndAddOn()
        {
            // Age 40 picks the 30-45 band, not 46-60. The value 300000 lies inside every range.
            DataLib dataLib = Db(IndiRate(3, 30, 45, 1, 8000) + IndiRate(3, 46, 60, 1, 9000)
                + "INSERT INTO ClaiFreeDisc (ProdID, AgeFrom, AgeTo, SumFrom, SumTo, DiscPerYear, MaxDisc) VALUES (3, 18, 65, 100000, 500000, 5, 10);"
                + "INSERT INTO EntrLoad (ProdID, AgeFrom, AgeTo, SumFrom, SumTo, Load) VALUES (3, 36, 65, 0, 1000000, 250);"
                + "INSERT INTO HealAddOnRate (AddOnID, RateType, AgeFrom, AgeTo, SumInsu, AdulMemb, ChilMemb, Premium) VALUES (7, 1, 18, 65, 300000, 0, 0, 600);");

            // Rate 8000; parameters on it +800 and -400; 3 claim-free years at 5 % capped at 10 % give 7200;
            // gross 7200 + 800 - 400 + add-on 600 + entry load 250.
            Assert.Equal("8450,800,-400,0,0,600,0,0,250,7200,0,0,0", new IndiPremCalcBL(dataLib).GetIndiBasePrem(3, 1, 1, 1, 40, "300000", 0,
                "10_1_L_P", "5_1_D_P", Off, Off, Off, Off, "7_300000_1", "0_0_0", "0_0_0", 3, 1, 0, "2026-04-01"));
        }

        [Fact]
        public void FloaterBasePremiumServiceTaxAndParameters()
        {
            DataLib dataLib = Db(FlotRate(4, 36, 45, 2, 1, 1, 15000, 2700) + FlotRate(4, 36, 45, 2, 0, 1, 12000, 2160)
                + "INSERT INTO HealAddOnRate (AddOnID, RateType, AgeFrom, AgeTo, SumInsu, AdulMemb, ChilMemb, Premium) VALUES (5, 1, 18, 65, 100000, 2, 1, 750);"
                + "INSERT INTO ServTaxMast (StartDate, ServTax) VALUES ('2012-04-01', 12.36), ('2017-07-01', 18);");

            // Two adults and one child pick the 15000 row. The matching add-on row adds 750, and
            // that row's 2700 service tax comes last.
            Assert.Equal("15750,,750,0,0,2700", new GetFlotBasePremBL(dataLib).GetBasicPremium("0", 3, "PremRateFloa1", 4, 1, 1, 1, 40, 500000, 2, 1, 0, "",
                "5_100000_1_2_1", NoAddOn, NoAddOn, "2026-04-01"));
            // The tax in force is divided out: 11800 / 1.18 = 10000 under the later row, and 11236
            // / 1.1236 = 10000 under the earlier one.
            Assert.Equal("10000", new GetFlotBasePremBL(dataLib).GetExcludeServtaxPrem("11800", "2026-04-01"));
            Assert.Equal("10000", new GetFlotBasePremBL(dataLib).GetExcludeServtaxPrem("11236", "2015-01-01"));
            // A 7.5 % load of 2000 is 150 and a 10 % discount is -200, so 2000 + 150 - 200 = 1950.
            // The flag-0 parameter gives 0.
            Assert.Equal("1950,150,-200,0,0,2000,0,0,0,0,0,0", new GetFlotBasePremBL(dataLib).CalculateParameter(2000, "7.5_1_L", "10_1_D", "5_0_L",
                "0_0_L", "0_0_L", "0_0_L", "0_0_L", "0_0_L", "0_0_L", "0_0_L", 1));
        }

        [Fact]
        public void EachStepKindTakesItsRateOrIsLeftOut()
        {
            DataLib dataLib = Db(Steps(5, "6:1", "5:1", "4:1", "8:1", "9:1") + Product(5, "", 1, 5)
                + "INSERT INTO VoluDeduDisc (ProdID, Deduct, Discount) VALUES (5, 25000, 5); INSERT INTO CoPayDisc (ProdID, CoPay, Discount) VALUES (5, 20, 10);"
                + "INSERT INTO FamiDisc (ProdID, NoOfMemb, Discount) VALUES (5, 2, 5);" + Steps(6, "6:1") + "INSERT INTO FamiDisc (ProdID, NoOfMemb, Discount) VALUES (6, 3, 10);");

            // family 500, co-pay 1000, voluntary 500, multi-year 500; ActiID 9 is no step
            Assert.Equal("7500,500,1000,500,0,0,0,0,0,0", new IndiPremCalcBL(dataLib).GetPremCalcStep(5, "10000", 2, 25000, 20, 0, 0, null, null, null, null, null, null, 2));
            // With one member, one year and no deductible or co-pay, no rate row matches, so the
            // premium stays 10000.
            Assert.Equal("10000,0,0,0,0,0,0,0,0,0", new IndiPremCalcBL(dataLib).GetPremCalcStep(5, "10000", 1, 0, 0, 0, 0, null, null, null, null, null, null, 1));
            // Product 6's only family row is for 3 members: 10 % of 10000 for three members,
            // nothing for one.
            Assert.Equal("9000,1000,0,0,0,0,0", new FlotPremCalcBL(dataLib).GetPremCalcStep(6, "10000", 3, 0, 0, 0, 0, null, null, null));
            Assert.Equal("10000,0,0,0,0,0,0", new FlotPremCalcBL(dataLib).GetPremCalcStep(6, "10000", 1, 0, 0, 0, 0, null, null, null));
        }

        [Fact]
        public void ApplOnChainsTheSlotsOfEarlierSteps()
        {
            // ApplOn adds slots (bare or "+") or subtracts them ("-"). Slot 1 is the base and slot
            // n holds step n - 1's amount. Product 7's net is 10000 - 1000 - 900 - 405 = 7695.
            DataLib dataLib = Db(Steps(7, "6:1", "5:1,-2", "4:1,-2,-3") + Steps(8, "4:2", "6:1,+2") + Steps(10, "6:1", "4:2,1")
                + "INSERT INTO VoluDeduDisc (ProdID, Deduct, Discount) VALUES (7, 25000, 5), (8, 25000, 5), (10, 25000, 5); INSERT INTO CoPayDisc (ProdID, CoPay, Discount) VALUES (7, 20, 10);"
                + "INSERT INTO FamiDisc (ProdID, NoOfMemb, Discount) VALUES (7, 3, 10), (8, 3, 10), (10, 3, 10);");

            // family 1000 on 10000; co-pay 10 % of 10000 - 1000; voluntary 5 % of 10000 - 1000 - 900
            Assert.Equal("7695,1000,900,405,0,0,0", new FlotPremCalcBL(dataLib).GetPremCalcStep(7, "10000", 3, 25000, 20, 0, 0, null, null, null));
            // slot 2 empty: voluntary on the base (500); then family 10 % of 10000 + 500
            Assert.Equal("8450,1050,0,500,0,0,0,0,0,0", new IndiPremCalcBL(dataLib).GetPremCalcStep(8, "10000", 3, 25000, 0, 0, 0, null, null, null, null, null, null, 1));
            // a later entry "1" is the base premium: voluntary 5 % of family 1000 + 10000
            Assert.Equal("8450,1000,0,550,0,0,0", new FlotPremCalcBL(dataLib).GetPremCalcStep(10, "10000", 3, 25000, 0, 0, 0, null, null, null));
            // The individual calculator chains slots the same way and returns ten fields.
            Assert.Equal("8450,1000,0,550,0,0,0,0,0,0", new IndiPremCalcBL(dataLib).GetPremCalcStep(10, "10000", 3, 25000, 0, 0, 0, null, null, null, null, null, null, 1));
        }

        [Fact]
        public void ParameterFlagsSignAndKind()
        {
            // Only the parameter step runs. The floater gives 10000 + 300 - 500 = 9800, and the
            // individual gives 10000 + 1000 - 1000 + 200 - 100 = 10100.
            DataLib dataLib = Db(Steps(9, "2:1"));

            // flat load 300, 5 % discount (not "L"), flag 0 zeroes
            Assert.Equal("9800,0,0,0,300,500,0", new FlotPremCalcBL(dataLib).GetPremCalcStep(9, "10000", 1, 0, 0, 0, 0, "300_1_L_A", "5_1_X_P", "10_0_L_P"));
            // flag 2 leaves the parameter unset
            Assert.Equal("10100,0,0,0,1000,1000,0,0,200,100", new IndiPremCalcBL(dataLib).GetPremCalcStep(9, "10000", 1, 0, 0, 0, 0,
                "1000_1_L_A", "10_1_D_P", "5_2_L_P", "5_0_L_P", "2_1_L_P", "100_1_D_A", 1));
        }

        [Fact]
        public void MultiYearModes()
        {
            string sql = Product(21, "", 1, 7.5) + Product(22, "", 2, 5) + Product(23, "", 0, 5) + Product(24, "R", 0, 0) + IndiRate(24, 30, 40, 2, 19500)
                + Product(31, "", 1, 10) + FlotRate(31, 30, 40, 2, 0, 1, 5000, 900) + FlotRate(31, 41, 50, 2, 0, 1, 5400, 972)
                + Product(32, "", 0, 5) + FlotRate(32, 30, 50, 2, 0, 1, 10000, 1800)
                + Product(33, "R", 0, 0) + FlotRate(33, 30, 50, 2, 0, 1, 10000, 1800) + FlotRate(33, 30, 50, 2, 0, 2, 19500, 3510)
                + Product(34, "R", 0, 0) + FlotRate(34, 30, 50, 2, 0, 1, 10000, 1800) + Product(35, "", 0, 0) + FlotRate(35, 30, 50, 2, 0, 1, 10000, 1800)
                + Product(25, "R", 0, 0) + IndiRate(25, 30, 40, 1, 10000);
            // Products 21-24 get 30-40 and 41-50 one-year bands, so both age 40 and age + 1 price.
            for (int prodID = 21; prodID <= 24; prodID++)
            {
                sql += IndiRate(prodID, 30, 40, 1, 10000) + IndiRate(prodID, 41, 50, 1, 10500);
            }
            DataLib dataLib = Db(sql);

            // on the total: 2 x 10000 less 7.5 %; on the age + 1 premium: 10000 + 10500 less 5 %; other: (10000 less 5 %) x 2
            Assert.Equal("18500", IndiBase(dataLib, 21, 2).Split(',')[0]);
            // DiscOnTota 1 above gives 20000 × 0.925 = 18500. DiscOnTota 2 discounts only the age
            // + 1 year: 10000 + 10500 × 0.95 = 19975.
            Assert.Equal("19975", IndiBase(dataLib, 22, 2).Split(',')[0]);
            // With DiscOnTota 0, 10000 × 0.95 × 2 = 19000.
            Assert.Equal("19000", IndiBase(dataLib, 23, 2).Split(',')[0]);
            Assert.Equal("19500,0,0,0,10000,0,0,0,0,19500,0,0,0", IndiBase(dataLib, 24, 2));
            // "R" with no multi-year rate takes the one-year rate
            Assert.Equal("10000,0,0,0,10000,0,0,0,0,10000,0,0,0", IndiBase(dataLib, 25, 2));
            // floater: 5000 + 5400 (age + 1) less 10 %; 2 x 10000 less 5 %; "R" takes the two-year rate, else the one-year rate;
            // no discount rows give the rate; the service tax is the one-year rate's
            Assert.Equal("9360,,0,0,0,900", FlotBase(dataLib, 31, 2));
            // Above, (5000 + 5400) × 0.9 = 9360 with only the age-40 band's tax.
            Assert.Equal("19000,,0,0,0,1800", FlotBase(dataLib, 32, 2));
            Assert.Equal("19500,10000,0,0,0,1800", FlotBase(dataLib, 33, 2));
            Assert.Equal("10000,10000,0,0,0,1800", FlotBase(dataLib, 34, 2));
            // With no discount row, product 35 stays at the one-year 10000, not doubled.
            Assert.Equal("10000,0,0,0,0,1800", FlotBase(dataLib, 35, 2));
        }

        [Fact]
        public void PerMemberModePricesEachMemberByAge()
        {
            DataLib dataLib = Db(FlotRate(41, 18, 35, 2, 0, 1, 2000, 360) + FlotRate(41, 36, 45, 2, 0, 1, 3000, 540));

            // The total leads, followed by each member's premium in order: 3000 for age 40 and
            // 2000 for age 30.
            Assert.Equal("5000,0,3000,2000", FlotBase(dataLib, 41, 1, "PremRateIndi", "40,0|30,0|"));
            // Age 70 lies in no band, so all six fields are 0.
            Assert.Equal("0,0,0,0,0,0", FlotBase(dataLib, 41, 1, "PremRateIndi", "70,0|"));
        }

        [Fact]
        public void RatesComeFromTheVersionInForceAndFromTheRowsOfTheirDeductibleOrMember()
        {
            // The UPDATEs tag rows by premium. WEDate versions a row, VoluDedu and Dedu tie it to
            // a deductible, and TotMemb ties it to a member position.
            DataLib dataLib = Db(IndiRate(51, 30, 45, 1, 8000) + IndiRate(51, 30, 45, 1, 8800) + IndiRate(51, 30, 45, 1, 9900) + IndiRate(52, 30, 45, 1, 7000) + IndiRate(52, 30, 45, 1, 6000)
                + FlotRate(53, 30, 45, 2, 0, 1, 10000, 0) + FlotRate(53, 30, 45, 2, 0, 1, 11000, 0)
                + FlotRate(54, 30, 45, 2, 0, 1, 3000, 0) + FlotRate(54, 30, 45, 2, 0, 1, 2000, 0) + FlotRate(54, 30, 45, 2, 0, 1, 1800, 0)
                + "UPDATE IndiPremRate SET WEDate = '2026-01-01' WHERE Premium = 8800; UPDATE IndiPremRate SET WEDate = '2099-01-01' WHERE Premium = 9900;"
                + "UPDATE IndiPremRate SET VoluDedu = 0 WHERE Premium = 7000; UPDATE IndiPremRate SET VoluDedu = 25000 WHERE Premium = 6000;"
                + "UPDATE FlotPremRate SET WEDate = '2026-01-01' WHERE Premium = 11000; UPDATE FlotPremRate SET TotMemb = 1 WHERE Premium = 3000;"
                + "UPDATE FlotPremRate SET TotMemb = 2, Dedu = 0 WHERE Premium = 2000; UPDATE FlotPremRate SET TotMemb = 2, Dedu = 25000 WHERE Premium = 1800;");

            // 8800 from 2026-01-01 with no Premium2, 9900 only from 2099; an empty date is today
            Assert.Equal("8000,0,0,0,0,0,0,0,0,8000,0,0,0", IndiBase(dataLib, 51, 1, "2025-12-31"));
            Assert.Equal("8800,0,0,0,0,0,0,0,0,8800,0,0,0", IndiBase(dataLib, 51, 1));
            Assert.Equal("8800,0,0,0,0,0,0,0,0,8800,0,0,0", IndiBase(dataLib, 51, 1, ""));
            Assert.Equal("7000,0,0,0,0,0,0,0,0,7000,0,0,0", IndiBase(dataLib, 52, 1));
            Assert.Equal("6000,0,0,0,0,0,0,0,0,6000,0,0,0", IndiBase(dataLib, 52, 1, voluDedu: 25000));
            Assert.Equal("10000,,0,0,0,0", FlotBase(dataLib, 53, 1, weDate: "2025-12-31"));
            Assert.Equal("11000,,0,0,0,0", FlotBase(dataLib, 53, 1));
            // per member: the first member's row, then the second member's row for its deductible
            Assert.Equal("5000,0,3000,2000", FlotBase(dataLib, 54, 1, "PremRateIndi", "40,0|40,0|"));
            // 3000 for the first member plus 1800 from the TotMemb 2 row with Dedu 25000.
            Assert.Equal("4800,0,3000,1800", FlotBase(dataLib, 54, 1, "PremRateIndi", "40,0|40,25000|"));
        }
    }
}
