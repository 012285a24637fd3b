/*
 * Works out premium figures for insurance quotes by sending parameters through lookup and company
 * bridges that the factory builds on one shared DataLib, and returns comma-joined strings.
 * GetExcludeServtaxPrem makes a single lookup. GetBasicPremium follows one of two paths. The
 * floater path prices the whole group from one rate table, adds three add-on premiums that
 * CalcAddOn stores in fields first, and applies multi-year rules. The other path prices each
 * member in turn and keeps a running total. CalculateParameter applies ten percentage adjustments
 * to a premium. All results and add-on values live in instance fields, so values can carry over
 * between calls on the same object, and both lookup methods dispose the DataLib when they finish.
 */
using System;
using System.Data;
using Bralerio.AppServices.IBridge.VMGold.NL;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using System.Linq;
namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    using Bralerio.AppServices.BridgeFactory.VMGold.NL;

    /// <summary>
    /// Holds the constructor's DataLib and a set of string and double fields that the methods fill
    /// as they build their results.
    /// </summary>
    public class GetFlotBasePremBL
    {
        /// <summary>
        /// Every bridge the factory creates in this class is built on this DataLib. Both public
        /// lookup methods dispose it in their finally blocks.
        /// </summary>
        private DataLib dataLibrary = null;
        /// <summary>
        /// Result buffer. It starts as a number, is turned into the final comma list and then
        /// returned, and it keeps its last value between calls.
        /// </summary>
        private string BasicPremium = string.Empty;
        private string[] strMember = null;
        /// <summary>
        /// Second premium slot in the floater result list. Because it is a field, it keeps its
        /// previous value (empty on a new instance) whenever a branch does not assign it. For
        /// example, a one-row single-year result with premium 1000 and no add-ons reads
        /// "1000,,0,0,0," followed by the service tax.
        /// </summary>
        private string Premium2 = string.Empty;
        /// <summary>
        /// Scratch value for a rate-table premium after the add-ons are added.
        /// </summary>
        private double FinalBasicPrem = 0;
        /// <summary>
        /// AddOnValue1 to AddOnValue3 are written only by CalcAddOn, one per add-on slot, and stay
        /// 0 until a lookup returns a row for that slot.
        /// </summary>
        private double AddOnValue1 = 0;
        private double AddOnValue2 = 0;
        private double AddOnValue3 = 0;
        /// <summary>
        /// Parts of the Para string that CalculateParameter is reading at the moment, split on '_'.
        /// </summary>
        private string[] strParam = null;
        private string ParaValue1 = string.Empty;
        private string ParaValue2 = string.Empty;
        private string ParaValue3 = string.Empty;
        private string ParaValue4 = string.Empty;
        private string ParaValue5 = string.Empty;
        private string ParaValue6 = string.Empty;
        private string ParaValue7 = string.Empty;
        private string ParaValue8 = string.Empty;
        private string ParaValue9 = string.Empty;
        private string ParaValue10 = string.Empty;
        /// <summary>
        /// Keeps the DataLib so the methods below can hand it to the bridge factory.
        /// </summary>
        public GetFlotBasePremBL(DataLib DataLibrary)
        {
            this.dataLibrary = DataLibrary;
        }
        /// <summary>
        /// Sends the premium and start date to the GETBASICPREMEXSERVETAX lookup and returns the
        /// BasicPrem column of its first row as a string, storing the same string in the
        /// BasicPremium field.
        /// </summary>
        public string GetExcludeServtaxPrem(string BasicPrem, string StartDate)
        {
            INLLookUpBridge iLookup = null;
            Parameters paramCol = null;
            DataTable dtQuotation = null;

            try
            {
                iLookup = BridgeFactory.GetLookupBridge(this.dataLibrary);            
                Parameter objParam1 = new Parameter("Prem", BasicPrem);
                Parameter objParam2 = new Parameter("StartDate", StartDate);
                paramCol = new Parameters();
                paramCol.Add(objParam1);
                paramCol.Add(objParam2);
                dtQuotation = iLookup.LookUpData(NLLookUpType.GETBASICPREMEXSERVETAX, paramCol);
                // An empty result table makes Rows[0] throw IndexOutOfRangeException, which the
                // catch below passes up unchanged.
                BasicPremium = Convert.ToString(dtQuotation.Rows[0]["BasicPrem"]);
                return BasicPremium;
            }
            catch
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the DataLib is disposed after every call to
                // this method.
                this.dataLibrary.Dispose();
            }
        }


        /// <summary>
        /// Returns a comma-joined string. On the floater path ("PremRateFloa1") it has six fields:
        /// premium with add-ons, Premium2, the three add-on values, and service tax. On failed
        /// checks it has six zeros. On the per-member path it holds the total, a 0, and each
        /// member's premium. Optional arguments default to a daily cash amount of "0" and
        /// SpeclPremYear 1.
        /// </summary>
        public string GetBasicPremium(string BasicPrem, int TotMemb, string PremRate, int ProdID, int PlanID, int ZoneID, int YearID, int Age, double Sum, int AdulMemb, int ChilMemb, double VoluDedu, string strMemb, string AddOn1, string AddOn2, string AddOn3, string WEDate,string DailyCashAmt="0",int SpeclPremYear=1)
        {
            INLLookUpBridge iLookup = null;
            Parameters paramCol = null;
            DataTable dtQuotation = null;
            DataTable dtQuotation2 = null;
            DataTable dtQuotation3 = null;
            DataTable dtQuotation4 = null;
            // Holds the product's MultYearCalc value, which picks between the "R" handling and the
            // discount-master handling below.
            string strMultyYCalc = string.Empty;
            string ServTax = string.Empty;
            double Premium = 0;
            // DiscAmt first holds the DiscOnTota flag read from the discount master, then holds
            // the discount in money.
            double DiscAmt = 0;
            double DiscPerc = 0;
            double Premium1=0;
            // Rate-table premium fetched at Age + 1. It stays 0 when that second lookup returns no
            // rows.
            double Prem2 = 0;
            string strPremium = string.Empty;
            //Premium
            string Premium_ = "";

            // Company bridge used only to read the product row that holds MultYearCalc.
            ICompanyBridge icmpBridge = null;
            try
            {
                // Exact, case-sensitive match. Any other PremRate value, including null, takes the
                // per-member path.
                if (PremRate == "PremRateFloa1")
                {
                    // A total member count of zero or less skips every lookup and returns six
                    // zeros.
                    if (TotMemb > 0)
                    {
                        iLookup = BridgeFactory.GetLookupBridge(this.dataLibrary);
                        Parameter objParam1 = new Parameter("ProdID", ProdID);
                        Parameter objParam2 = new Parameter("PlanID", PlanID);
                        Parameter objParam3 = new Parameter("ZoneID", ZoneID);
                        Parameter objParam4 = new Parameter("Age", Age);
                        Parameter objParam5 = new Parameter("Sum", Sum);
                        Parameter objParam6 = new Parameter("YearID", YearID);
                        Parameter objParam7 = new Parameter("AdulMemb", AdulMemb);
                        Parameter objParam8 = new Parameter("ChilMemb", ChilMemb);
                        Parameter objParam9 = new Parameter("Dedu", VoluDedu);
                        Parameter objParam10 = new Parameter("TotMemb", TotMemb);
                        Parameter objParam11 = new Parameter("WEDate", WEDate);
                        Parameter objParam12 = new Parameter("DailyCashAmt", DailyCashAmt);
                        
                        paramCol = new Parameters();
                        paramCol.Add(objParam1);
                        paramCol.Add(objParam2);
                        paramCol.Add(objParam3);
                        paramCol.Add(objParam4);
                        paramCol.Add(objParam5);
                        paramCol.Add(objParam6);
                        paramCol.Add(objParam7);
                        paramCol.Add(objParam8);
                        paramCol.Add(objParam9);
                        paramCol.Add(objParam10);
                        paramCol.Add(objParam11);
                        paramCol.Add(objParam12);
                        // One GETFLOATERPREMIUM lookup prices the whole group. Row 0 is the main
                        // premium, and row 1, when present, is a second premium that some branches
                        // use.
                        dtQuotation = iLookup.LookUpData(NLLookUpType.GETFLOATERPREMIUM, paramCol);

                        if (dtQuotation.Rows.Count > 0)
                        {
                            // Fills AddOnValue1 to AddOnValue3 before any branch reads them. It
                            // runs even when a branch later reports the add-ons as 0.
                            this.CalcAddOn(AddOn1, AddOn2, AddOn3, Age);

                            // Equals YearID == 1 with SpeclPremYear of 0 or 1. YearID 1 with
                            // SpeclPremYear 3 goes to the else branch and then to its
                            // SpeclPremYear > 1 part.
                            if ((YearID == 1 && SpeclPremYear ==1) || (YearID== 1 && SpeclPremYear==0))
                            {
                                strPremium = dtQuotation.Rows[0]["Premium"].ToString();
                                ServTax = dtQuotation.Rows[0]["ServTax"].ToString();

                                BasicPremium = Convert.ToString(strPremium);

                                // Example: premium 1000 with add-ons 150, 0 and 50 gives
                                // FinalBasicPrem 1200.
                                FinalBasicPrem = Convert.ToDouble(BasicPremium) + AddOnValue1 + AddOnValue2 + AddOnValue3;
                                BasicPremium = Convert.ToString(FinalBasicPrem);
                                // With only one row, Premium2 is not assigned here and keeps its
                                // earlier value.
                                if (dtQuotation.Rows.Count > 1)
                                {
                                    Premium2 = dtQuotation.Rows[1]["Premium"].ToString();
                                    //Modified on June2007
                                    FinalBasicPrem = Convert.ToDouble(Premium2) + AddOnValue1 + AddOnValue2 + AddOnValue3;
                                    Premium2 = Convert.ToString(FinalBasicPrem);
                                }

                                // Joins the six fields in fixed order. Callers read them by
                                // position.
                                BasicPremium = Convert.ToString(BasicPremium + "," + Premium2 + "," + AddOnValue1.ToString() + "," + AddOnValue2.ToString() + "," + AddOnValue3.ToString() + "," + ServTax);
                            }
                            else
                            {
                                // When SpeclPremYear is above 1, the discount row is chosen by
                                // SpeclPremYear. The else branch handles SpeclPremYear of 1 or
                                // less with YearID other than 1, and chooses by YearID.
                                if(SpeclPremYear>1)
                                {
                                    dtQuotation2 = new DataTable();
                                icmpBridge = BridgeFactory.GetCompanyBridge(this.dataLibrary);
                                // Reads the product by its ID passed as text. An empty product
                                // table makes Rows[0] throw.
                                dtQuotation2 = icmpBridge.GetProdListByProdID(Convert.ToString(ProdID));
                                    strMultyYCalc = dtQuotation2.Rows[0]["MultYearCalc"].ToString();
                                    ServTax = dtQuotation.Rows[0]["ServTax"].ToString();

                                    // Exact match on "R". Any other value, including an empty
                                    // string, goes to the discount-master branch.
                                    if (strMultyYCalc == "R")
                                    {
                                        strPremium = dtQuotation.Rows[0]["Premium"].ToString();
                                        // Premium2 gets the row 0 premium without add-ons.
                                        Premium2 = strPremium;
                                        if (dtQuotation.Rows.Count > 1)
                                        {
                                            BasicPremium = Convert.ToString(Convert.ToDouble(dtQuotation.Rows[1]["Premium"].ToString()) + AddOnValue1 + AddOnValue2 + AddOnValue3);
                                        }

                                        // The value returned in this branch comes from this line:
                                        // row 0 plus the three add-ons. For example, 1000 plus
                                        // add-ons totaling 200 gives "1200,1000,…".
                                        strPremium = dtQuotation.Rows[0]["Premium"].ToString();
                                        BasicPremium = Convert.ToString(Convert.ToDouble(strPremium) + AddOnValue1 + AddOnValue2 + AddOnValue3);

                                        //if Revert then Premium2 and Premium both are same
                                        BasicPremium = Convert.ToString(BasicPremium + "," + Premium2 + "," + AddOnValue1.ToString() + "," + AddOnValue2.ToString() + "," + AddOnValue3.ToString() + "," + ServTax);
                                    }
                                    else
                                    {
                                        //COMPANY MASTER
                                        iLookup = BridgeFactory.GetLookupBridge(this.dataLibrary);
                                        Parameter objParam23 = new Parameter("ProdID", ProdID);
                                        paramCol = new Parameters();
                                        paramCol.Add(objParam23);
                                        // The discount master is looked up by product only. Its
                                        // rows are then filtered by number of years below.
                                        dtQuotation3 = iLookup.LookUpData(NLLookUpType.GETDISCOFFERMASTER, paramCol);
                                        if (dtQuotation3.Rows.Count > 0)
                                        {
                                            if (dtQuotation.Rows.Count > 0)
                                            {
                                                strPremium = dtQuotation.Rows[0]["Premium"].ToString();
                                                ServTax = dtQuotation.Rows[0]["ServTax"].ToString();
                                                // DiscOnTota is read as an integer flag. A value of
                                                // 1 picks the branch that prices over several years
                                                // before discounting. Any other value discounts the
                                                // single-year premium.
                                                DiscAmt = Convert.ToInt32(dtQuotation3.Rows[0]["DiscOnTota"]);
                                                // DataTable.Select with the filter "NoofYear=N"
                                                // picks the discount row for SpeclPremYear. If no
                                                // row matches, drs[0] throws
                                                // IndexOutOfRangeException.
                                                System.Data.DataRow[] drs = dtQuotation3.Select("NoofYear=" + (SpeclPremYear).ToString());
                                             DiscPerc = Convert.ToDouble(drs[0]["Discount"]);
                                                if (DiscAmt == 1)
                                                {
                                                    Parameter objParam13 = new Parameter("ProdID", ProdID);
                                                    Parameter objParam14 = new Parameter("PlanID", PlanID);
                                                    Parameter objParam15 = new Parameter("ZoneID", ZoneID);
                                                    // Same parameters as the first rate lookup except
                                                    // the age, which is one higher. Row 0 of that result
                                                    // becomes Prem2.
                                                    Parameter objParam16 = new Parameter("Age", Age + 1);
                                                    Parameter objParam17 = new Parameter("Sum", Sum);
                                                    Parameter objParam18 = new Parameter("YearID", YearID);
                                                    Parameter objParam19 = new Parameter("AdulMemb", AdulMemb);
                                                    Parameter objParam20 = new Parameter("ChilMemb", ChilMemb);
                                                    Parameter objParam21 = new Parameter("Dedu", VoluDedu);
                                                    Parameter objParam22 = new Parameter("TotMemb", TotMemb);
                                                    Parameter objParam24 = new Parameter("WEDate", WEDate);
                                                    Parameter objParam25 = new Parameter("DailyCashAmt", DailyCashAmt);
                                                    paramCol = new Parameters();
                                                    paramCol.Add(objParam13);
                                                    paramCol.Add(objParam14);
                                                    paramCol.Add(objParam15);
                                                    paramCol.Add(objParam16);
                                                    paramCol.Add(objParam17);
                                                    paramCol.Add(objParam18);
                                                    paramCol.Add(objParam19);
                                                    paramCol.Add(objParam20);
                                                    paramCol.Add(objParam21);
                                                    paramCol.Add(objParam22);
                                                    paramCol.Add(objParam24);
                                                    paramCol.Add(objParam25);
                                                    dtQuotation4 = iLookup.LookUpData(NLLookUpType.GETFLOATERPREMIUM, paramCol);
                                                    if (dtQuotation4.Rows.Count > 0)
                                                    {
                                                        Prem2 = Convert.ToDouble(dtQuotation4.Rows[0]["Premium"]);
                                                    }
                                                    // With YearID 2, the total is this year's premium
                                                    // plus the next-age premium. Any other YearID
                                                    // multiplies this year's premium by YearID, so
                                                    // YearID 1 leaves it as it is.
                                                    if (YearID == 2)
                                                    {
                                                        Premium1 = Convert.ToDouble(strPremium) + Prem2;

                                                    }
                                                    else
                                                    {
                                                        Premium1 = Convert.ToDouble(strPremium) * YearID;
                                                    }
                                                    // Example: 1000 + 1100 = 2100 at 10% gives DiscAmt
                                                    // 210 and Premium 1890. Add-ons of 200 make 2090.
                                                    DiscAmt = ((Premium1 * DiscPerc) / 100);
                                                    Premium = (Premium1 - DiscAmt);
                                                    BasicPremium = Convert.ToString(Premium + (AddOnValue1 + AddOnValue2 + AddOnValue3));
                                                    // Math.Round with two digits uses midpoint-to-even
                                                    // rounding. The rounded value goes back through a
                                                    // string before the list is joined.
                                                    BasicPremium = Convert.ToString(Math.Round(Convert.ToDouble(BasicPremium), 2));
                                                  BasicPremium = Convert.ToString(BasicPremium + "," + Premium2 + "," + AddOnValue1.ToString() + "," + AddOnValue2.ToString() + "," + AddOnValue3.ToString() + "," + ServTax);
                                                }
                                                else
                                                {
                                                    // Parsing and re-formatting only normalizes the
                                                    // text. In this branch the premium is not multiplied
                                                    // by the number of years. For example, 1000 at 5%
                                                    // becomes 950 plus add-ons.
                                                    strPremium = Convert.ToString(Convert.ToDouble(strPremium));
                                                    DiscAmt = ((Convert.ToDouble(strPremium) * DiscPerc) / 100);
                                                    Premium = (Convert.ToDouble(strPremium) - DiscAmt);
                                                    BasicPremium = Convert.ToString(Premium + (AddOnValue1 + AddOnValue2 + AddOnValue3));
                                                    BasicPremium = Convert.ToString(Math.Round(Convert.ToDouble(BasicPremium), 2));
                                                    BasicPremium = Convert.ToString(BasicPremium + "," + Premium2 + "," + AddOnValue1.ToString() + "," + AddOnValue2.ToString() + "," + AddOnValue3.ToString() + "," + ServTax );
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (dtQuotation.Rows.Count > 0)
                                            {
                                                // With no discount master rows, the raw premium
                                                // comes back and the add-on fields are zero.
                                                BasicPremium = dtQuotation.Rows[0]["Premium"].ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + ServTax;
                                            }
                                            else
                                            {
                                                BasicPremium = 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                        // Replaced at once by the product table on the next line.
                                        dtQuotation2 = new DataTable();
                                icmpBridge = BridgeFactory.GetCompanyBridge(this.dataLibrary);
                                dtQuotation2 = icmpBridge.GetProdListByProdID(Convert.ToString(ProdID));
                                    strMultyYCalc = dtQuotation2.Rows[0]["MultYearCalc"].ToString();
                                    // ServTax is set here as well, so the no-discount-master
                                    // branch below reports the tax from row 0.
                                    ServTax = dtQuotation.Rows[0]["ServTax"].ToString();
                                    if (strMultyYCalc == "R")
                                    {
                                        // The premium with add-ons is that of the multi-year rate
                                        // row 1 when one exists, else that of row 0.
                                        strPremium = dtQuotation.Rows[0]["Premium"].ToString();
                                        // As in the SpeclPremYear branch, Premium2 is the row 0
                                        // premium without add-ons.
                                        Premium2 = strPremium;
                                        BasicPremium = Convert.ToString(Convert.ToDouble(strPremium) + AddOnValue1 + AddOnValue2 + AddOnValue3);
                                        if (dtQuotation.Rows.Count > 1)
                                        {
                                            BasicPremium = Convert.ToString(Convert.ToDouble(dtQuotation.Rows[1]["Premium"].ToString()) + AddOnValue1 + AddOnValue2 + AddOnValue3);
                                        }

                                        BasicPremium = Convert.ToString(BasicPremium + "," + Premium2 + "," + AddOnValue1.ToString() + "," + AddOnValue2.ToString() + "," + AddOnValue3.ToString() + "," + ServTax);

                                    }
                                    else
                                    {
                                        //COMPANY MASTER
                                        iLookup = BridgeFactory.GetLookupBridge(this.dataLibrary);
                                        Parameter objParam23 = new Parameter("ProdID", ProdID);
                                        paramCol = new Parameters();
                                        paramCol.Add(objParam23);
                                        // Same discount-master lookup as above. This time the
                                        // discount row is chosen by YearID instead of
                                        // SpeclPremYear.
                                        dtQuotation3 = iLookup.LookUpData(NLLookUpType.GETDISCOFFERMASTER, paramCol);
                                        if (dtQuotation3.Rows.Count > 0)
                                        {
                                            if (dtQuotation.Rows.Count > 0)
                                            {
                                                strPremium = dtQuotation.Rows[0]["Premium"].ToString();
                                            
                                            ServTax = dtQuotation.Rows[0]["ServTax"].ToString();
                                            DiscAmt = Convert.ToInt32(dtQuotation3.Rows[0]["DiscOnTota"]);
                                        // Selects the discount percentage for YearID. A missing
                                        // NoofYear row makes drs[0] throw.
                                        System.Data.DataRow[] drs = dtQuotation3.Select("NoofYear=" + (YearID).ToString());
                                                DiscPerc = Convert.ToDouble(drs[0]["Discount"]);
                                                if (DiscAmt == 1)
                                                {
                                                    Parameter objParam13 = new Parameter("ProdID", ProdID);
                                                    Parameter objParam14 = new Parameter("PlanID", PlanID);
                                                    Parameter objParam15 = new Parameter("ZoneID", ZoneID);
                                                    // Next-age rate lookup, which supplies Prem2 for the
                                                    // YearID == 2 total.
                                                    Parameter objParam16 = new Parameter("Age", Age+1);
                                                    Parameter objParam17 = new Parameter("Sum", Sum);
                                                    Parameter objParam18 = new Parameter("YearID", YearID);
                                                    Parameter objParam19 = new Parameter("AdulMemb", AdulMemb);
                                                    Parameter objParam20 = new Parameter("ChilMemb", ChilMemb);
                                                    Parameter objParam21 = new Parameter("Dedu", VoluDedu);
                                                    Parameter objParam22 = new Parameter("TotMemb", TotMemb);
                                                    Parameter objParam24 = new Parameter("WEDate", WEDate);
                                                    Parameter objParam25 = new Parameter("DailyCashAmt", DailyCashAmt);
                                                    paramCol = new Parameters();
                                                    paramCol.Add(objParam13);
                                                    paramCol.Add(objParam14);
                                                    paramCol.Add(objParam15);
                                                    paramCol.Add(objParam16);
                                                    paramCol.Add(objParam17);
                                                    paramCol.Add(objParam18);
                                                    paramCol.Add(objParam19);
                                                    paramCol.Add(objParam20);
                                                    paramCol.Add(objParam21);
                                                    paramCol.Add(objParam22);
                                                    paramCol.Add(objParam24);
                                                    paramCol.Add(objParam25);                                                    
                                                    dtQuotation4 = iLookup.LookUpData(NLLookUpType.GETFLOATERPREMIUM, paramCol);
                                                    if (dtQuotation4.Rows.Count > 0)
                                                    {
                                                        Prem2 = Convert.ToDouble(dtQuotation4.Rows[0]["Premium"]);
                                                    }
                                                    if (YearID == 2)
                                                    {
                                                        Premium1 = Convert.ToDouble(strPremium) + Prem2;

                                                    }
                                                    else
                                                    {
                                                        Premium1 = Convert.ToDouble(strPremium) * YearID;
                                                    }
                                                    // Same discount arithmetic as the SpeclPremYear
                                                    // branch: the percentage of the multi-year total is
                                                    // subtracted, then the add-ons are added.
                                                    DiscAmt = ((Premium1 * DiscPerc) / 100);
                                                    Premium = (Premium1 - DiscAmt);
                                                    BasicPremium = Convert.ToString(Premium + (AddOnValue1 + AddOnValue2 + AddOnValue3));
                                                    BasicPremium = Convert.ToString(Math.Round(Convert.ToDouble(BasicPremium), 2));
                                                   BasicPremium = Convert.ToString(BasicPremium + "," + Premium2 + "," + AddOnValue1.ToString() + "," + AddOnValue2.ToString() + "," + AddOnValue3.ToString() + "," + ServTax);
                                                }
                                                else
                                                {
                                                    // Unlike the matching SpeclPremYear branch, this one
                                                    // multiplies by YearID first. Example: 1000 × 3 =
                                                    // 3000 at 10% gives 2700 plus add-ons.
                                                    strPremium = Convert.ToString(Convert.ToDouble(strPremium)*YearID);
                                                    DiscAmt = (((Convert.ToDouble(strPremium) * DiscPerc) / 100));
                                                    Premium =  (Convert.ToDouble(strPremium) - DiscAmt);
                                                    BasicPremium = Convert.ToString(Premium + (AddOnValue1 + AddOnValue2 + AddOnValue3));
                                                    BasicPremium = Convert.ToString(Math.Round(Convert.ToDouble(BasicPremium), 2));
                                                    BasicPremium = Convert.ToString(BasicPremium + "," + Premium2 + "," + AddOnValue1.ToString() + "," + AddOnValue2.ToString() + "," + AddOnValue3.ToString() + "," + ServTax);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (dtQuotation.Rows.Count > 0)
                                            {
                                               
                                                BasicPremium = dtQuotation.Rows[0]["Premium"].ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + ServTax;
                                            }
                                            else
                                            {
                                                BasicPremium = 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString(); 
                                            }
                                        }

                                    }
                                } 
                            }
                           
                        }
                        else
                        {
                            // The rate lookup returned no rows, so the result is six zeros.
                            BasicPremium = 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString();
                        }
                    }
                    else
                    {
                        BasicPremium = 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString();
                    }
                }
                else
                {

                    // Running total for the per-member path starts at "0" and is written back as
                    // text after each member.
                    BasicPrem = Convert.ToString(0);
                    // Passed as TotMemb so each lookup prices the member at its position: 1 for
                    // the first entry, 2 for the second, and so on.
                    int counter = 1;
                    // strMemb must not be null. An empty string returns six zeros. Entries are
                    // separated by '|', and each entry has comma fields for age, deductible, and
                    // for product 77 a third flag.
                    if (strMemb != string.Empty)
                    {
                        strMember = strMemb.Split('|');
                        // Drops the last piece from the split. Example: "35,0,1|8,0,0|" splits
                        // into three pieces, the last one empty, leaving two members. Without a
                        // trailing '|', the last real member is dropped.
                        strMember = strMember.Take(strMember.Count() - 1).ToArray();
                        foreach (string part in strMember)
                        {
                            string[] strValue = null;
                            strValue = part.Split(',');
                            // Age and VoluDedu are overwritten for each member. The deductible
                            // must parse as an integer.
                            Age = Convert.ToInt32(strValue[0]);
                            VoluDedu = Convert.ToInt32(strValue[1]);

                            iLookup = BridgeFactory.GetLookupBridge(this.dataLibrary);
                            Parameter objParam1 = new Parameter("ProdID", ProdID);
                            Parameter objParam2 = new Parameter("PlanID", PlanID);
                            Parameter objParam3 = new Parameter("ZoneID", ZoneID);
                            Parameter objParam4 = new Parameter("Age", Age);
                            Parameter objParam5 = new Parameter("Sum", Sum);
                            Parameter objParam6 = new Parameter("YearID", YearID);
                            Parameter objParam7 = new Parameter("AdulMemb", AdulMemb);
                            Parameter objParam8 = new Parameter("ChilMemb", ChilMemb);
                            Parameter objParam9 = new Parameter("Dedu", VoluDedu);
                            Parameter objParam10 = new Parameter("TotMemb", counter);
                            Parameter objParam11 = new Parameter("WEDate", WEDate);
                            Parameter objParam12 = new Parameter("DailyCashAmt", DailyCashAmt);
                            paramCol = new Parameters();
                            paramCol.Add(objParam1);
                            paramCol.Add(objParam2);
                            paramCol.Add(objParam3);
                            paramCol.Add(objParam4);
                            paramCol.Add(objParam5);
                            paramCol.Add(objParam6);
                            paramCol.Add(objParam7);
                            paramCol.Add(objParam8);
                            paramCol.Add(objParam9);
                            paramCol.Add(objParam10);
                            paramCol.Add(objParam11);
                            paramCol.Add(objParam12);
                            dtQuotation = iLookup.LookUpData(NLLookUpType.GETFLOATERPREMIUM, paramCol);

                            if (dtQuotation.Rows.Count > 0)
                            {
                                string MembPremium = dtQuotation.Rows[0]["Premium"].ToString();

                                double BasicPrem1 = 0;

                                // Only for product 77 is the third field read. When it is "1", the
                                // member's premium is halved in decimal, so 1501 becomes 750.5. An
                                // entry with fewer than three fields throws here.
                                if (ProdID == 77)
                                {
                                    if (strValue[2] == "1")
                                    {
                                        //Female
                                        decimal Res = Convert.ToDecimal(MembPremium);
                                        Res = Res / 2;
                                        MembPremium = Convert.ToString(Res);
                                    }
                                }


                                if (BasicPrem != "")
                                {
                                    BasicPrem1 = Convert.ToDouble(BasicPrem);
                                    // Example: members priced 1000 and 600 give "1000,0,1000"
                                    // after the first and "1600,0,1000,600" after the second.
                                    double res = Convert.ToDouble(BasicPrem1) + Convert.ToDouble(MembPremium);
                                    BasicPremium = Convert.ToString(res);
                                    BasicPrem = Convert.ToString(BasicPremium);

                                    if (string.IsNullOrEmpty(Premium_))
                                        Premium_ = MembPremium;
                                    else
                                        Premium_ = Premium_ + "," + MembPremium;

                                    // The number of fields grows with the number of members: the
                                    // total, a literal 0, then one premium per member in entry
                                    // order.
                                    BasicPremium = BasicPremium + "," + 0.ToString() + "," + Premium_ ;
                                }
                                else
                                {
                                    BasicPremium = Convert.ToString(MembPremium) + "," + 0.ToString();
                                }

                            }
                            else
                            {
                                // Only the returned string is reset here. BasicPrem and Premium_
                                // keep their totals, so a later member with rows rebuilds the list
                                // from them.
                                BasicPremium = 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString();
                            }
                            counter++;
                        }
                    }
                    else
                    {
                        BasicPremium = 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString() + "," + 0.ToString();
                    }

                }
                // Whichever assignment ran last decides the result. On the per-member path that is
                // the last member's step.
                return BasicPremium;

            }

            catch
            {
                throw;
            }

            finally
            {
                // Disposes the DataLib whether the method returns or throws.
                this.dataLibrary.Dispose();
            }

        }


        /// <summary>
        /// Each AddOn string is split on '_' into add-on ID, sum, rate, adult count and child
        /// count, so "3_100000_2_2_1" gives ID 3, Sum "100000", Rate 2, two adults and one child.
        /// All five parts must be present and every part except the sum must parse as an integer.
        /// An ID of 0 skips the lookup. Otherwise row 0's Premium from GETADDONPREMQUOT is stored
        /// in the matching AddOnValue field. A skipped slot or an empty result leaves the earlier
        /// value in place.
        /// </summary>
        private void CalcAddOn(string AddOn1, string AddOn2, string AddOn3, int Age)
        {
            DataTable dt = null;
            string[] StrValue = null;
            int Rate = 0;
            int Addon = 0;
            string Sum = string.Empty;
            double Premium = 0;
            int AdulMemb = 0;
            int ChilMemb = 0;

            try
            {
                // Loop index i picks the AddOn string and the AddOnValue field it writes, in step.
                for (int i = 1; i <= 3; i++)
                {
                    if (i == 1)
                    {
                        StrValue = AddOn1.Split('_');
                    }
                    if (i == 2)
                    {
                        StrValue = AddOn2.Split('_');
                    }
                    if (i == 3)
                    {
                        StrValue = AddOn3.Split('_');
                    }

                    Addon = Convert.ToInt32(StrValue[0]);
                    Sum = StrValue[1];
                    Rate = Convert.ToInt32(StrValue[2]);
                    AdulMemb = Convert.ToInt32(StrValue[3]);
                    ChilMemb = Convert.ToInt32(StrValue[4]);

                    if (Addon != 0)
                    {
                        INLLookUpBridge iLookup = null;
                        Parameters paramCol = null;
                        iLookup = BridgeFactory.GetLookupBridge(this.dataLibrary);
                        Parameter objParam1 = new Parameter("Rate", Rate);
                        Parameter objParam2 = new Parameter("AddonID", Addon);
                        Parameter objParam3 = new Parameter("Age", Age);
                        // Sum is passed as the raw text from the AddOn string, not converted.
                        Parameter objParam4 = new Parameter("Sum", Sum);
                        Parameter objParam5 = new Parameter("AdulMemb", AdulMemb);
                        Parameter objParam6 = new Parameter("ChilMemb", ChilMemb);

                        paramCol = new Parameters();
                        paramCol.Add(objParam1);
                        paramCol.Add(objParam2);
                        paramCol.Add(objParam3);
                        paramCol.Add(objParam4);
                        paramCol.Add(objParam5);
                        paramCol.Add(objParam6);

                        dt = iLookup.LookUpData(NLLookUpType.GETADDONPREMQUOT, paramCol);

                        if (dt.Rows.Count > 0)
                        {
                            Premium = Convert.ToDouble(dt.Rows[0]["Premium"]);
                            if (i == 1)
                            {
                                AddOnValue1 = Premium;
                            }
                            if (i == 2)
                            {
                                AddOnValue2 = Premium;
                            }
                            if (i == 3)
                            {
                                AddOnValue3 = Premium;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrowing with throw ex starts the exception's stack trace at this method.
                throw ex;
            }
            finally
            {

            }
        }
        //Calculates parameter1 to parameter10

        public string CalculateParameter(double Premium, string Para1, string Para2, string Para3, string Para4, string Para5, string Para6, string Para7, string Para8, string Para9, string Para10,int ProdID)
        {
          
            
            double Per = 0;
            string Type = string.Empty;
            double calc = 0;
            double premi = 0;
            string Prm = string.Empty;
            // Keeps slot 5's percentage so product 155 can apply it again to a different base.
            double PremForParam5 = 0;
            try
            {
               for (int i = 1; i <= 10; i++)
               {
                   if (i == 1)
                   {
                       strParam = (Para1.Split('_'));
                   }
                   if (i == 2)
                   {
                       strParam = (Para2.Split('_'));
                   }
                   if (i == 3)
                   {
                       strParam = (Para3.Split('_'));
                   }
                   if (i == 4)
                   {
                       strParam = (Para4.Split('_'));
                   }
                   if (i == 5)
                   {
                       strParam = (Para5.Split('_'));
                   }
                   if (i == 6)
                   {
                       strParam = (Para6.Split('_'));
                   }
                   if (i == 7)
                   {
                       strParam = (Para7.Split('_'));
                   }
                   if (i == 8)
                   {
                       strParam = (Para8.Split('_'));
                   }
                   if (i == 9)
                   {
                       strParam = (Para9.Split('_'));
                   }
                   if (i == 10)
                   {
                       strParam = (Para10.Split('_'));
                   }

                   // Each Para string needs at least two '_' parts, and three when the flag is
                   // "1".
                   if (strParam[1] == "1")
                   {
                       Per = Convert.ToDouble(strParam[0]);
                       Type = (strParam[2]);
                       if (i == 5)
                       {
                           PremForParam5 = Per;
                       }
                       // Example: Premium 5000 with "10_1_L" gives calc 500 and the slot "500".
                       // With "10_1_X" the slot becomes "-500".
                       calc = ((Premium * Per) / 100);
                       if (i == 1)
                       {
                           if (Type == "L")
                           {
                               ParaValue1 = Convert.ToString(calc);
                           }
                           else
                           {
                               ParaValue1 = Convert.ToString(calc * -1);
                           }
                       }
                       if (i == 2)
                       {
                           if (Type == "L")
                           {
                               ParaValue2 = Convert.ToString(calc);
                           }
                           else
                           {
                               ParaValue2 = Convert.ToString(calc * -1);
                           }

                       }
                       if (i == 3)
                       {
                           if (Type == "L")
                           {
                               ParaValue3 = Convert.ToString(calc);
                           }
                           else
                           {
                               ParaValue3 = Convert.ToString(calc * -1);
                           }
                       }

                       if (i == 4)
                       {
                           if (Type == "L")
                           {
                               ParaValue4 = Convert.ToString(calc);
                           }
                           else
                           {
                               ParaValue4 = Convert.ToString(calc * -1);
                           }
                       }
                       if (i == 5)
                       {
                           if (Type == "L")
                           {
                               ParaValue5 = Convert.ToString(calc);
                           }
                           else
                           {
                               ParaValue5 = Convert.ToString(calc * -1);
                           }
                       }
                       if (i == 6)
                       {
                           if (Type == "L")
                           {
                               ParaValue6 = Convert.ToString(calc);
                           }
                           else
                           {
                               ParaValue6 = Convert.ToString(calc * -1);
                           }
                       }

                       if (i == 7)
                       {
                           if (Type == "L")
                           {
                               ParaValue7 = Convert.ToString(calc);
                           }
                           else
                           {
                               ParaValue7 = Convert.ToString(calc * -1);
                           }
                       }
                       if (i == 8)
                       {
                           if (Type == "L")
                           {
                               ParaValue8 = Convert.ToString(calc);
                           }
                           else
                           {
                               ParaValue8 = Convert.ToString(calc * -1);
                           }
                       }

                       if (i == 9)
                       {
                           if (Type == "L")
                           {
                               ParaValue9 = Convert.ToString(calc);
                           }
                           else
                           {
                               ParaValue9 = Convert.ToString(calc * -1);
                           }
                       }
                       if (i == 10)
                       {
                           if (Type == "L")
                           {
                               ParaValue10 = Convert.ToString(calc);
                           }
                           else
                           {
                               ParaValue10 = Convert.ToString(calc * -1);
                           }
                       }

                   }
                   else if (strParam[1] == "0")
                   {
                       // A flag of "0" sets the slot to "0" even if an earlier call left a value
                       // there.
                       if (i ==1)
                       {
                           ParaValue1 = Convert.ToString(0); 
                       }
                       if (i==2)
                       {
                           ParaValue2 = Convert.ToString(0);
                       }
                       if (i==3)
                       {
                           ParaValue3 = Convert.ToString(0);
                       }
                       if (i==4)
                       {
                           ParaValue4 = Convert.ToString(0);
                       }
                       if (i==5)
                       {
                           ParaValue5 = Convert.ToString(0);
                       }
                       if (i==6)
                       {
                           ParaValue6 = Convert.ToString(0);
                       }
                       if (i==7)
                       {
                           ParaValue7 = Convert.ToString(0);
                       }
                       if (i==8)
                       {
                           ParaValue8 = Convert.ToString(0);
                       }
                       if (i==9)
                       {
                           ParaValue9 = Convert.ToString(0);
                       }
                       if (i==10)
                       {
                           ParaValue10 = Convert.ToString(0);
                       }
                   }

                }

               // For product 155, slot 7 is added first. Slot 5's percentage is then taken of that
               // subtotal instead of the base premium, and its sign from the type is dropped. The
               // rest are added after rounding. Example: Premium 10000, slot 7 +1000 gives 11000.
               // A 5% slot 5 becomes 550, leaving 10450.
               if (ProdID == 155)
               {
                   premi = Premium + Convert.ToDouble(ParaValue7);
                   //applying discount
                   if (ParaValue5 != "0")
                   {
                       ParaValue5 = Convert.ToString((premi * PremForParam5) / 100);
                       premi = Convert.ToDouble(premi - Convert.ToDouble(ParaValue5));
                   }
                   // Math.Round rounds halves to even, so 10450.5 becomes 10450. Convert.ToInt32
                   // throws OverflowException for totals beyond the int range. Slots 1 to 4, 6 and
                   // 8 to 10 are added after rounding and are not rounded.
                   premi = Convert.ToDouble(Convert.ToInt32(Math.Round(premi)));
                   premi = premi + Convert.ToDouble(ParaValue1) + Convert.ToDouble(ParaValue2) + Convert.ToDouble(ParaValue3) + Convert.ToDouble(ParaValue4) + Convert.ToDouble(ParaValue6) + Convert.ToDouble(ParaValue8) + Convert.ToDouble(ParaValue9) + Convert.ToDouble(ParaValue10);
               }
               else
               {
                   // For other products, all ten signed slot values are added to Premium
                   // unrounded. Example: 5000 + 500 − 250 = 5250.
                   premi = Premium + (Convert.ToDouble(ParaValue1) + Convert.ToDouble(ParaValue2) + Convert.ToDouble(ParaValue3) + Convert.ToDouble(ParaValue4) + Convert.ToDouble(ParaValue5) + Convert.ToDouble(ParaValue6) + Convert.ToDouble(ParaValue7) + Convert.ToDouble(ParaValue8) + Convert.ToDouble(ParaValue9) + Convert.ToDouble(ParaValue10));
               }
               // The input Premium sits in the sixth field, between slot 4 and slot 5, so callers
               // reading by position must skip it. For product 155, slot 5 here holds the
               // recomputed positive amount.
               Prm = premi.ToString() + "," + ParaValue1 + "," + ParaValue2 + "," + ParaValue3 + "," + ParaValue4 + "," + Premium.ToString() + "," + ParaValue5 + "," + ParaValue6 + "," + ParaValue7 + "," + ParaValue8 + "," + ParaValue9 + "," + ParaValue10;
               return Prm;
            }
                
            catch
            {
                throw;
            }

            finally
            {
            }

        }

    }
}
