/*
 * Computes premiums in two passes that share instance fields. GetIndiBasePrem builds a base
 * premium from database lookups and returns a 13-field comma-joined breakdown. GetPremCalcStep
 * applies a product's configured step rows to a premium and returns a 10-field comma-joined
 * breakdown. Each step method records its amount twice: in a named field such as FamiDiscPrem or
 * CoPayPrem, and in the next free running slot strPrem2..strPrem5, where later steps can read it.
 * The six ParaValue fields are written by both CalcParam and CalculateParameter and read by both
 * final formatters, and nothing in the class clears any of these fields between calls. Every
 * lookup goes through a bridge from BridgeFactory, and every exception reaches the caller.
 */
using Bralerio.AppServices.IBridge.VMGold.NL;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;

using System;
using System.Data;
using System.Linq;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    using Bralerio.AppServices.BridgeFactory.VMGold.NL;

    /// <summary>
    /// On a new instance every slot, amount and parameter value starts empty or zero; both
    /// formatters read an empty field as zero, and the slot-filling code treats it as free.
    /// </summary>
    public class IndiPremCalcBL
    {
        /// <summary>
        /// Given to BridgeFactory on every lookup in the class.
        /// </summary>
        DataLib dataLibrary = null;

        string ProductID = string.Empty;
        /// <summary>
        /// The premium passed to GetPremCalcStep. Code "1" in the second or third ApplOn position
        /// adds this original figure rather than any running value.
        /// </summary>
        string strPrem1 = string.Empty;
        /// <summary>
        /// Running slots for step amounts. Each step writes its rounded amount into the first empty
        /// one of strPrem2, strPrem3 and strPrem4, otherwise into strPrem5 (CalcParam stops at
        /// strPrem4), so where a value lands depends on how many steps ran before it. Example: a
        /// family discount of 1000 then a co-payment of 450 leave strPrem2 = "1000" and strPrem3 =
        /// "450". CalcParam, run from GetIndiBasePrem, also fills these slots, which moves where
        /// later GetPremCalcStep amounts land on the same instance.
        /// </summary>
        string strPrem2 = string.Empty;
        string strPrem3 = string.Empty;
        string strPrem4 = string.Empty;
        string strPrem5 = string.Empty;
        string strFamiDisc = string.Empty;
        int TotalMemb = 0;
        int VoluDedu = 0;
        int CoPayment = 0;
        /// <summary>
        /// Base premium as text. GetIndiBasePrem sets it from the premium lookup or the multi-year
        /// rule, CalcParam reads it, ClacClaiFreeYear may replace it with a discounted figure, and
        /// FinalBasePremCalculation formats it.
        /// </summary>
        string BasicPremium = string.Empty;
        /// <summary>
        /// Second premium, reported as the fifth field of the base result but never added to its
        /// total. Only the year-1 path and the "R" multi-year path set it; otherwise it keeps any
        /// earlier value.
        /// </summary>
        string Premium2 = string.Empty;
        /// <summary>
        /// Comma-joined result of FinalGrossPremCalculation, returned by GetPremCalcStep.
        /// </summary>
        string GrossPrem = string.Empty;
        /// <summary>
        /// Comma-joined result of FinalBasePremCalculation, returned by GetIndiBasePrem.
        /// </summary>
        string FinalBasicPremium = string.Empty;

        public string strPrem = string.Empty;
        /// <summary>
        /// Amounts recorded by the step methods and read by FinalGrossPremCalculation, where an
        /// empty string counts as zero. Each step overwrites its own field, so only its latest run
        /// counts; being public, these can also be read or preset from outside.
        /// </summary>
        public string FamiDiscPrem = string.Empty;
        public string CoPayPrem = string.Empty;
        public string VoluDeduPrem = string.Empty;
        public string MultYearDisc = string.Empty;
        public string ParamPrem = string.Empty;
        public int chkparamid = 0;

        /// <summary>
        /// Split buffer for the parameter strings, replaced on each loop pass in CalcParam and
        /// CalculateParameter.
        /// </summary>
        string[] strParam = null;
        /// <summary>
        /// Signed parameter amounts, one per parameter position: positive when the kind is "L",
        /// negative for any other kind, and "0" when the parameter's flag is "0".
        /// </summary>
        string ParaValue1 = string.Empty;
        string ParaValue2 = string.Empty;
        string ParaValue3 = string.Empty;
        string ParaValue4 = string.Empty;
        string ParaValue5 = string.Empty;
        string ParaValue6 = string.Empty;
        /// <summary>
        /// Add-on premiums from CalcAddOn, one per add-on position; a position whose AddonID is 0
        /// or whose lookup returns no row keeps its earlier value.
        /// </summary>
        string AddOnValue1 = string.Empty;
        string AddOnValue2 = string.Empty;
        string AddOnValue3 = string.Empty;
        /// <summary>
        /// Entry-load amount from ClacEntrLoad, added to the base total as a flat figure rather
        /// than a percentage.
        /// </summary>
        int EntryLoad = 0;

        /// <summary>
        /// Every lookup in the class obtains its bridge from BridgeFactory using this DataLib.
        /// </summary>
        public IndiPremCalcBL(DataLib DataLibrary)
        {
            dataLibrary = DataLibrary;
        }

        /// <summary>
        /// Applies the product's step rows to strPrem in the order the lookup returns them and
        /// returns the 10-field gross breakdown. For each row it works out the figure the step
        /// applies to (newPrem) from the ApplOn codes, then dispatches on ActiID. The dispatched
        /// method records an amount, and those recorded amounts, not newPrem, make up the result.
        /// strPrem must parse as a number; the remaining arguments are passed on unchanged to
        /// CalculationSteps.
        /// </summary>
        public string GetPremCalcStep(int ProdID, string strPrem, int TotMemb, double VoluDedu, double CoPay, float ParaValue, int chkParam, string Para1, string Para2, string Para3, string Para4, string Para5, string Para6, int YearID)
        {
            INLLookUpBridge lookupBridge = null;
            Parameters para = null;
            string[] ApplOn = null;
            DataTable dt = null;
            double newPrem = 0;

            try
            {
                // Kept in a field so that code "1" in a later ApplOn position can add the original
                // premium.
                strPrem1 = strPrem;
                lookupBridge = BridgeFactory.GetLookupBridge(dataLibrary);

                Parameter param = new Parameter("ProdID", Convert.ToInt32(ProdID)); para = new Parameters(); para.Add(param);
                // Row order matters, because a step's ApplOn codes can only refer to slots that
                // earlier rows have filled.
                dt = lookupBridge.LookUpData(NLLookUpType.ProductPremCalcStep, para);

                // With no step rows the result is the premium combined with whatever amounts and
                // parameter values this instance already holds, which are all empty on a new
                // instance.
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        int ActiID = Convert.ToInt32(row["ActiID"].ToString());
                        string ActiApplOn = row["ApplOn"].ToString();
                        // ApplOn is a comma list: the first code picks the base figure, and an
                        // optional second and third code add or subtract a recorded slot. Example:
                        // "1,-2" starts from the premium and then subtracts strPrem2.
                        ApplOn = ActiApplOn.Split(',');

                        #region Appl On Value Calculation

                        // String.Split returns at least one element, so ApplOn[0] exists here.
                        if (ApplOn.Length != 0)
                        {
                            // A first code containing '-', or any code other than "1", "1G", "2"
                            // or "3", leaves newPrem as the previous row left it (0 on the first
                            // row, since newPrem is declared outside the loop).
                            if (!ApplOn[0].Contains('-'))
                            {
                                if (ApplOn[0] == "1" || ApplOn[0] == "1G")
                                {
                                    newPrem = Convert.ToDouble(strPrem);
                                }

                                else if (ApplOn[0] == "2")
                                {

                                    // Code "2" uses the first recorded step amount and falls back
                                    // to the premium when no step has recorded one yet; code "3"
                                    // below does the same with strPrem3.
                                    if (strPrem2 != "")
                                    {
                                        newPrem = Convert.ToDouble(strPrem2);
                                    }
                                    else
                                    {
                                        newPrem = Convert.ToDouble(strPrem);
                                    }

                                }

                                else if (ApplOn[0] == "3")
                                {

                                    if (strPrem3 != "")
                                    {
                                        newPrem = Convert.ToDouble(strPrem3);
                                    }
                                    else
                                    {
                                        newPrem = Convert.ToDouble(strPrem);
                                    }
                                }
                            }

                        }

                        // The second code is ignored until strPrem2 holds a value, so until some
                        // step has recorded an amount only the base code applies.
                        if (ApplOn.Length > 1)
                        {
                            if (strPrem2 != "")
                            {
                                #region Step 1

                                // Code "1" in this position adds the original premium held in
                                // strPrem1.
                                if (ApplOn[1] == "1")
                                {
                                    if (!ApplOn[1].Contains('-'))
                                    {
                                        ApplOn[1] = strPrem1.ToString();
                                        // ApplOn[1] is overwritten with the slot's text only so it
                                        // can be converted; the codes are not read again after
                                        // this row.
                                        newPrem = Convert.ToDouble(newPrem) + Convert.ToDouble(ApplOn[1]);
                                    }
                                    else
                                    {
                                        ApplOn[1] = strPrem1.ToString();
                                        newPrem = Convert.ToDouble(newPrem) - Convert.ToDouble(ApplOn[1]);
                                    }

                                }

                                #endregion

                                #region Step 2

                                else if (ApplOn[1] == "2" || ApplOn[1] == "-2" || ApplOn[1] == "+2")
                                {
                                    // A '-' in the code subtracts the slot and anything else adds
                                    // it. Example: newPrem 10000, strPrem2 "1000" and code "-2"
                                    // give 9000; code "2" or "+2" would give 11000.
                                    if (!ApplOn[1].Contains('-'))
                                    {
                                        ApplOn[1] = strPrem2.ToString();
                                        newPrem = Convert.ToDouble(newPrem) + Convert.ToDouble(ApplOn[1]);
                                    }
                                    else
                                    {
                                        ApplOn[1] = strPrem2.ToString();
                                        newPrem = Convert.ToDouble(newPrem) - Convert.ToDouble(ApplOn[1]);
                                    }

                                }

                                #endregion

                                #region Step 3

                                else if (ApplOn[1] == "3" || ApplOn[1] == "-3")
                                {
                                    // Code "3" adds and "-3" subtracts the amount held in
                                    // strPrem3.
                                    if (!ApplOn[1].Contains('-'))
                                    {
                                        ApplOn[1] = strPrem3.ToString();
                                        newPrem = Convert.ToDouble(newPrem) + Convert.ToDouble(ApplOn[1]);
                                    }
                                    else
                                    {
                                        ApplOn[1] = strPrem3.ToString();
                                        newPrem = Convert.ToDouble(newPrem) - Convert.ToDouble(ApplOn[1]);
                                    }

                                }

                                #endregion
                            }

                        }

                        // The third code is read only once strPrem3 holds a value, and maps codes
                        // to slots the same way as the second code.
                        if (ApplOn.Length > 2)
                        {
                            if (strPrem3 != "")
                            {
                                if (ApplOn[2] == "1")
                                {
                                    if (!ApplOn[2].Contains('-'))
                                    {
                                        ApplOn[2] = strPrem1.ToString();
                                        newPrem = Convert.ToDouble(newPrem) + Convert.ToDouble(ApplOn[2]);
                                    }
                                    else
                                    {
                                        ApplOn[2] = strPrem1.ToString();
                                        newPrem = Convert.ToDouble(newPrem) - Convert.ToDouble(ApplOn[2]);
                                    }

                                }

                                else if (ApplOn[2] == "2" || ApplOn[2] == "-2" || ApplOn[2] == "+2")
                                {
                                    if (!ApplOn[2].Contains('-'))
                                    {
                                        ApplOn[2] = strPrem2.ToString();
                                        newPrem = Convert.ToDouble(newPrem) + Convert.ToDouble(ApplOn[2]);
                                    }
                                    else
                                    {
                                        ApplOn[2] = strPrem2.ToString();
                                        newPrem = Convert.ToDouble(newPrem) - Convert.ToDouble(ApplOn[2]);
                                    }

                                }

                                else if (ApplOn[2] == "3" || ApplOn[2] == "-3")
                                {
                                    if (!ApplOn[2].Contains('-'))
                                    {
                                        ApplOn[2] = strPrem3.ToString();
                                        newPrem = Convert.ToDouble(newPrem) + Convert.ToDouble(ApplOn[2]);
                                    }
                                    else
                                    {
                                        ApplOn[2] = strPrem3.ToString();
                                        newPrem = Convert.ToDouble(newPrem) - Convert.ToDouble(ApplOn[2]);
                                    }
                                }
                            }


                        }

                        #endregion

                        // newPrem goes in as text and CalculationSteps parses it back to double
                        // for the step method.
                        CalculationSteps(ActiID, ProdID, Convert.ToString(newPrem), TotMemb, VoluDedu, CoPay, ParaValue, chkParam, Para1, Para2, Para3, Para4, Para5, Para6, YearID);
                    }

                    // The final figure starts from the original premium, not from newPrem; each
                    // step contributes only through the amount it recorded.
                    FinalGrossPremCalculation(strPrem);
                }
                else
                {
                    FinalGrossPremCalculation(strPrem);
                }

                // Fields in order: net premium, the FamiDiscPrem, CoPayPrem and VoluDeduPrem
                // amounts, then the absolute values of parameter amounts 1 to 6.
                return GrossPrem;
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
        /// Maps the step code to its method: 2 CalculateParameter, 4 VolunDeductibleRule, 5
        /// CoPaymentDisc, 6 FamilyDiscount, 8 MultYearDiscount. Any other code records nothing, so
        /// such a row only sets newPrem, which carries into the next row.
        /// </summary>
        private void CalculationSteps(int ActiID, int ProdID, string FinalPrem, int TotMemb, double VoluDedu, double CoPay, float ParaValue, int chkParam, string Para1, string Para2, string Para3, string Para4, string Para5, string Para6, int YearID)
        {
            switch (ActiID)
            {
                case 2:
                    CalculateParameter(Convert.ToDouble(FinalPrem), ParaValue, chkParam, Para1, Para2, Para3, Para4, Para5, Para6);
                    break;
                case 4:
                    VolunDeductibleRule(ProdID, Convert.ToDouble(FinalPrem), VoluDedu);
                    break;
                case 5:
                    CoPaymentDisc(ProdID, Convert.ToDouble(FinalPrem), CoPay);
                    break;
                case 6:
                    FamilyDiscount(ProdID, Convert.ToDouble(FinalPrem), TotMemb);
                    break;
                case 8:
                    MultYearDiscount(ProdID, Convert.ToDouble(FinalPrem), TotMemb, YearID);
                    break;
            }
        }

        /// <summary>
        /// Looks up the discount percentage for this product and deductible, then records Premium ×
        /// percentage / 100, rounded to 2 places, in the next slot and in VoluDeduPrem. A zero
        /// deductible or an empty lookup records nothing, so VoluDeduPrem keeps its earlier value.
        /// </summary>
        private void VolunDeductibleRule(int ProdID, double Premium, double VoluDedu)
        {

            INLLookUpBridge lookupBridge = null;
            Parameters para = null;
            DataTable dt = null;

            double Discount = 0; double newFamiDisc = 0; double DedVal = 0; double newPrem = 0;

            try
            {
                if (VoluDedu != 0)
                {
                    DedVal = VoluDedu;

                    lookupBridge = BridgeFactory.GetLookupBridge(dataLibrary);

                    Parameter prodparam = new Parameter("ProdID", ProdID);
                    Parameter dedparam = new Parameter("Deduct", DedVal);

                    para = new Parameters();
                    para.Add(prodparam);
                    para.Add(dedparam);

                    // The lookup is keyed on the product and the deductible value, and only the
                    // first returned row is used.
                    dt = lookupBridge.LookUpData(NLLookUpType.VoluntarilyDeductibleDiscount, para);

                    if (dt.Rows.Count > 0)
                    {
                        // Discount is read as a percentage; a value that does not parse as a
                        // number throws.
                        Discount = Convert.ToDouble(dt.Rows[0]["Discount"].ToString());

                        // Example: Premium 8550 and Discount 10 give 855.
                        newFamiDisc = Math.Round(((Premium * Discount) / 100), 2);
                        newPrem = Premium - newFamiDisc;

                        // Slot rule shared by the step methods: the first empty one of
                        // strPrem2..strPrem4, otherwise strPrem5, which each later step then
                        // overwrites.
                        if (strPrem2 == "")
                        {
                            strPrem2 = Convert.ToString(newFamiDisc);
                        }
                        else if (strPrem3 == "")
                        {
                            strPrem3 = Convert.ToString(newFamiDisc);
                        }
                        else if (strPrem4 == "")
                        {
                            strPrem4 = Convert.ToString(newFamiDisc);
                        }
                        else
                        {
                            strPrem5 = Convert.ToString(newFamiDisc);
                        }

                        VoluDeduPrem = Convert.ToString(newFamiDisc);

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
        /// Builds the 10-field gross result from the premium passed in and the amounts held in
        /// fields, reading an empty field as zero. The parameter strPrem1 hides the field of the
        /// same name, so the premium used here is the argument.
        /// </summary>
        private void FinalGrossPremCalculation(string strPrem1)
        {
            double GrossPremium = 0;
            double FamiDiscValue = 0;
            double CoPayValue = 0;
            double VoluDeduValue = 0;
            double MultYearDiscValue = 0;
            double ParamValue = 0;

            double ParamValue1 = 0;
            double ParamValue2 = 0;
            double ParamValue3 = 0;
            double ParamValue4 = 0;
            double ParamValue5 = 0;
            double ParamValue6 = 0;

            if (strPrem1 != "")
            {
                GrossPremium = Convert.ToDouble(strPrem1);
            }
            if (FamiDiscPrem != "")
            {
                FamiDiscValue = Convert.ToDouble(FamiDiscPrem);
            }
            if (CoPayPrem != "")
            {
                CoPayValue = Convert.ToDouble(CoPayPrem);
            }
            if (VoluDeduPrem != "")
            {
                VoluDeduValue = Convert.ToDouble(VoluDeduPrem);
            }
            if (MultYearDisc != "")
            {
                MultYearDiscValue = Convert.ToDouble(MultYearDisc);
            }
            if (ParamPrem != "")
            {
                ParamValue = Convert.ToDouble(ParamPrem);
            }


            // Parameter amounts keep their sign here, so a deduction stored as a negative number
            // lowers the net when it is added below.
            if (ParaValue1 != "")
            {
                ParamValue1 = Convert.ToDouble(ParaValue1);
            }

            if (ParaValue2 != "")
            {
                ParamValue2 = Convert.ToDouble(ParaValue2);
            }

            if (ParaValue3 != "")
            {
                ParamValue3 = Convert.ToDouble(ParaValue3);
            }

            if (ParaValue4 != "")
            {
                ParamValue4 = Convert.ToDouble(ParaValue4);
            }

            if (ParaValue5 != "")
            {
                ParamValue5 = Convert.ToDouble(ParaValue5);
            }

            if (ParaValue6 != "")
            {
                ParamValue6 = Convert.ToDouble(ParaValue6);
            }
            // Net = premium − FamiDiscPrem − CoPayPrem − VoluDeduPrem − MultYearDisc + the six
            // signed parameter amounts. Example: 10000 with discounts 1000 and 450 and parameter 1
            // at −500 gives "8050,1000,450,0,500,0,0,0,0,0". MultYearDisc lowers the net but has
            // no field of its own, and parameter amounts are listed without their sign.
            GrossPrem = Convert.ToString(Convert.ToDouble((GrossPremium - FamiDiscValue - CoPayValue - VoluDeduValue - MultYearDiscValue) + ParamValue1 + ParamValue2 + ParamValue3 + ParamValue4 + ParamValue5 + ParamValue6)) + "," +
                                        FamiDiscValue.ToString() + "," + CoPayValue.ToString() + "," + VoluDeduValue.ToString() + "," + System.Math.Abs(ParamValue1).ToString() + "," +
                                        System.Math.Abs(ParamValue2).ToString() + "," + System.Math.Abs(ParamValue3).ToString() + "," + System.Math.Abs(ParamValue4).ToString() + "," +
                                        System.Math.Abs(ParamValue5).ToString() + "," + System.Math.Abs(ParamValue6).ToString();
        }

        /// <summary>
        /// Turns the six parameter strings into signed amounts in ParaValue1..ParaValue6 and the
        /// slots, taking percentages of Premium. It follows the same rules as CalcParam with two
        /// differences: slots may reach strPrem5, and ParaValue1 is written only when it is empty
        /// or zero, so a nonzero ParaValue1 already on the instance, for example from CalcParam, is
        /// kept.
        /// </summary>
        private void CalculateParameter(double Premium, float ParaValue, int chkParam, string Para1, string Para2, string Para3, string Para4, string Para5, string Para6)
        {
            double ParaRate = 0;
            string LoadorDeduct = string.Empty;
            double newPrem = 0;

            try
            {
                // Each ParaN string must split on '_' into at least two parts, and into four when
                // the second part is "1"; fewer parts make the indexing below throw, and a null
                // string throws on Split.
                for (int i = 1; i <= 6; i++)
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
                    if (i == 4)
                    {
                        strParam = Para4.Split('_');
                    }
                    if (i == 5)
                    {
                        strParam = Para5.Split('_');
                    }
                    if (i == 6)
                    {
                        strParam = Para6.Split('_');
                    }

                    // Format rate_flag_kind_type: flag "1" applies the parameter, flag "0" sets
                    // its amount to zero, and any other flag leaves its amount as it was.
                    if (strParam[1] == "1")
                    {
                        ParaRate = Convert.ToDouble(strParam[0]);
                        LoadorDeduct = strParam[2];

                        // Type "A" takes the rate as a flat amount; any other type takes that
                        // percentage of Premium, rounded to 2 places.
                        if (strParam[3] == "A")
                        {
                            newPrem = ParaRate;
                        }
                        else
                        {
                            // Example: "5_1_L_P" on a premium of 10000 gives 500, stored as "500";
                            // "250_1_M_A" gives 250, stored as "-250" because the kind is not "L".
                            newPrem = Math.Round(((Premium * ParaRate) / 100), 2);
                        }

                        // Every applied parameter also takes a slot, so parameters move where
                        // later steps' amounts land.
                        if (strPrem2 == "")
                        {
                            strPrem2 = Convert.ToString(newPrem);
                        }
                        else if (strPrem3 == "")
                        {
                            strPrem3 = Convert.ToString(newPrem);
                        }
                        else if (strPrem4 == "")
                        {
                            strPrem4 = Convert.ToString(newPrem);
                        }
                        else
                        {
                            strPrem5 = Convert.ToString(newPrem);
                        }
                        if (i == 1)
                        {

                            if (LoadorDeduct == "L")
                            {
                                // ParaValue1 is written only if it is empty, null, or zero spelled
                                // exactly "0", "0.0" or "0.00"; any other text, including another
                                // spelling of zero, is kept.
                                if ((ParaValue1 == "" || ParaValue1 == null) || ParaValue1 == "0" || ParaValue1 == "0.0" || ParaValue1 == "0.00")
                                {
                                    ParaValue1 = Convert.ToString(newPrem);
                                }
                            }
                            else
                            {
                                if ((ParaValue1 == "" || ParaValue1 == null) || ParaValue1 == "0" || ParaValue1 == "0.0" || ParaValue1 == "0.00")
                                {
                                    ParaValue1 = Convert.ToString(newPrem * -1);
                                }
                            }
                        }

                        // Parameters 2 to 6 are overwritten on every run.
                        if (i == 2)
                        {
                            if (LoadorDeduct == "L")
                            {
                                ParaValue2 = Convert.ToString(newPrem);
                            }
                            else
                            {
                                ParaValue2 = Convert.ToString(newPrem * -1);
                            }
                        }
                        if (i == 3)
                        {
                            if (LoadorDeduct == "L")
                            {
                                ParaValue3 = Convert.ToString(newPrem);
                            }
                            else
                            {
                                ParaValue3 = Convert.ToString(newPrem * -1);
                            }
                        }
                        if (i == 4)
                        {
                            if (LoadorDeduct == "L")
                            {
                                ParaValue4 = Convert.ToString(newPrem);
                            }
                            else
                            {
                                ParaValue4 = Convert.ToString(newPrem * -1);
                            }
                        }
                        if (i == 5)
                        {
                            if (LoadorDeduct == "L")
                            {
                                ParaValue5 = Convert.ToString(newPrem);
                            }
                            else
                            {
                                ParaValue5 = Convert.ToString(newPrem * -1);
                            }
                        }
                        if (i == 6)
                        {
                            if (LoadorDeduct == "L")
                            {
                                ParaValue6 = Convert.ToString(newPrem);
                            }
                            else
                            {
                                ParaValue6 = Convert.ToString(newPrem * -1);
                            }
                        }

                    }

                    else if (strParam[1] == "0")
                    {
                        // A parameter with flag "0" records "0" but takes no slot.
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
                        if (i == 4)
                        {
                            ParaValue4 = Convert.ToString(0);
                        }
                        if (i == 5)
                        {
                            ParaValue5 = Convert.ToString(0);
                        }
                        if (i == 6)
                        {
                            ParaValue6 = Convert.ToString(0);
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
        /// Same pattern as VolunDeductibleRule for the co-payment: a lookup by product and CoPay,
        /// then the first row's Discount percentage of FinalPrem, rounded to 2 places, goes into
        /// the next slot and CoPayPrem. A zero CoPay or an empty lookup records nothing.
        /// </summary>
        private void CoPaymentDisc(int ProdID, double FinalPrem, double CoPay)
        {
            INLLookUpBridge lookupBridge = null;
            Parameters para = null;
            DataTable dt = null;

            double Discount = 0; double newFamiDisc = 0; double CoPayment = 0; double newPrem = 0;


            try
            {
                if (CoPay != 0)
                {
                    CoPayment = Convert.ToDouble(CoPay);

                    lookupBridge = BridgeFactory.GetLookupBridge(dataLibrary);

                    Parameter prodparam = new Parameter("ProdID", ProdID);
                    // The CoPay value is sent under the parameter name CoPayID.
                    Parameter copayparam = new Parameter("CoPayID", CoPayment);

                    para = new Parameters();
                    para.Add(prodparam);
                    para.Add(copayparam);
                    dt = lookupBridge.LookUpData(NLLookUpType.CoPaymentDiscount, para);

                    if (dt.Rows.Count > 0)
                    {
                        Discount = Convert.ToDouble(dt.Rows[0]["Discount"].ToString());


                        // Example: FinalPrem 9000 at 5 percent gives 450.
                        newFamiDisc = Math.Round(((FinalPrem * Discount) / 100), 2);
                        newPrem = FinalPrem - newFamiDisc;

                        if (strPrem2 == "")
                        {
                            strPrem2 = Convert.ToString(newFamiDisc);
                        }
                        else if (strPrem3 == "")
                        {
                            strPrem3 = Convert.ToString(newFamiDisc);
                        }
                        else if (strPrem4 == "")
                        {
                            strPrem4 = Convert.ToString(newFamiDisc);
                        }
                        else
                        {
                            strPrem5 = Convert.ToString(newFamiDisc);
                        }


                        CoPayPrem = Convert.ToString(newFamiDisc);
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
        /// Records a discount only for two or more members: the first row's Discount percentage
        /// from GetFamilyDiscount, applied to FinalPrem and rounded to 2 places, goes into the next
        /// slot and FamiDiscPrem. A member count of one, zero or less, or an empty lookup records
        /// nothing.
        /// </summary>
        private void FamilyDiscount(int ProdID, double FinalPrem, int TotalMemb)
        {
            int Members = 0;

            if (TotalMemb != 0)
            {

                Members = TotalMemb;

            }

            if (Members > 1)
            {
                // The member count is sent as text together with the product.
                DataTable dt = GetFamilyDiscount(ProdID, Convert.ToString(Members));

                if (dt.Rows.Count > 0)
                {
                    string Disc = dt.Rows[0]["Discount"].ToString();
                    double newDisc = Convert.ToDouble(Disc);

                    double Mulval = Convert.ToDouble(FinalPrem) * newDisc;
                    // Example: FinalPrem 20000, 3 members and Discount 10 give 2000.
                    double newPrem = Math.Round((Mulval / 100), 2);

                    if (strPrem2 == "")
                    {
                        strPrem2 = Convert.ToString(newPrem);
                    }
                    else if (strPrem3 == "")
                    {
                        strPrem3 = Convert.ToString(newPrem);
                    }
                    else if (strPrem4 == "")
                    {
                        strPrem4 = Convert.ToString(newPrem);
                    }
                    else
                    {
                        strPrem5 = Convert.ToString(newPrem);
                    }



                    FamiDiscPrem = Convert.ToString(newPrem);
                }
            }


        }

        /// <summary>
        /// Returns the company bridge's table for this product and member count, both sent as text;
        /// the empty table created first is replaced by that result.
        /// </summary>
        private DataTable GetFamilyDiscount(int ProdID, string TotMemb)
        {
            DataTable dtDiscount = null;
            ICompanyBridge companyBridge = null;

            try
            {
                dtDiscount = new DataTable();
                companyBridge = BridgeFactory.GetCompanyBridge(dataLibrary);
                dtDiscount = companyBridge.GetFamilyDiscount(Convert.ToString(ProdID), TotMemb);
            }

            catch
            {
                throw;
            }

            finally
            {
                companyBridge = null;
            }

            return dtDiscount;
        }

        /// <summary>
        /// Multi-year step. With two or more members it always records an amount: the percentage
        /// from the row whose NoOfYear equals YearID, applied to FinalPrem, when YearID is above 1
        /// and the lookup has rows, and 0 otherwise. With fewer than two members it records
        /// nothing.
        /// </summary>
        private void MultYearDiscount(int ProdID, double FinalPrem, int TotalMemb, int YearID)
        {

            DataTable dt = null;
            INLLookUpBridge lookupBridge = null;
            Parameters para = null;
            double newPrem = 0;

            try
            {
                lookupBridge = BridgeFactory.GetLookupBridge(dataLibrary);

                Parameter param = new Parameter("ProdID", ProdID); para = new Parameters(); para.Add(param);
                // The table is fetched before the member check, so the lookup runs even when no
                // discount follows.
                dt = lookupBridge.LookUpData(NLLookUpType.MultiYearDiscount, para);

                int Members = 0;

                if (TotalMemb != 0)
                {

                    Members = TotalMemb;

                }
                if (Members > 1)
                {
                    if (YearID > 1)
                    {

                        if (dt.Rows.Count > 0)
                        {
                            // The filter is a DataTable expression built from YearID, such as
                            // "NoOfYear=3".
                            DataRow[] rows = dt.Select("NoOfYear=" + YearID.ToString() + "");

                            // CopyToDataTable throws InvalidOperationException when no row
                            // matches, so once the product has rows, each YearID above 1 needs a
                            // row of its own.
                            dt = rows.CopyToDataTable();

                            string Disc = dt.Rows[0]["Discount"].ToString();
                            double newDisc = Convert.ToDouble(Disc);
                            double Mulval = Convert.ToDouble(FinalPrem) * newDisc;
                            // Example: FinalPrem 20000 and Discount 7.5 give 1500.
                            newPrem = Math.Round((Mulval / 100), 2);
                        }
                    }

                    // A zero amount still takes a slot, which moves later steps' amounts along.
                    if (strPrem2 == "")
                    {
                        strPrem2 = Convert.ToString(newPrem);
                    }
                    else if (strPrem3 == "")
                    {
                        strPrem3 = Convert.ToString(newPrem);
                    }
                    else if (strPrem4 == "")
                    {
                        strPrem4 = Convert.ToString(newPrem);
                    }
                    else
                    {
                        strPrem5 = Convert.ToString(newPrem);
                    }



                    MultYearDisc = Convert.ToString(newPrem);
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
        /// Builds the 13-field base premium. Stages in order: the basic premium lookup (used
        /// directly for year 1, otherwise through the product's multi-year rule), parameter
        /// amounts, the claim-free discount, the entry load, add-ons, and finally
        /// FinalBasePremCalculation. The Para and AddOn strings must follow the formats CalcParam
        /// and CalcAddOn expect.
        /// </summary>
        public string GetIndiBasePrem(int ProdID, int PlanID, int ZoneID, int YearID, int Age, string Sum, int VoluDedu, string Para1, string Para2, string Para3, string Para4, string Para5, string Para6, string AddOn1, string AddOn2, string AddOn3, int ClaiYear, int EntrLoad, int MembID, string WEDate, string InsuId = "0")
        {
            try
            {
                DataTable dt = null;
                DataTable dtProdDetail = null;
                DataTable dtMultyCalc = null;
                DataTable dtWE = null;
                DataTable dtMulYDisc = null;
                string MultYearCalc = string.Empty;
                double ParAmt = 0; double Discount = 0; double MulDisParAmt = 0;
                double Premium = 0;
                double DiscAmt = 0; double WEPrem = 0;

                ICompanyBridge prodBridge = null;
                INLLookUpBridge lookupBridge = null;
                Parameters para = null;


                lookupBridge = BridgeFactory.GetLookupBridge(dataLibrary);

                Parameter prodparam = new Parameter("ProdID", ProdID);
                Parameter planparam = new Parameter("PlanID", PlanID);
                Parameter zoneparam = new Parameter("ZoneID", ZoneID);
                Parameter ageparam = new Parameter("Age", Age);
                Parameter sumparam = new Parameter("Sum", Sum);
                Parameter yearparam = new Parameter("YearID", YearID);
                Parameter vdedparam = new Parameter("VoluDedu", VoluDedu);
                Parameter membIdparam = new Parameter("MembID", MembID);
                Parameter weDateparam = new Parameter("WEDate", WEDate);

                // The same nine parameters are sent again further down with Age + 1 and Age + 2 to
                // fetch later years' premiums.
                para = new Parameters();
                para.Add(prodparam);
                para.Add(planparam);
                para.Add(zoneparam);
                para.Add(ageparam);
                para.Add(sumparam);
                para.Add(yearparam);
                para.Add(vdedparam);
                para.Add(membIdparam);
                para.Add(weDateparam);

                // Row 0 holds the main premium; a second row, when present, feeds Premium2 or the
                // multi-year choices below.
                dt = lookupBridge.LookUpData(NLLookUpType.IndiBasicPremium, para);

                if (dt.Rows.Count > 0)
                {
                    // Year 1: row 0 is the base and row 1, if any, becomes Premium2.
                    if (YearID == 1)
                    {
                        string basprem = dt.Rows[0]["Premium"].ToString();
                        BasicPremium = basprem;
                        if (dt.Rows.Count > 1)
                        {
                            string prem2 = dt.Rows[1]["Premium"].ToString();
                            Premium2 = prem2;
                        }
                    }
                    else
                    {
                        dtProdDetail = new DataTable();
                        prodBridge = BridgeFactory.GetCompanyBridge(dataLibrary);
                        // The product's MultYearCalc setting picks the multi-year rule; row 0 is
                        // read without a count check, so the product must be found.
                        dtProdDetail = prodBridge.GetProdListByProdID(Convert.ToString(ProdID));
                        MultYearCalc = dtProdDetail.Rows[0]["MultYearCalc"].ToString();

                        // Type "R" reverses the rows. Row 0 becomes Premium2 and row 1 the base;
                        // with a single row, row 0 is the base too.
                        if (MultYearCalc == "R")
                        {
                            string prem1 = dt.Rows[0]["Premium"].ToString();
                            Premium2 = prem1;
                            BasicPremium = prem1;
                            if (dt.Rows.Count > 1)
                            {
                                string prem2 = dt.Rows[1]["Premium"].ToString();
                                BasicPremium = prem2;
                            }
                        }
                        else
                        {
                            // For any setting other than "R", the base is rebuilt from the
                            // product's multi-year discount rows when there are any.
                            lookupBridge = BridgeFactory.GetLookupBridge(dataLibrary);

                            Parameter param1 = new Parameter("ProdID", ProdID);
                            para = new Parameters();
                            para.Add(param1);
                            dtMultyCalc = lookupBridge.LookUpData(NLLookUpType.MultiYearDiscount, para);

                            // With discount rows, the base combines several years' premiums less a
                            // discount; without them, a premium row for YearID is used as it
                            // stands.
                            if (dtMultyCalc.Rows.Count > 0)
                            {
                                if (dt.Rows.Count > 0)
                                {
                                    string prem = dt.Rows[0]["Premium"].ToString();

                                    // DiscOnTota and Discount come from row 0; with several rows,
                                    // the Discount of the row whose NoOfYear equals YearID
                                    // replaces it when that row exists and its Discount is not
                                    // empty.
                                    string DiscOnType = Convert.ToInt32(dtMultyCalc.Rows[0]["DiscOnTota"]).ToString();
                                    Discount = Convert.ToDouble(dtMultyCalc.Rows[0]["Discount"]);

                                    if (dtMultyCalc.Rows.Count > 1)
                                    {
                                        DataRow[] rows = dtMultyCalc.Select("NoOfYear=" + YearID.ToString() + " ");
                                        if (rows != null && rows.Length > 0)
                                        {
                                            if (rows[0]["Discount"].ToString() != "")
                                                Discount = Convert.ToDouble(rows[0]["Discount"]);
                                        }
                                    }

                                    Parameter prodparam1 = new Parameter("ProdID", ProdID);
                                    Parameter planparam1 = new Parameter("PlanID", PlanID);
                                    Parameter zoneparam1 = new Parameter("ZoneID", ZoneID);
                                    // Premium at the next age, used as the following year's
                                    // premium.
                                    Parameter ageparam1 = new Parameter("Age", Age + 1);
                                    Parameter sumparam1 = new Parameter("Sum", Sum);
                                    Parameter yearparam1 = new Parameter("YearID", YearID);
                                    Parameter vdedparam1 = new Parameter("VoluDedu", VoluDedu);
                                    Parameter membIdparam1 = new Parameter("MembID", MembID);
                                    Parameter weDateparam1 = new Parameter("WEDate", WEDate);


                                    para = new Parameters();
                                    para.Add(prodparam1);
                                    para.Add(planparam1);
                                    para.Add(zoneparam1);
                                    para.Add(ageparam1);
                                    para.Add(sumparam1);
                                    para.Add(yearparam1);
                                    para.Add(vdedparam1);
                                    para.Add(membIdparam1);
                                    para.Add(weDateparam1);

                                    dtMulYDisc = lookupBridge.LookUpData(NLLookUpType.IndiBasicPremium, para);

                                    if (dtMulYDisc.Rows.Count > 0)
                                    {
                                        // Rounded to 2 places; an empty lookup leaves MulDisParAmt
                                        // at 0.
                                        MulDisParAmt = Math.Round(Convert.ToDouble(dtMulYDisc.Rows[0]["Premium"]), 2);
                                    }


                                    // For products 180, 181, 182 and 143 in year 3, the third
                                    // year's premium at Age + 2 is fetched as well.
                                    switch (ProdID)
                                    {
                                        case 180:
                                        case 181:
                                        case 182:
                                        case 143:
                                            if (YearID == 3)
                                            {
                                                int AgeYears = Age + 2;

                                                Parameter prodpara = new Parameter("ProdID", ProdID);
                                                Parameter planpara = new Parameter("PlanID", PlanID);
                                                Parameter zonepara = new Parameter("ZoneID", ZoneID);
                                                Parameter agepara = new Parameter("Age", AgeYears);
                                                Parameter sumpara = new Parameter("Sum", Sum);
                                                Parameter yearpara = new Parameter("YearID", YearID);
                                                Parameter vdedpara = new Parameter("VoluDedu", VoluDedu);
                                                Parameter membIdpara = new Parameter("MembID", MembID);
                                                Parameter weDatepara = new Parameter("WEDate", WEDate);


                                                para = new Parameters();
                                                para.Add(prodpara);
                                                para.Add(planpara);
                                                para.Add(zonepara);
                                                para.Add(agepara);
                                                para.Add(sumpara);
                                                para.Add(yearpara);
                                                para.Add(vdedpara);
                                                para.Add(membIdpara);
                                                para.Add(weDatepara);

                                                dtWE = lookupBridge.LookUpData(NLLookUpType.IndiBasicPremium, para);

                                                if (dtWE.Rows.Count > 0)
                                                {
                                                    // An empty lookup leaves WEPrem at 0.
                                                    WEPrem = Math.Round(Convert.ToDouble(dtWE.Rows[0]["Premium"]), 2);
                                                }
                                            }
                                            break;

                                    }


                                    // Type "1" discounts the whole multi-year total. Example for a
                                    // product outside the special cases: prem 10000, YearID 2 and
                                    // Discount 5 give ParAmt 20000, DiscAmt 1000 and a base of
                                    // 19000.
                                    if (DiscOnType == "1")
                                    {
                                        // Product 247 adds the next-age premium to the current one
                                        // once per extra year; the four listed products in year 3
                                        // add the current, next-age and Age + 2 premiums; every
                                        // other case multiplies the current premium by YearID.
                                        if (ProdID == 247 && YearID == 2)
                                            ParAmt = (Convert.ToDouble(prem) + MulDisParAmt);
                                        else if (ProdID == 247 && YearID == 3)
                                            ParAmt = (Convert.ToDouble(prem) + (MulDisParAmt * 2));
                                        else
                                        {
                                            switch (ProdID)
                                            {
                                                case 180:
                                                case 181:
                                                case 182:
                                                case 143:
                                                    if (YearID == 3)
                                                        ParAmt = (Convert.ToDouble(prem) + MulDisParAmt) + WEPrem;
                                                    else
                                                        ParAmt = Convert.ToDouble(prem) * Convert.ToInt32(YearID);
                                                    break;
                                                default:
                                                    ParAmt = Convert.ToDouble(prem) * Convert.ToInt32(YearID);
                                                    break;
                                            }
                                        }

                                        DiscAmt = (ParAmt * Discount / 100);
                                        Premium = (ParAmt - DiscAmt);
                                        BasicPremium = Convert.ToString(Premium);
                                    }
                                    else if (DiscOnType == "2")
                                    {
                                        // Type "2" discounts only the next-age premium and adds
                                        // the current premium in full. Example: prem 10000,
                                        // MulDisParAmt 11000 and Discount 5 give 10000 + 10450 =
                                        // 20450.
                                        DiscAmt = (MulDisParAmt * Discount / 100);
                                        Premium = (MulDisParAmt - DiscAmt);
                                        Premium = (Convert.ToDouble(prem) + Premium);
                                        BasicPremium = Convert.ToString(Premium);
                                    }
                                    else
                                    {
                                        // Any other type discounts one year's premium and takes it
                                        // for two years. Example: (10000 - 5% of 10000) x 2 = 19000.
                                        DiscAmt = (Convert.ToDouble(prem) * Discount / 100);
                                        Premium = (Convert.ToDouble(prem) - DiscAmt) * 2;
                                        BasicPremium = Convert.ToString(Premium);
                                    }
                                }
                            }
                            else
                            {
                                // No multi-year discount rows: with several premium rows the row
                                // whose NoOfYear equals YearID is used when its Premium is not
                                // empty, otherwise row 0; DataTable.Select needs a NoOfYear column
                                // in the result for this.
                                if (dt.Rows.Count > 0)
                                {
                                    if (dt.Rows.Count > 1)
                                    {
                                        DataRow[] rows = dt.Select("NoOfYear=" + YearID.ToString() + " ");
                                        if (rows != null && rows.Length > 0 && rows[0]["Premium"].ToString() != "")
                                            BasicPremium = Convert.ToString(rows[0]["Premium"]);
                                        else
                                            BasicPremium = dt.Rows[0]["Premium"].ToString();

                                    }
                                    else
                                        BasicPremium = dt.Rows[0]["Premium"].ToString();
                                }
                                else
                                {
                                    BasicPremium = Convert.ToString(0);
                                }
                            }

                        }
                    }

                }

                else
                {
                    // No premium row gives a base of 0; the later stages still run on it.
                    BasicPremium = Convert.ToString(0);
                }


                // Parameters are computed on the base before the claim-free discount, so
                // percentage parameters use the undiscounted figure.
                CalcParam(Convert.ToDouble(BasicPremium), Para1, Para2, Para3, Para4, Para5, Para6);

                // The claim-free discount is skipped when InsuId is "2", for product 133, and when
                // ClaiYear is 0 or less.
                if (InsuId != "2")
                {

                    if (ProdID != 133)
                    {
                        if (ClaiYear > 0)
                        {
                            // Replaces BasicPremium with the discounted value. Sum is converted to
                            // int here and for the entry-load lookup, so non-integer Sum text
                            // throws FormatException.
                            ClacClaiFreeYear(Convert.ToDouble(BasicPremium), ClaiYear, ProdID, Age, Convert.ToInt32(Sum));
                        }

                    }
                }

                // EntrLoad only decides whether the lookup runs; the amount itself comes from the
                // table.
                if (EntrLoad > 0)
                {
                    ClacEntrLoad(Convert.ToDouble(BasicPremium), EntrLoad, ProdID, Age, Convert.ToInt32(Sum));
                }


                // Add-ons are priced from age and their own sums, independent of the base premium.
                CalcAddOn(AddOn1, AddOn2, AddOn3, Age);

                // Formats the base after every stage has updated BasicPremium and the parameter,
                // add-on and entry-load fields.
                FinalBasePremCalculation(BasicPremium);

                return FinalBasicPremium;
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
        /// Formats the base result: total = base rounded to 2 places + six signed parameter amounts
        /// + three add-on premiums + EntryLoad, rounded again to 2 places. Empty fields count as
        /// zero, and Premium2 is reported but not added.
        /// </summary>
        private void FinalBasePremCalculation(string strPrem1)
        {
            double PremA1 = 0;
            double PremA2 = 0;
            double paraValue1 = 0;
            double paraValue2 = 0;
            double paraValue3 = 0;
            double paraValue4 = 0;
            double paraValue5 = 0;
            double paraValue6 = 0;
            double addValue1 = 0;
            double addValue2 = 0;
            double addValue3 = 0;
            double GrossVal = 0;

            if (strPrem1 != "")
            {
                PremA1 = Math.Round(Convert.ToDouble(strPrem1), 2);
            }

            if (ParaValue1 != "")
            {
                paraValue1 = Convert.ToDouble(ParaValue1);
            }

            if (ParaValue2 != "")
            {
                paraValue2 = Convert.ToDouble(ParaValue2);
            }

            if (ParaValue3 != "")
            {
                paraValue3 = Convert.ToDouble(ParaValue3);
            }

            if (ParaValue4 != "")
            {
                paraValue4 = Convert.ToDouble(ParaValue4);
            }

            if (ParaValue5 != "")
            {
                paraValue5 = Convert.ToDouble(ParaValue5);
            }

            if (ParaValue6 != "")
            {
                paraValue6 = Convert.ToDouble(ParaValue6);
            }

            if (AddOnValue1 != "")
            {
                addValue1 = Convert.ToDouble(AddOnValue1);
            }

            if (AddOnValue2 != "")
            {
                addValue2 = Convert.ToDouble(AddOnValue2);
            }

            if (AddOnValue3 != "")
            {
                addValue3 = Convert.ToDouble(AddOnValue3);
            }

            if (Premium2 != "")
            {
                PremA2 = Math.Round(Convert.ToDouble(Premium2), 2);
            }

            // Example: base 10000, parameter 1 as a 500 load, add-on 1 at 300 and entry load 200
            // give 11000.
            GrossVal = Math.Round(Convert.ToDouble(PremA1 + paraValue1 + paraValue2 + paraValue3 + addValue1 + addValue2 + addValue3 + EntryLoad + paraValue4 + paraValue5 + paraValue6), 2);
            // Field order: total, parameters 1 to 3, Premium2, add-ons 1 to 3, EntryLoad, rounded
            // base, parameters 4 to 6, so the example gives
            // "11000,500,0,0,0,300,0,0,200,10000,0,0,0". Parameter amounts keep their sign here,
            // unlike in the gross result.
            FinalBasicPremium = Convert.ToString(GrossVal) + "," + paraValue1.ToString() + "," + paraValue2.ToString() + "," + paraValue3.ToString() + "," + PremA2.ToString() + "," + addValue1.ToString() + "," + addValue2.ToString() + "," + addValue3.ToString() + "," + EntryLoad.ToString() + "," + PremA1.ToString() + "," + paraValue4.ToString() + "," + paraValue5.ToString() + "," + paraValue6.ToString();
        }

        /// <summary>
        /// Base-premium counterpart of CalculateParameter, called from GetIndiBasePrem with
        /// BasicPremium. It uses the same string format and sign rule, but slots stop at strPrem4
        /// (later amounts overwrite it), and ParaValue1 is overwritten on every run like the
        /// others.
        /// </summary>
        private void CalcParam(double Premium, string Para1, string Para2, string Para3, string Para4, string Para5, string Para6)
        {
            double ParaValue = 0;
            string LoadorDeduct = string.Empty;
            double newPrem = 0;

            try
            {
                for (int i = 1; i <= 6; i++)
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
                    if (i == 4)
                    {
                        strParam = Para4.Split('_');
                    }
                    if (i == 5)
                    {
                        strParam = Para5.Split('_');
                    }
                    if (i == 6)
                    {
                        strParam = Para6.Split('_');
                    }

                    // Flag "1" applies the parameter; flag "0" zeroes it below; any other flag
                    // leaves its amount unchanged.
                    if (strParam[1] == "1")
                    {
                        ParaValue = Convert.ToDouble(strParam[0]);
                        LoadorDeduct = strParam[2];

                        if (strParam[3] == "A")
                        {
                            newPrem = ParaValue;
                        }
                        else
                        {
                            // Example: "5_1_L_P" on 10000 stores "500"; "250_1_M_A" stores "-250".
                            newPrem = Math.Round(((Premium * ParaValue) / 100), 2);
                        }

                        // Only three slots are used here, so from the third applied amount on
                        // strPrem4 is overwritten.
                        if (strPrem2 == "")
                        {
                            strPrem2 = Convert.ToString(newPrem);
                        }
                        else if (strPrem3 == "")
                        {
                            strPrem3 = Convert.ToString(newPrem);
                        }
                        else
                        {
                            strPrem4 = Convert.ToString(newPrem);
                        }
                        if (i == 1)
                        {

                            if (LoadorDeduct == "L")
                            {
                                ParaValue1 = Convert.ToString(newPrem);
                            }
                            else
                            {
                                ParaValue1 = Convert.ToString(newPrem * -1);
                            }
                        }

                        if (i == 2)
                        {
                            if (LoadorDeduct == "L")
                            {
                                ParaValue2 = Convert.ToString(newPrem);
                            }
                            else
                            {
                                ParaValue2 = Convert.ToString(newPrem * -1);
                            }
                        }
                        if (i == 3)
                        {
                            if (LoadorDeduct == "L")
                            {
                                ParaValue3 = Convert.ToString(newPrem);
                            }
                            else
                            {
                                ParaValue3 = Convert.ToString(newPrem * -1);
                            }
                        }
                        if (i == 4)
                        {
                            if (LoadorDeduct == "L")
                            {
                                ParaValue4 = Convert.ToString(newPrem);
                            }
                            else
                            {
                                ParaValue4 = Convert.ToString(newPrem * -1);
                            }
                        }
                        if (i == 5)
                        {
                            if (LoadorDeduct == "L")
                            {
                                ParaValue5 = Convert.ToString(newPrem);
                            }
                            else
                            {
                                ParaValue5 = Convert.ToString(newPrem * -1);
                            }
                        }
                        if (i == 6)
                        {
                            if (LoadorDeduct == "L")
                            {
                                ParaValue6 = Convert.ToString(newPrem);
                            }
                            else
                            {
                                ParaValue6 = Convert.ToString(newPrem * -1);
                            }
                        }

                    }


                    else if (strParam[1] == "0")
                    {
                        // A parameter with flag "0" records "0" but takes no slot.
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
                        if (i == 4)
                        {
                            ParaValue4 = Convert.ToString(0);
                        }
                        if (i == 5)
                        {
                            ParaValue5 = Convert.ToString(0);
                        }
                        if (i == 6)
                        {
                            ParaValue6 = Convert.ToString(0);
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
        /// Looks up each add-on's premium by AddonID, Rate, Age and the add-on's own sum, storing
        /// the first row's Premium in AddOnValue1..AddOnValue3 by position. An AddonID of 0 or an
        /// empty lookup leaves that position's value unchanged.
        /// </summary>
        private void CalcAddOn(string AddOn1, string AddOn2, string AddOn3, int Age)
        {
            DataTable dt = null;
            string[] addOnStr = null;
            int Rate = 0; int AddonID = 0;

            string SumVal = string.Empty;
            double AddOnPrem = 0;
            int AdulMemb = 0;
            int ChilMember = 0;


            try
            {
                // Each AddOn string must split on '_' into at least three parts with numeric first
                // and third parts, such as "0_0_0" for no add-on; otherwise the indexing or
                // conversion throws.
                for (int i = 1; i <= 3; i++)
                {
                    if (i == 1)
                    {
                        addOnStr = AddOn1.Split('_');
                    }

                    if (i == 2)
                    {
                        addOnStr = AddOn2.Split('_');
                    }

                    if (i == 3)
                    {
                        addOnStr = AddOn3.Split('_');
                    }

                    AddonID = Convert.ToInt32(addOnStr[0]);
                    SumVal = addOnStr[1];
                    Rate = Convert.ToInt32(addOnStr[2]);

                    // AdulMemb is not reset inside the loop, so once an add-on has Rate 2, later
                    // add-ons are also sent with AdulMemb 1. ChilMemb is always sent as 0.
                    if (Rate == 2)
                    {
                        AdulMemb = 1;
                    }


                    // AddonID 0 marks an empty position, and no lookup runs for it.
                    if (AddonID != 0)
                    {
                        INLLookUpBridge lookupBridge = null;
                        Parameters para = null;
                        lookupBridge = BridgeFactory.GetLookupBridge(dataLibrary);
                        Parameter rateparam = new Parameter("Rate", Rate);
                        Parameter addidparam = new Parameter("AddonID", AddonID);
                        Parameter ageparam = new Parameter("Age", Age);
                        Parameter sumparam = new Parameter("Sum", SumVal);
                        Parameter adulparam = new Parameter("AdulMemb", AdulMemb);
                        Parameter chilparam = new Parameter("ChilMemb", ChilMember);



                        para = new Parameters();
                        para.Add(rateparam);
                        para.Add(addidparam);
                        para.Add(ageparam);
                        para.Add(sumparam);
                        para.Add(adulparam);
                        para.Add(chilparam);

                        dt = lookupBridge.LookUpData(NLLookUpType.AddOnPremCalc, para);

                        if (dt.Rows.Count > 0)
                        {
                            // Only the first row's Premium is taken; a value that cannot be
                            // converted to double throws.
                            AddOnPrem = Convert.ToDouble(dt.Rows[0]["Premium"]);
                            if (i == 1)
                            {
                                AddOnValue1 = Convert.ToString(AddOnPrem);
                            }
                            if (i == 2)
                            {
                                AddOnValue2 = Convert.ToString(AddOnPrem);
                            }
                            if (i == 3)
                            {
                                AddOnValue3 = Convert.ToString(AddOnPrem);
                            }

                        }
                    }

                }
            }

            catch (Exception ex)
            {
                throw ex;
            }

            finally
            {

            }

        }

        /// <summary>
        /// Applies the claim-free discount to BasicPremium: ClaiYear × DiscPerYear percent, capped
        /// at MaxDisc, using the first row for this product, age and sum. An empty lookup leaves
        /// BasicPremium unchanged.
        /// </summary>
        private void ClacClaiFreeYear(double BasePrem, int ClaiYear, int ProdID, int Age, int Sum)
        {
            INLLookUpBridge lookupBridge = null;
            Parameters para = null;
            DataTable dt = null;

            int DiscPerYear = 0; int TotalDisc = 0; int MaxDisc = 0;
            double DiscClimAmt = 0;
            try
            {
                lookupBridge = BridgeFactory.GetLookupBridge(dataLibrary);
                Parameter prodparam = new Parameter("ProdID", ProdID);
                Parameter ageparam = new Parameter("Age", Age);
                Parameter Sumparam = new Parameter("Sum", Sum);

                para = new Parameters();
                para.Add(prodparam);
                para.Add(ageparam);
                para.Add(Sumparam);

                dt = lookupBridge.LookUpData(NLLookUpType.ClaimFreeYear4Product, para);

                if (dt.Rows.Count > 0)
                {
                    DiscPerYear = Convert.ToInt32(dt.Rows[0]["DiscPerYear"]);
                    MaxDisc = Convert.ToInt32(dt.Rows[0]["MaxDisc"]);
                    // Example: 3 years at 5 percent give 15; with MaxDisc 20 a base of 10000
                    // becomes 8500, while 5 years (25) are capped at 20 and give 8000.
                    TotalDisc = ClaiYear * DiscPerYear;
                    if (TotalDisc > MaxDisc)
                    {
                        DiscClimAmt = ((BasePrem * MaxDisc) / 100);
                        // Not rounded here; FinalBasePremCalculation rounds the base to 2 places.
                        BasicPremium = Convert.ToString(BasePrem - DiscClimAmt);
                    }
                    else
                    {
                        DiscClimAmt = ((BasePrem * TotalDisc) / 100);
                        BasicPremium = Convert.ToString(BasePrem - DiscClimAmt);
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
        /// Sets EntryLoad from the Load column of the first row for this product, age and sum; an
        /// empty lookup leaves EntryLoad at its earlier value, which is 0 on a new instance.
        /// </summary>
        private void ClacEntrLoad(double BasePrem, int EntrLoad, int ProdID, int Age, int Sum)
        {
            DataTable dt = null;
            INLLookUpBridge lookupBridge = null;
            Parameters para = null;

            try
            {
                lookupBridge = BridgeFactory.GetLookupBridge(dataLibrary);

                Parameter prodparam = new Parameter("ProdID", ProdID);
                Parameter ageparam = new Parameter("Age", Age);
                Parameter Sumparam = new Parameter("Sum", Sum);

                para = new Parameters();
                para.Add(prodparam);
                para.Add(ageparam);
                para.Add(Sumparam);

                dt = lookupBridge.LookUpData(NLLookUpType.EntryLoadforProduct, para);

                if (dt.Rows.Count > 0)
                {
                    // Convert.ToInt32 rounds a fractional Load to the nearest integer, with ties
                    // going to the even number.
                    EntryLoad = Convert.ToInt32(dt.Rows[0]["Load"]);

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
    }
}
