using System;
using System.Data;
using System.Text.RegularExpressions;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of the reference lookups: one query for each NLLookUpType. A query parameter that
    /// the caller leaves out, or passes as null, matches every row, so LookUpData(type) returns
    /// the whole table. The health rate lookups keep, for each product, plan, zone, sum insured
    /// and term, the rows of the latest WEDate on or before the caller's WEDate (today when it is
    /// empty); a rate row with no WEDate is in force from the start, and one with no deductible,
    /// member number (TotMemb) or DailyCashAmt matches any.
    /// </summary>
    public class LookUpDAL : INLLookUpBridge
    {
        #region "Class Variable"
        private DataLib dataLibrary = null;
        #endregion

        #region constructor
        public LookUpDAL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #endregion

        public DataTable LookUpData(NLLookUpType lookUpType)
        {
            return LookUpData(lookUpType, null);
        }

        public DataTable LookUpData(NLLookUpType lookUpType, Parameters parameters)
        {
            DataTable dtLookUp = null;
            string sql = null;
            try
            {
                sql = GetLookUpSql(lookUpType);
                dtLookUp = dataLibrary.ExecuteDataTable(sql, BindQueryParameters(sql, parameters));
            }
            catch
            {
                throw;
            }
            return dtLookUp;
        }

        /// <summary>
        /// Pages the lookup's query. parameters holds the query's own values and pageIndex
        /// (0-based), pageSize (0 or missing: all rows), sortExpression (ORDER BY text) and
        /// filterExpression (WHERE text over the query's columns). Table 0 is the page; table 1
        /// has one row whose TotalRows is the count of filtered rows.
        /// </summary>
        public DataSet LookUpPageData(NLLookUpType lookUpType, Parameters parameters)
        {
            DataSet dsPage = null;
            Parameters queryParameters = null;
            string sql = null;
            string filter = null;
            string sort = null;
            int pageIndex = 0;
            int pageSize = 0;
            try
            {
                parameters = parameters ?? new Parameters();
                sql = GetLookUpSql(lookUpType);
                filter = Convert.ToString(parameters["filterExpression"]);
                sort = Convert.ToString(parameters["sortExpression"]);
                pageIndex = Convert.ToInt32(parameters["pageIndex"] ?? 0);
                pageSize = Convert.ToInt32(parameters["pageSize"] ?? 0);
                sql = "SELECT * FROM (" + sql + ")" + (filter == "" ? "" : " WHERE " + filter);
                queryParameters = BindQueryParameters(sql, parameters);
                queryParameters.Add(new Parameter("PageRows", pageSize > 0 ? pageSize : -1));
                queryParameters.Add(new Parameter("PageSkip", pageSize > 0 ? pageSize * pageIndex : 0));
                dsPage = dataLibrary.ExecuteDataSet(sql + (sort == "" ? "" : " ORDER BY " + sort) + " LIMIT @PageRows OFFSET @PageSkip; SELECT COUNT(*) AS TotalRows FROM (" + sql + ")", queryParameters);
            }
            catch
            {
                throw;
            }
            return dsPage;
        }

        #region Common Methods
        /// <summary>
        /// The caller's parameters, plus null for each @name of the query that they lack.
        /// </summary>
        private static Parameters BindQueryParameters(string sql, Parameters parameters)
        {
            Parameters bound = new Parameters();
            if (parameters != null)
            {
                bound.AddRange(parameters);
            }
            foreach (Match match in Regex.Matches(sql, @"@(\w+)"))
            {
                if (bound.Find(p => string.Equals(p.Name, match.Groups[1].Value, StringComparison.OrdinalIgnoreCase)) == null)
                {
                    bound.Add(new Parameter(match.Groups[1].Value, null));
                }
            }
            return bound;
        }

        private static string GetLookUpSql(NLLookUpType lookUpType)
        {
            const string prodRate = "ProdID = IFNULL(@ProdID, ProdID) AND PlanID = IFNULL(@PlanID, PlanID) AND ZoneID = IFNULL(@ZoneID, ZoneID)"
                + " AND IFNULL(@Age, AgeFrom) BETWEEN AgeFrom AND AgeTo AND SumInsu = IFNULL(@Sum, SumInsu) AND NoOfYear IN (1, IFNULL(@YearID, NoOfYear))";
            const string prodBand = " WHERE ProdID = IFNULL(@ProdID, ProdID) AND IFNULL(@Age, AgeFrom) BETWEEN AgeFrom AND AgeTo AND IFNULL(@Sum, SumFrom) BETWEEN SumFrom AND SumTo";
            switch (lookUpType)
            {
                case NLLookUpType.CalculatorSteps:
                case NLLookUpType.ProductPremCalcStep:
                    return "SELECT PremCalcStepID, ProdID, StepNo, ActiID, ApplOn FROM PremCalcStep WHERE ProdID = IFNULL(@ProdID, ProdID) ORDER BY ProdID, StepNo, PremCalcStepID";
                case NLLookUpType.VolunDeduDetail:
                case NLLookUpType.VoluntarilyDeductibleDiscount:
                    return "SELECT VoluDeduDiscID, ProdID, Deduct, Discount FROM VoluDeduDisc WHERE ProdID = IFNULL(@ProdID, ProdID) AND Deduct = IFNULL(@Deduct, Deduct)";
                case NLLookUpType.CoPaymentDetail:
                case NLLookUpType.CoPaymentDiscount:
                    return "SELECT CoPayDiscID, ProdID, CoPay, Discount FROM CoPayDisc WHERE ProdID = IFNULL(@ProdID, ProdID) AND CoPay = IFNULL(@CoPayID, CoPay)";
                case NLLookUpType.GETDISCOFFERMASTER:
                case NLLookUpType.MultiYearDiscount:
                    return "SELECT DiscOfferID, ProdID, NoOfYear, Discount, DiscOnTota FROM DiscOfferMast WHERE ProdID = IFNULL(@ProdID, ProdID) ORDER BY ProdID, NoOfYear";
                case NLLookUpType.IndiBasicPremium:
                    return RatesInForce("IndiPremRateID, ProdID, PlanID, ZoneID, AgeFrom, AgeTo, SumInsu, NoOfYear, VoluDedu, WEDate, Premium, ServTax", "IndiPremRate",
                        prodRate + " AND IFNULL(VoluDedu = @VoluDedu, 1)") + " ORDER BY NoOfYear, IndiPremRateID";
                case NLLookUpType.GETFLOATERPREMIUM:
                    return RatesInForce("FlotPremRateID, ProdID, PlanID, ZoneID, AgeFrom, AgeTo, SumInsu, AdulMemb, ChilMemb, NoOfYear, Dedu, TotMemb, DailyCashAmt, WEDate, Premium, ServTax",
                        "FlotPremRate", prodRate + " AND AdulMemb = IFNULL(@AdulMemb, AdulMemb) AND ChilMemb = IFNULL(@ChilMemb, ChilMemb)"
                        + " AND IFNULL(Dedu = @Dedu, 1) AND IFNULL(TotMemb = @TotMemb, 1) AND IFNULL(DailyCashAmt = @DailyCashAmt, 1)") + " ORDER BY NoOfYear, FlotPremRateID";
                case NLLookUpType.GETADDONPREMQUOT:
                case NLLookUpType.AddOnPremCalc:
                    return "SELECT HealAddOnRateID, AddOnID, RateType, AgeFrom, AgeTo, SumInsu, AdulMemb, ChilMemb, Premium FROM HealAddOnRate WHERE AddOnID = IFNULL(@AddonID, AddOnID)"
                        + " AND RateType = IFNULL(@Rate, RateType) AND IFNULL(@Age, AgeFrom) BETWEEN AgeFrom AND AgeTo AND SumInsu = IFNULL(@Sum, SumInsu)"
                        + " AND AdulMemb = IFNULL(@AdulMemb, AdulMemb) AND ChilMemb = IFNULL(@ChilMemb, ChilMemb)";
                case NLLookUpType.ClaimFreeYear4Product:
                    return "SELECT ClaiFreeDiscID, ProdID, AgeFrom, AgeTo, SumFrom, SumTo, DiscPerYear, MaxDisc FROM ClaiFreeDisc" + prodBand;
                case NLLookUpType.EntryLoadforProduct:
                    return "SELECT EntrLoadID, ProdID, AgeFrom, AgeTo, SumFrom, SumTo, Load FROM EntrLoad" + prodBand;
                case NLLookUpType.GETBASICPREMEXSERVETAX:
                    return "SELECT ROUND(CAST(@Prem AS REAL) * 100 / (100 + IFNULL((SELECT ServTax FROM ServTaxMast WHERE StartDate <= @StartDate"
                        + " ORDER BY StartDate DESC LIMIT 1), 0)), 2) AS BasicPrem";
                default:
                    throw new ArgumentOutOfRangeException("lookUpType", lookUpType, "No lookup query for this type.");
            }
        }

        /// <summary>
        /// The columns of the table's rate rows that meet the conditions and are in force on @WEDate
        /// (today when empty): for each product, plan, zone, sum insured and term, those of the
        /// latest WEDate on or before it.
        /// </summary>
        private static string RatesInForce(string columns, string table, string conditions)
        {
            return "SELECT " + columns + " FROM (SELECT *, MAX(IFNULL(WEDate, '')) OVER (PARTITION BY ProdID, PlanID, ZoneID, SumInsu, NoOfYear) AS InForce FROM " + table
                + " WHERE " + conditions + " AND IFNULL(WEDate, '') <= IFNULL(NULLIF(@WEDate, ''), date('now', 'localtime'))) WHERE IFNULL(WEDate, '') = InForce";
        }
        #endregion
    }
}
