/*
 * Computes a floater premium breakdown by running the calculation steps configured for a product
 * over a base premium. GetPremCalcStep reads the step rows through the lookup bridge. For each row
 * it builds an input amount from the row's ApplOn list and hands it to CalculationSteps, which
 * dispatches on the activity ID to the parameter, voluntary deductible, co-payment or family
 * discount routine. Each routine writes its amount into the next empty slot among strPrem2,
 * strPrem3 and strPrem4, so later rows can add or subtract earlier results, and also into its own
 * result field. FinalGrossPremCalculation then combines the base premium with those result fields
 * into the comma-separated string that GetPremCalcStep returns.
 */
using System;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BridgeFactory.VMGold.NL;
using Bralerio.AppServices.IBridge.VMGold.NL;
using Bralerio.Shared.VMGold.NL;
using System.Data.SqlClient;
using System.Data;
using System.Linq;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Keeps intermediate results in instance fields that its private step methods share, so the
    /// order of the step rows decides which slot each amount lands in; nothing in the class clears
    /// the slot and result fields, so a second call on the same instance sees the values left by
    /// the first.
    /// </summary>
    public class FlotPremCalcBL
    {
        #region Variable Declaration

        /// <summary>
        /// Data access context handed to the bridge factory each time a lookup or company bridge is
        /// created.
        /// </summary>
        private DataLib dataLibrary = null;

        /// <summary>
        /// strPrem1 holds the caller's base premium, which a step names as slot "1".
        /// </summary>
        private string ProductID = string.Empty;
        private string strPrem1 = string.Empty;
        /// <summary>
        /// Slot "2": receives the first amount computed by any of the four step routines; an empty
        /// string marks it as free, and the second ApplOn token of a row is applied only while this
        /// is non-empty.
        /// </summary>
        private string strPrem2 = string.Empty;
        /// <summary>
        /// Slot "3": receives the next computed amount once slot 2 is taken; the third ApplOn token
        /// of a row is applied only while this is non-empty.
        /// </summary>
        private string strPrem3 = string.Empty;
        /// <summary>
        /// Receives every step amount after slots 2 and 3 are filled, each new one replacing the
        /// last; no ApplOn token selects it.
        /// </summary>
        private string strPrem4 = string.Empty;
        private string strFamiDisc = string.Empty;
        /// <summary>
        /// Result of FinalGrossPremCalculation in the form
        /// net,family,co-pay,deductible,param1,param2,param3, with the three parameter parts as
        /// absolute values; this is what GetPremCalcStep returns.
        /// </summary>
        private string GrossPrem = string.Empty;
        public string strPrem = string.Empty;
        /// <summary>
        /// Family, co-payment and voluntary deductible discount amounts, each a decimal string set
        /// by its own step; FinalGrossPremCalculation reads an empty string as 0 and subtracts the
        /// rest.
        /// </summary>
        public string FamiDiscPrem = string.Empty;
        public string CoPayPrem = string.Empty;
        public string VoluDeduPrem = string.Empty;
        public string ParamPrem = string.Empty;
        public int chkparamid = 0;

        /// <summary>
        /// Tokens of the parameter string CalculateParameter is currently parsing, read as value,
        /// flag, sign and type.
        /// </summary>
        private string[] strParam = null;
        /// <summary>
        /// Signed parameter amounts for Para1 to Para3: positive when the sign token is "L",
        /// negative for any other sign, "0" when the flag token is "0", and empty until set.
        /// </summary>
        private string ParaValue1 = string.Empty;
        private string ParaValue2 = string.Empty;
        private string ParaValue3 = string.Empty;

        #endregion

        #region PremCalculator
        ///<summary>
        ///Constructor of Premium Calculator Bussiness Logic
        ///</summary>
        public FlotPremCalcBL(DataLib DataLibrary)
        {
            dataLibrary = DataLibrary;
        }

        /// <summary>
        /// GetPremCalcStep used for the premium calculation
        /// </summary>
        public string GetPremCalcStep(int ProdID, string strPrem, int TotMemb, int VoluDedu, int CoPay, float ParaValue, int chkParam, string Para1, string Para2, string Para3)
        {
            INLLookUpBridge objLookUp = null;
            Parameters parmst = null;
            string[] strSteps = null;
            DataTable dtObj = null;
            double FinalPrem = 0;
            try
            {
                // Copies the base premium to the field so that a later ApplOn token "1" can add
                // it; a first token of "1" or "1G" reads the strPrem argument directly instead.
                strPrem1 = strPrem;
                objLookUp = Bralerio.AppServices.BridgeFactory.VMGold.NL.BridgeFactory.GetLookupBridge(dataLibrary);

                Parameter param1 = new Parameter("ProdID", Convert.ToInt32(ProdID));

                parmst = new Parameters();
                parmst.Add(param1);

                // Each row gives an activity ID and an ApplOn list such as "1,-2"; rows are
                // processed in the order the lookup returns them, and that order fixes which slot
                // each step fills.
                dtObj = objLookUp.LookUpData(NLLookUpType.CalculatorSteps, parmst);

                if (dtObj.Rows.Count > 0)
                {
                    // FinalPrem is declared outside the loop, so a row whose first token matches
                    // none of the cases below starts from the previous row's amount.
                    for (int i = 0; i < dtObj.Rows.Count; i++)
                    {
                        int ActiID = Convert.ToInt32(dtObj.Rows[i]["ActiID"].ToString());
                        string ApplOn = dtObj.Rows[i]["ApplOn"].ToString();
                        strSteps = ApplOn.Split(',');
                        if (strSteps.Length != 0)
                        {
                            if (!strSteps[0].Contains('-'))
                            {
                                if (strSteps[0] == "1" || strSteps[0] == "1G")
                                {
                                    FinalPrem = Convert.ToDouble(strPrem);
                                }
                                else if (strSteps[0] == "2")
                                {
                                    FinalPrem = Convert.ToDouble(strPrem2);
                                }
                                else if (strSteps[0] == "3")
                                {
                                    FinalPrem = Convert.ToDouble(strPrem3);
                                }
                            }

                        }
                        // The second token adds a slot's value to the start amount, or subtracts
                        // it when the token has a leading '-', but only once slot 2 holds a value.
                        // Example: ApplOn "1,-2" with a base premium of 1000 and slot 2 at 50
                        // gives 1000 - 50 = 950.
                        if (strSteps.Length > 1)
                        {
                            if (strPrem2 != "")
                            {
                                if (strSteps[1] == "1")
                                {
                                    if (!strSteps[1].Contains('-'))
                                    {
                                        strSteps[1] = strPrem1.ToString();
                                        FinalPrem = Convert.ToDouble(FinalPrem) + Convert.ToDouble(strSteps[1]);
                                    }
                                    else
                                    {
                                        strSteps[1] = strPrem1.ToString();
                                        FinalPrem = Convert.ToDouble(FinalPrem) - Convert.ToDouble(strSteps[1]);
                                    }
                                }
                                else if (strSteps[1] == "2" || strSteps[1] == "-2")
                                {
                                    if (!strSteps[1].Contains('-'))
                                    {
                                        // The token text is overwritten with the slot value before
                                        // parsing, so the sign comes from the token and the
                                        // magnitude from the slot.
                                        strSteps[1] = strPrem2.ToString();
                                        FinalPrem = Convert.ToDouble(FinalPrem) + Convert.ToDouble(strSteps[1]);
                                    }
                                    else
                                    {
                                        strSteps[1] = strPrem2.ToString();
                                        FinalPrem = Convert.ToDouble(FinalPrem) - Convert.ToDouble(strSteps[1]);
                                    }
                                }
                                else if (strSteps[1] == "3" || strSteps[1] == "-3")
                                {
                                    if (!strSteps[1].Contains('-'))
                                    {
                                        strSteps[1] = strPrem3.ToString();
                                        FinalPrem = Convert.ToDouble(FinalPrem) + Convert.ToDouble(strSteps[1]);
                                    }
                                    else
                                    {
                                        strSteps[1] = strPrem3.ToString();
                                        FinalPrem = Convert.ToDouble(FinalPrem) - Convert.ToDouble(strSteps[1]);
                                    }
                                }
                            }
                        }
                        // The third token works the same way against the running amount, gated on
                        // slot 3 instead of slot 2; any tokens after the third are ignored.
                        if (strSteps.Length > 2)
                        {
                            if (strPrem3 != "")
                            {
                                if (strSteps[2] == "1")
                                {
                                    if (!strSteps[2].Contains('-'))
                                    {
                                        strSteps[2] = strPrem1.ToString();
                                        FinalPrem = Convert.ToDouble(FinalPrem) + Convert.ToDouble(strSteps[2]);
                                    }
                                    else
                                    {
                                        strSteps[2] = strPrem1.ToString();
                                        FinalPrem = Convert.ToDouble(FinalPrem) - Convert.ToDouble(strSteps[2]);
                                    }
                                }
                                else if (strSteps[2] == "2" || strSteps[2] == "-2")
                                {
                                    if (!strSteps[2].Contains('-'))
                                    {
                                        strSteps[2] = strPrem2.ToString();
                                        FinalPrem = Convert.ToDouble(FinalPrem) + Convert.ToDouble(strSteps[2]);
                                    }
                                    else
                                    {
                                        strSteps[2] = strPrem2.ToString();
                                        FinalPrem = Convert.ToDouble(FinalPrem) - Convert.ToDouble(strSteps[2]);
                                    }
                                }
                                else if (strSteps[2] == "3" || strSteps[2] == "-3")
                                {
                                    if (!strSteps[2].Contains('-'))
                                    {
                                        strSteps[2] = strPrem3.ToString();
                                        FinalPrem = Convert.ToDouble(FinalPrem) + Convert.ToDouble(strSteps[2]);
                                    }
                                    else
                                    {
                                        strSteps[2] = strPrem3.ToString();
                                        FinalPrem = Convert.ToDouble(FinalPrem) - Convert.ToDouble(strSteps[2]);
                                    }
                                }
                            }
                        }
                        // The amount is passed as a string and parsed back by the step; the step's
                        // result lands only in fields, where the next row can reach it through a
                        // slot.
                        CalculationSteps(ActiID, ProdID, Convert.ToString(FinalPrem), TotMemb, VoluDedu, CoPay, ParaValue, chkParam,Para1,Para2,Para3);
                    }
                    // Runs once after all rows. It also runs when the product has no steps, in
                    // which case only result fields set by earlier calls on this instance can move
                    // the gross away from the base premium.
                    FinalGrossPremCalculation(strPrem);
                }
                else
                {
                    FinalGrossPremCalculation(strPrem);
                }
                return GrossPrem;
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack trace intact; the
                // empty finally adds nothing.
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Dispatches one step row by its activity ID; an ID matching none of the four ActivityID
        /// cases does nothing, so that row fills no slot.
        /// </summary>
        private void CalculationSteps(int ActiID, int ProdID, string FinalPrem, int TotMemb, int VoluDedu, int CoPay, float ParaValue, int chkParam, string Para1, string Para2, string Para3)
        {
            switch (ActiID)
            {
                case (int)ActivityID.Parameter:
                    CalculateParameter(Convert.ToDouble(FinalPrem), ParaValue, chkParam, Para1, Para2, Para3);
                    break;
                case (int)ActivityID.VolunDeductibleDisc:
                    VolunDeductibleRule(ProdID, Convert.ToDouble(FinalPrem), VoluDedu);
                    break;
                case (int)ActivityID.CoPayment:
                    CoPaymentDisc(ProdID, Convert.ToDouble(FinalPrem), CoPay);
                    break;
                case (int)ActivityID.FamilyDisc:
                    FamilyDiscount(ProdID, Convert.ToDouble(FinalPrem), TotMemb);
                    break;
            }
        }

        /// <summary>
        /// used for to achive the voluntary deductible discount
        /// </summary>
        private void VolunDeductibleRule(int ProdID, double Premium, int VoluDedu)
        {
            INLLookUpBridge objLookUp = null;
            Parameters parmst = null;
            DataTable dtObj = null;
            double VoluDeduAmt = 0;
            double Discount = 0;
            int Deduct = 0;
            double GivenDiscAmt = 0;
            double GrossPremium = 0;
            try
            {
                // A deductible of 0 skips the lookup, leaving the slots and VoluDeduPrem
                // untouched; an empty lookup result does the same.
                if (VoluDedu != 0)
                {
                    Deduct = VoluDedu;

                    objLookUp = Bralerio.AppServices.BridgeFactory.VMGold.NL.BridgeFactory.GetLookupBridge(dataLibrary);
                    Parameter param1 = new Parameter("ProdID", ProdID);
                    Parameter param2 = new Parameter("Deduct", Deduct);
                    parmst = new Parameters();
                    parmst.Add(param1);
                    parmst.Add(param2);

                    dtObj = objLookUp.LookUpData(NLLookUpType.VolunDeduDetail, parmst);

                    if (dtObj.Rows.Count > 0)
                    {
                        // Discount is a percentage read from the first matching row; any further
                        // rows are ignored. Example: a step amount of 950 with Discount 10 gives
                        // Math.Round(95.0, 2) = 95. Math.Round with no mode argument rounds
                        // midpoints to the even digit.
                        Discount = Convert.ToDouble(dtObj.Rows[0]["Discount"].ToString());
                        GivenDiscAmt = Math.Round((Premium * Discount) / 100, 2);
                        GrossPremium = Premium - GivenDiscAmt;

                        // Takes the next free slot so that a later ApplOn list can reference this
                        // amount as "2" or "3".
                        if (strPrem2 == "")
                        {
                            strPrem2 = Convert.ToString(GivenDiscAmt);
                        }
                        else if (strPrem3 == "")
                        {
                            strPrem3 = Convert.ToString(GivenDiscAmt);
                        }
                        else
                        {
                            strPrem4 = Convert.ToString(GivenDiscAmt);
                        }
                        // Kept separately so FinalGrossPremCalculation can subtract it and report
                        // it as the fourth part of the result.
                        VoluDeduPrem = Convert.ToString(GivenDiscAmt);

                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// The parameter hides the strPrem1 field; GetPremCalcStep passes the caller's base premium
        /// here.
        /// </summary>
        private void FinalGrossPremCalculation(string strPrem1)        
        {
            double a, b, c, d, e, f, g, h, i;
            a = 0;
            b = 0;
            c = 0;
            d = 0;
            e = 0;
            f = 0;
            g = 0;
            h = 0;
            i = 0;
            
            // Each empty string counts as 0, so steps that never set their field leave the total
            // unchanged.
            if (strPrem1 != "")
            {
                a = Convert.ToDouble(strPrem1);
            }
            if (FamiDiscPrem != "")
            {
                b = Convert.ToDouble(FamiDiscPrem);
            }
            if (CoPayPrem != "")
            {
                c = Convert.ToDouble(CoPayPrem);
            }
             if (VoluDeduPrem != "")
            {
                d = Convert.ToDouble(VoluDeduPrem);
            }
            if (ParamPrem != "")
            {
                e = Convert.ToDouble(ParamPrem);
            }
            if(ParaValue1!="")
            {
                g = Convert.ToDouble(ParaValue1);
            }
            if (ParaValue2 != "")
            {
                h = Convert.ToDouble(ParaValue2);
            }
            if (ParaValue3 != "")
            {
                i =Convert.ToDouble(ParaValue3);
            }

            // Worked case: base 1000, family 50, co-pay 95, deductible 0 and ParaValue1 of -20
            // give f = 1000 - 50 - 95 - 0 - 20 = 835.
            f = Convert.ToDouble(((a - b - c - d) + g + h + i));
            // The parameter parts are written as absolute values, so the case above yields
            // "835,50,95,0,20,0,0" and the sign of a parameter shows only through f;
            // double.ToString follows the current culture.
            GrossPrem = f.ToString() + "," + b.ToString() + "," + c.ToString() + "," + d.ToString() + "," + Math.Abs(g).ToString() + ","+Math.Abs(h).ToString()+","+Math.Abs(i).ToString();
        }

        private void CalculateParameter(double Premium, float ParaValue, int chkParam, string Para1, string Para2, string Para3)
        {
            double ParamVal = 0;
            string plusmin = string.Empty;
            double ParamAmt = 0;
            try
            {
                // Handles Para1, Para2 and Para3 in turn with the same rules, splitting each on
                // '_'; a null string throws NullReferenceException, and fewer than two tokens
                // throws IndexOutOfRangeException.
                for (int i = 1; i <= 3; i++)
                {
                    if (i == 1)
                    {
                        strParam = Para1.Split('_');
                    }

                    if (i == 2)
                    {
                        strParam = Para2.Split('_');
                    }

                    if (i == 3)
                    {
                        strParam = Para3.Split('_');
                    }
                    // Flag "1" applies the parameter and needs all four tokens; flag "0" sets its
                    // value to 0; any other flag leaves that ParaValue field as it was.
                    if (strParam[1] == "1")
                    {
                        ParamVal = Convert.ToDouble(strParam[0]);
                        plusmin = strParam[2];

                        // Type "A" uses the value as a fixed amount, and any other type treats it
                        // as a percentage of Premium. Example: "10_1_L_P" on a premium of 2000
                        // gives 200, while "150_1_S_A" gives 150.
                        if (strParam[3] == "A")
                        {
                            ParamAmt = ParamVal;
                        }
                        else
                        {
                            ParamAmt = Math.Round((Premium * ParamVal) / 100, 2);
                        }

                        // Each applied parameter takes the next free slot, so three applied
                        // parameters on empty slots fill slots 2, 3 and 4 in that order.
                        if (strPrem2 == "")
                        {
                            strPrem2 = Convert.ToString(ParamAmt);
                        }
                        else if (strPrem3 == "")
                        {
                            strPrem3 = Convert.ToString(ParamAmt);
                        }
                        else
                        {
                            strPrem4 = Convert.ToString(ParamAmt);
                        }
                        if (i == 1)
                        {
                            // Sign "L" keeps the amount positive so FinalGrossPremCalculation adds
                            // it; any other sign stores it negated so it is subtracted. With the
                            // examples above, the first gives ParaValue1 "200" and, as the second
                            // parameter, "150_1_S_A" gives ParaValue2 "-150".
                            if (plusmin == "L")
                            {
                                ParaValue1 = Convert.ToString(ParamAmt);
                            }
                            else
                            {
                                ParaValue1 = Convert.ToString(ParamAmt * -1);
                            }
                        }
                        if (i == 2)
                        {
                            if (plusmin == "L")
                            {
                                ParaValue2 = Convert.ToString(ParamAmt);
                            }
                            else
                            {
                                ParaValue2 = Convert.ToString(ParamAmt * -1);
                            }
                        }
                        if (i == 3)
                        {
                            if (plusmin == "L")
                            {
                                ParaValue3 = Convert.ToString(ParamAmt);
                            }
                            else
                            {
                                ParaValue3 = Convert.ToString(ParamAmt * -1);
                            }
                        }
                    }
                    else if (strParam[1] == "0")
                    {
                        if (i == 1)
                        {
                            ParaValue1 = Convert.ToString(0);
                        }
                        if (i == 2)
                        {
                            ParaValue2 = Convert.ToString(0);
                        }
                        if (i == 3)
                        {
                            ParaValue3 = Convert.ToString(0);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// used for to achive the CoPayment
        /// </summary>
        private void CoPaymentDisc(int ProdID, double FinalPrem, int CoPay)
        {
            INLLookUpBridge objLookUp = null;
            Parameters parmst = null;
            DataTable dtObj = null;
            double VoluDeduAmt = 0;
            double Discount = 0;
            double Deduct = 0;
            double GivenDiscAmt = 0;
            double GrossPremium = 0;
            try
            {
                // As in VolunDeductibleRule, a zero co-payment skips the lookup; the value is
                // passed to the lookup as a double named CoPayID.
                if (CoPay != 0)
                {
                    Deduct = Convert.ToDouble(CoPay);

                    objLookUp = Bralerio.AppServices.BridgeFactory.VMGold.NL.BridgeFactory.GetLookupBridge(dataLibrary);
                    Parameter param1 = new Parameter("ProdID", ProdID);
                    Parameter param2 = new Parameter("CoPayID", Deduct);
                    parmst = new Parameters();
                    parmst.Add(param1);
                    parmst.Add(param2);

                    dtObj = objLookUp.LookUpData(NLLookUpType.CoPaymentDetail, parmst);

                    if (dtObj.Rows.Count > 0)
                    {
                        Discount = Convert.ToDouble(dtObj.Rows[0]["Discount"].ToString());
                        // Example: a step amount of 950 at a Discount of 10 gives 95, which goes
                        // into the next free slot and into CoPayPrem.
                        GivenDiscAmt = Math.Round((FinalPrem * Discount) / 100, 2);
                        GrossPremium = FinalPrem - GivenDiscAmt;

                        if (strPrem2 == "")
                        {
                            strPrem2 = Convert.ToString(GivenDiscAmt);
                        }
                        else if (strPrem3 == "")
                        {
                            strPrem3 = Convert.ToString(GivenDiscAmt);
                        }
                        else
                        {
                            strPrem4 = Convert.ToString(GivenDiscAmt);
                        }
                        CoPayPrem = Convert.ToString(GivenDiscAmt);

                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// used for to achive the FamilyDiscount
        /// </summary>
        private void FamilyDiscount(int ProdID, double FinalPrem, int TotalMemb)
        {
            int Members = 0;
            if (TotalMemb != 0)
            {
                Members = TotalMemb;
            }
            // Only counts of two or more members are discounted; 0, 1 and negative counts leave
            // every field unchanged.
            if (Members > 1)
            {
                // The member count goes to the company bridge as a string, and the Discount column
                // of the first returned row is used as a percentage.
                DataTable dtRate = GetFamilyDiscount(ProdID, Convert.ToString(Members));
                if (dtRate.Rows.Count > 0)
                {
                    string Rate = dtRate.Rows[0]["Discount"].ToString();
                    double FamilyDiscRate = Convert.ToDouble(Rate);
                    double TotalPre = ((Convert.ToDouble(FinalPrem)) * FamilyDiscRate);
                    // Example: a step amount of 1000 at a rate of 5 gives 5000 / 100 = 50, rounded
                    // to two places.
                    double FamilyDisc = Math.Round((TotalPre / 100), 2);

                    if (strPrem2 == "")
                    {
                        strPrem2 = Convert.ToString(FamilyDisc);
                    }
                    else if (strPrem3 == "")
                    {
                        strPrem3 = Convert.ToString(FamilyDisc);
                    }
                    else
                    {
                        strPrem4 = Convert.ToString(FamilyDisc);
                    }
                    FamiDiscPrem = Convert.ToString(FamilyDisc);
                }
            }
        }


        #endregion

        #region Get Data Table

        /// <summary>
        /// used for to get FamilyDiscount
        /// </summary>
        private DataTable GetFamilyDiscount(int ProdID, string TotMemb)
        {
            DataTable dt = null;
            ICompanyBridge objICompanyBridge = null;
            try
            {
                // The empty table is replaced by the bridge's result, which is returned as it
                // comes back.
                dt = new DataTable();
                objICompanyBridge = Bralerio.AppServices.BridgeFactory.VMGold.NL.BridgeFactory.GetCompanyBridge(dataLibrary);
                dt = objICompanyBridge.GetFamilyDiscount(Convert.ToString(ProdID), TotMemb);
            }
            catch
            {
                throw;
            }
            finally
            {
                objICompanyBridge = null;
            }
            return dt;
        }

        #endregion
    }
}
