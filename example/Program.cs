using System;
using System.Collections.Generic;
using System.IO;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;
using Bralerio.Shared.DataAccess;

namespace VMGold.NL.Example
{
    /// <summary>
    /// Makes a database from db/VMGold.sql, enters one health product with its calculation steps and
    /// rates, and prints its floater and individual premiums, then saves a TPA contact and reads it back.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            string path = Path.Combine(Path.GetTempPath(), "vmgold-example.db");
            string off = "0_0_L_P";
            string noAddOn = "0_0_0_0_0";
            File.Delete(path);
            DataLib dataLib = new DataLib("Data Source=" + path);
            dataLib.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "VMGold.sql")));

            // Product 1: a 5 % zone loading, then a voluntary deductible discount, then a family discount.
            dataLib.ExecuteNonQuery("INSERT INTO InsuMast (InsuID, InsuName) VALUES (1, 'Example Health');"
                + "INSERT INTO ProdMast (ProdID, InsuID, ProdName, MultYearCalc, ProdType) VALUES (1, 1, 'Family Care', '', 'H');"
                + "INSERT INTO ZoneMast (ZoneID, ProdID, ZoneName) VALUES (1, 1, 'Zone A');"
                + "INSERT INTO PremCalcStep (ProdID, StepNo, ActiID, ApplOn) VALUES (1, 1, 2, '1'), (1, 2, 4, '1'), (1, 3, 6, '1');"
                + "INSERT INTO VoluDeduDisc (ProdID, Deduct, Discount) VALUES (1, 25000, 5);"
                + "INSERT INTO FamiDisc (ProdID, NoOfMemb, Discount) VALUES (1, 2, 5), (1, 3, 10);"
                + "INSERT INTO FlotPremRate (ProdID, PlanID, ZoneID, AgeFrom, AgeTo, SumInsu, AdulMemb, ChilMemb, NoOfYear, Premium, ServTax)"
                + " VALUES (1, 1, 1, 36, 45, 500000, 2, 1, 1, 15000, 2700);"
                + "INSERT INTO IndiPremRate (ProdID, PlanID, ZoneID, AgeFrom, AgeTo, SumInsu, NoOfYear, Premium, ServTax) VALUES (1, 1, 1, 36, 45, 500000, 1, 8000, 1440);");

            // Two adults and a child, eldest 40, sum insured 500000, one year.
            string flotBase = new GetFlotBasePremBL(dataLib).GetBasicPremium("0", 3, "PremRateFloa1", 1, 1, 1, 1, 40, 500000, 2, 1, 0, "", noAddOn, noAddOn, noAddOn, "2026-04-01");
            string flotGross = new FlotPremCalcBL(dataLib).GetPremCalcStep(1, flotBase.Split(',')[0], 3, 25000, 0, 0, 0, "5_1_L_P", off, off);
            Console.WriteLine("Floater base premium (premium,premium 2,add-ons 1-3,service tax): " + flotBase);
            Console.WriteLine("Floater gross premium (gross,family,co-pay,voluntary,p1-p3): " + flotGross);

            // One member aged 40, sum insured 500000, one year.
            string indiBase = new IndiPremCalcBL(dataLib).GetIndiBasePrem(1, 1, 1, 1, 40, "500000", 0, off, off, off, off, off, off, "0_0_0", "0_0_0", "0_0_0", 0, 0, 0, "2026-04-01");
            string indiGross = new IndiPremCalcBL(dataLib).GetPremCalcStep(1, indiBase.Split(',')[0], 1, 25000, 0, 0, 0, "5_1_L_P", off, off, off, off, off, 1);
            Console.WriteLine("Individual base premium (base,p1-p3,premium 2,add-ons 1-3,entry load,rate,p4-p6): " + indiBase);
            Console.WriteLine("Individual gross premium (gross,family,co-pay,voluntary,p1-p6): " + indiGross);

            // One record saved and read back: a TPA contact.
            TPABL tpaBL = new TPABL(dataLib);
            int contID = (int)tpaBL.SaveTPAContant(new Dictionary<string, object> { { "TPAID", 1 }, { "ContName", "Claims desk" }, { "PhonNo", "022-4000" } })["TPAContID"];
            Console.WriteLine("TPA contact " + contID + " read back: " + tpaBL.GetTPAContant(contID).Rows[0]["ContName"]);
            dataLib.Dispose();
        }
    }
}
