using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of motor policies, their rates, claims, add-ons, renewals and reports.
    /// </summary>
    public class MotorPolicyDAL : IMotorPolicyDAL
    {
        #region "Class Variable"
        protected DataLib dataLibrary = null;
        #endregion

        #region constructor
        public MotorPolicyDAL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #endregion

        public bool SaveMotorPolicyData(DataRow masterRow)
        {
            throw new NotImplementedException();
        }

        public DataTable getUnPolicyMasterRow(object PoliID, object ProdID)
        {
            throw new NotImplementedException();
        }

        public DataSet GetPremiumScheduleODLP(string VehiTypeID)
        {
            throw new NotImplementedException();
        }

        public IDataReader GetRatesByLoadDesc(int LoadDiscID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetVoluntaryDeductible(string VehiTypeID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetServiceTax()
        {
            throw new NotImplementedException();
        }

        public object GetDepreciaterateByVehiAge(decimal VehicleAge)
        {
            throw new NotImplementedException();
        }

        public DataSet GetBasicODPremium(decimal VehicleAge, string VehiTypeID, string Zone, string CC, string StartDate)
        {
            throw new NotImplementedException();
        }

        public bool SaveMOtorPolicyDetails(DataRow datarow, DataSet dataset, int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetMotorPolicy(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataTable GetInsurerForClaim(int ProdId, int PoliId, string ProdType)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSurveyorList()
        {
            throw new NotImplementedException();
        }

        public bool SaveLossClaimDetails(DataRow drLossDetsils)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSurveyorListBySurvID(int SurvID)
        {
            throw new NotImplementedException();
        }

        public object GetVehiTypeIDByPoliID(int PoliID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Motor policies ending in Param["Month"] (1-12) of Param["Year"] and not renewed yet.
        /// </summary>
        public DataTable GetMotoPolicyForRenewalByMonth(Parameters Param)
        {
            DataTable dtPoli = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("PageType", MotorPage) };
                dtPoli = GetDuePolicies(Param["Month"], Param["Year"], NotRenewed + " AND pr.PageType = @PageType", parameters);
            }
            catch
            {
                throw;
            }
            return dtPoli;
        }

        public DataTable GetCustomerTypeByMemberID(int MembID)
        {
            DataTable dtMemb = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("MembID", MembID) };
                dtMemb = dataLibrary.ExecuteDataTable("SELECT MembID, MembName, CustType FROM MembMast WHERE MembID = @MembID", parameters);
            }
            catch
            {
                throw;
            }
            return dtMemb;
        }

        public object GetVoulDiscPercByVehiTypeAndAmount(string VehiTypeID, int DeduAmou)
        {
            throw new NotImplementedException();
        }

        public DataSet GetMotorRelatedDetails(int PolicyId, string RiskDate)
        {
            throw new NotImplementedException();
        }

        public bool SaveUNPolicyDetail(DataRow masterRow, DataSet detailData)
        {
            throw new NotImplementedException();
        }

        public DataTable GetProdByInsuID(int InsuID)
        {
            DataTable dtProd = null;
            try
            {
                dtProd = GetProducts("pr.InsuID = @InsuID", InsuID, 0);
            }
            catch
            {
                throw;
            }
            return dtProd;
        }

        public DataTable GetNCBMast()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Insurers by InsuCode; Mode is a product page type (Motor, Individual, Floater, ...) and
        /// keeps the insurers that have such a product; empty lists all.
        /// </summary>
        public DataTable GetSnInsuMastList(string Mode)
        {
            DataTable dtInsu = null;
            try
            {
                dtInsu = GetInsurers(Mode, 0);
            }
            catch
            {
                throw;
            }
            return dtInsu;
        }

        /// <summary>
        /// The insurer's products in one product group, the group being the product category
        /// (ProdCateMast).
        /// </summary>
        public DataTable GetProdGrouAndMastData(int InsuID, int ProdGrouID)
        {
            DataTable dtProd = null;
            try
            {
                dtProd = GetProducts("pr.InsuID = @InsuID AND pr.ProdCateID = @ProdCateID", InsuID, ProdGrouID);
            }
            catch
            {
                throw;
            }
            return dtProd;
        }

        public DataTable GetInsuCompName(int ProdID)
        {
            DataTable dtInsu = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("ProdID", ProdID) };
                dtInsu = dataLibrary.ExecuteDataTable("SELECT i.* FROM InsuMast i JOIN ProdMast pr ON pr.InsuID = i.InsuID WHERE pr.ProdID = @ProdID", parameters);
            }
            catch
            {
                throw;
            }
            return dtInsu;
        }

        /// <summary>
        /// Policies whose number or holder's name contains the term.
        /// </summary>
        public DataTable GetPolicySearchResult(string term)
        {
            DataTable dtPoli = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("Term", term) };
                dtPoli = GetPolicies(" AND (p.PoliNo LIKE '%' || @Term || '%' OR m.MembName LIKE '%' || @Term || '%')", parameters);
            }
            catch
            {
                throw;
            }
            return dtPoli;
        }

        public DataTable GetSeatCapAndFuelType(int VehiID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The product with its category and PageType, the page its policies are entered on.
        /// </summary>
        public DataTable GetFromPage(int ProdID)
        {
            DataTable dtProd = null;
            try
            {
                dtProd = GetProducts("pr.ProdID = @ProdID", 0, ProdID);
            }
            catch
            {
                throw;
            }
            return dtProd;
        }

        public DataTable GetAddOnByVehiTypeAndProdID(int ProdID, int VehiTypeID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetAddOnRateByVehiAgeAndAddOnID(int AddOnID, int VehiAge)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Marks PolicyId Renewed and stores datarow as a new policy whose PrevPoliID is PolicyId, with
        /// the old policy's vehicle updated by the row's MotoPoliDeta columns, and the two tables' rows
        /// for the new policy (when a table is null, the old policy's loadings/discounts or add-ons are
        /// copied).
        /// </summary>
        public bool RenewMotorPolicyDetails(DataRow datarow, DataTable dtPoliPremLoadDisc, int PolicyId, DataTable dtAddOnDeta)
        {
            bool isSaved = false;
            int newPoliID = 0;
            try
            {
                dataLibrary.BeginTransaction();
                newPoliID = SaveRowWith("PoliMast", "PoliID", datarow, "PoliID", DBNull.Value, "PrevPoliID", PolicyId, "IsTemp", 0, "Renewed", 0);
                dataLibrary.ExecuteNonQuery("UPDATE PoliMast SET Renewed = 1 WHERE PoliID = @PoliID", NewParameters("PoliID", PolicyId));
                CopyPoliRows("MotoPoliDeta", "MotoPoliID", PolicyId, newPoliID);
                SaveRowWith("MotoPoliDeta", "MotoPoliID", datarow, "PoliID", newPoliID, "MotoPoliID",
                    dataLibrary.ExecuteScalar("SELECT MotoPoliID FROM MotoPoliDeta WHERE PoliID = @PoliID", NewParameters("PoliID", newPoliID)));
                SavePoliRows("PoliPremLoadDisc", "PoliPremLoadDiscID", dtPoliPremLoadDisc, PolicyId, newPoliID);
                SavePoliRows("PoliAddOnDeta", "PoliAddOnID", dtAddOnDeta, PolicyId, newPoliID);
                dataLibrary.CommitTransaction();
                isSaved = true;
            }
            catch
            {
                dataLibrary.RollbackTransaction();
                throw;
            }
            return isSaved;
        }

        public object GetPageTypeByProductID(int ProdID)
        {
            object pageType = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("ProdID", ProdID) };
                pageType = dataLibrary.ExecuteScalar("SELECT PageType FROM ProdMast WHERE ProdID = @ProdID", parameters);
            }
            catch
            {
                throw;
            }
            return pageType;
        }

        public object GetLastTempPolicy()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Every policy ending in the month of the year; RenePoliID is the policy that renewed it,
        /// null if none.
        /// </summary>
        public DataTable CheckRenewalsData(int Month, int Year)
        {
            DataTable dtPoli = null;
            try
            {
                dtPoli = GetDuePolicies(Month, Year, "", new Parameters());
            }
            catch
            {
                throw;
            }
            return dtPoli;
        }

        public DataTable GetMotorClaimDetails(int PoliID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSavedAddOns(int PoliID, int InsuID, int VehiTypeID, int Segment, int VehiAge)
        {
            throw new NotImplementedException();
        }

        public DataTable GetQuoteAndPreviousPolicy(int ProdID, int RecoType, int MembID, int PoliID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetPreviousPolicyBYMembID(int MembID)
        {
            throw new NotImplementedException();
        }

        public bool UpdateQuoteToPolicy(DataRow datarow)
        {
            throw new NotImplementedException();
        }

        public DataSet GetMotorForQuoteToPolicyByPoliID(DataRow datarow)
        {
            throw new NotImplementedException();
        }

        public bool NewMotorPolicyDetailsFromQuote(DataRow datarow, DataTable dtPoliPremLoadDisc)
        {
            throw new NotImplementedException();
        }

        public DataSet GetMotorPolicyForMobile(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetClaimDocument(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public bool DeleteNonLifePolicyByPoliID(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetHealtFloatQuoteForReportByPoliID(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, FloaterPage, ByPoli + " AND p.IsTemp = 1", true);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        public bool UpdateQuoteByPoliId(string RenewalNo, int PolicyId, double ServTax, double NetPrem)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Own-agency insurers (IsOwnAgen = 1) that have a product of the PageType; null or empty:
        /// all of them.
        /// </summary>
        public DataTable GetOwnAgencyInsuMastList(string PageType)
        {
            DataTable dtInsu = null;
            try
            {
                dtInsu = GetInsurers(PageType, 1);
            }
            catch
            {
                throw;
            }
            return dtInsu;
        }

        public DataTable GetProdCategoryMaster()
        {
            DataTable dtCate = null;
            try
            {
                dtCate = dataLibrary.ExecuteDataTable("SELECT * FROM ProdCateMast ORDER BY ProdCateName");
            }
            catch
            {
                throw;
            }
            return dtCate;
        }

        public DataTable GetCoverNoteListing(int Edit, int InsuID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetPrevPolicyNo(int PoliId)
        {
            DataTable dtPoli = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("PoliID", PoliId) };
                dtPoli = dataLibrary.ExecuteDataTable("SELECT p.PoliID, p.PoliNo, pp.PoliID AS PrevPoliID, pp.PoliNo AS PrevPoliNo, pp.StartDate AS PrevStartDate, pp.EndDate AS PrevEndDate "
                    + "FROM PoliMast p JOIN PoliMast pp ON pp.PoliID = p.PrevPoliID WHERE p.PoliID = @PoliID", parameters);
            }
            catch
            {
                throw;
            }
            return dtPoli;
        }

        public bool SaveEndorseMentDetails(int PoliId, DataTable dtEndorments)
        {
            throw new NotImplementedException();
        }

        public DataSet GetBasicFactSheetReportByPoliId(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, null, ByPoli, false);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        public DataSet GetIndividualFactSheetReportByPoliId(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, IndividualPage, ByPoli, false);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        /// <summary>
        /// The motor policy's report; from "Quote" reads it only as a quote (IsTemp = 1). The last
        /// table is the signing user's UserMast row.
        /// </summary>
        public DataSet GetMotorDetailsForReport(int PolicyId, int UserId, string from)
        {
            DataSet dsReport = null;
            DataTable dtUser = null;
            Parameters parameters = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, MotorPage, ByPoli + (from == "Quote" ? " AND p.IsTemp = 1" : ""), true);
                parameters = new Parameters { new Parameter("UserID", UserId) };
                dtUser = dataLibrary.ExecuteDataTable("SELECT UserID, UserName, SignText FROM UserMast WHERE UserID = @UserID", parameters).Copy();
                dtUser.TableName = "Table" + dsReport.Tables.Count;
                dsReport.Tables.Add(dtUser);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        public bool SaveAddOnDetails(int AddOnID, DataSet dsAddOnDeta)
        {
            throw new NotImplementedException();
        }

        public DataSet GetHealthIndividualForReport(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, IndividualPage, ByPoli, true);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        public DataSet GetHealthFloaterForReport(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, FloaterPage, ByPoli, true);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        /// <summary>
        /// The policy that renewed PolicyId, if it is an individual health policy, with its members.
        /// </summary>
        public DataSet CheckRenewalIndividualType(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, IndividualPage, ByPrevPoli, false);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        public DataSet GetIndividualHealthEnhanced(int PolicyId)
        {
            DataSet dsEnha = null;
            try
            {
                dsEnha = GetHealthEnhanced(PolicyId, IndividualPage);
            }
            catch
            {
                throw;
            }
            return dsEnha;
        }

        /// <summary>
        /// The policy that renewed PolicyId, if it is a floater health policy, with its members.
        /// </summary>
        public DataSet CheckRenewalFloaterType(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, FloaterPage, ByPrevPoli, false);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        public DataSet GetFloaterHealthEnhanced(int PolicyId)
        {
            DataSet dsEnha = null;
            try
            {
                dsEnha = GetHealthEnhanced(PolicyId, FloaterPage);
            }
            catch
            {
                throw;
            }
            return dsEnha;
        }

        /// <summary>
        /// The holder's motor fact sheet: every motor policy of the member who holds PolicyId.
        /// </summary>
        public DataSet GetMotorFactSheetForReport(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, MotorPage, ByHolder, true);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        public bool DeleteMotorAddOnByAddOnID(int AddOnID)
        {
            throw new NotImplementedException();
        }

        public bool DeleteCoverNote(int CoverNoteBookID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The holder's fact sheet: every individual health policy of the member who holds PolicyId.
        /// </summary>
        public DataSet GetIndividualFactSheetReport(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, IndividualPage, ByHolder, false);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        /// <summary>
        /// The holder's fact sheet: every floater health policy of the member who holds PolicyId.
        /// </summary>
        public DataSet GetFloaterFactSheetReport(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, FloaterPage, ByHolder, false);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        /// <summary>
        /// The holder's fact sheet: every policy of the member who holds PolicyId.
        /// </summary>
        public DataSet GetBasicFactSheetReport(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, null, ByHolder, false);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        public DataSet GetAddonsByInsuAndVehiType(int InsuID, int VehiTypeID, int VehiAge, string Segment)
        {
            throw new NotImplementedException();
        }

        public DataTable GetAddonRateBySegVehiAge(int AddOnID, string Segment, int VehiAge)
        {
            throw new NotImplementedException();
        }

        public DataTable ConvertHealtQuoteToPolicyByPoliID(DataRow datarow)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The policy, while not renewed, with its holder's address and contact and its members.
        /// </summary>
        public DataSet GetBasicRenewalIntimation(int PolicyId)
        {
            DataSet dsReport = null;
            try
            {
                dsReport = GetPolicyReport(PolicyId, null, ByPoli + NotRenewed, false);
            }
            catch
            {
                throw;
            }
            return dsReport;
        }

        /// <summary>
        /// Unrenewed policies ending in Period ("yyyy-MM"; empty: any), among PoliiDs (empty: all), of
        /// the channel ChanName (empty: all). Addr stays when IsAddress is 1, MobiNo and EmaiID when
        /// IsContactInfo is 1.
        /// </summary>
        public DataSet GetrenewalListAdvanced(string PoliiDs, string Period, int IsAddress, int IsContactInfo, string ChanName)
        {
            DataSet dsRenewal = null;
            DataTable dtPoli = null;
            Parameters parameters = null;
            string[] period = null;
            try
            {
                period = (Period ?? "").Split('-');
                parameters = new Parameters { new Parameter("PoliIds", PoliiDs), new Parameter("ChanName", ChanName) };
                dtPoli = GetDuePolicies(period.Length > 1 ? period[1] : null, period[0], NotRenewed + InPoliIds + ByChannel, parameters);
                foreach (string column in new string[] { "Addr", "MobiNo", "EmaiID" })
                {
                    if (column == "Addr" ? IsAddress != 1 : IsContactInfo != 1)
                    {
                        dtPoli.Columns.Remove(column);
                    }
                }
                dsRenewal = dtPoli.DataSet;
            }
            catch
            {
                throw;
            }
            return dsRenewal;
        }

        /// <summary>
        /// Copies the members of the previous policy (PrevPoliID) to the renewed policy PolicyId,
        /// unless it has members.
        /// </summary>
        public bool SaveBasicRenewedMembers(int PolicyId)
        {
            bool isSaved = false;
            Parameters parameters = null;
            object prevPoliID = null;
            try
            {
                parameters = new Parameters { new Parameter("PoliID", PolicyId) };
                prevPoliID = dataLibrary.ExecuteScalar("SELECT PrevPoliID FROM PoliMast WHERE PoliID = @PoliID", parameters);
                isSaved = prevPoliID != null && prevPoliID != DBNull.Value && CopyPoliRows("PoliMembDeta", "PoliMembID", Convert.ToInt32(prevPoliID), PolicyId) > 0;
            }
            catch
            {
                throw;
            }
            return isSaved;
        }

        public DataTable DeleteClaimDetails(int ClaimID, int PoliID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The policy register. With isFilter 1 each non-empty filter applies: ChanName, PoliID, GrouID,
        /// and FromDate/ToDate ("yyyy-MM-dd") on the StartDate.
        /// </summary>
        public DataTable GetPoliRegi(int isFilter, string ChanName, string PoliID, string FromDate, string ToDate, string GrouID)
        {
            DataTable dtPoli = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("isFilter", isFilter), new Parameter("ChanName", ChanName), new Parameter("PoliID", PoliID),
                    new Parameter("FromDate", FromDate), new Parameter("ToDate", ToDate), new Parameter("GrouID", GrouID) };
                dtPoli = GetPolicies(" AND (@isFilter <> 1 OR (1 = 1" + ByChannel + " AND (IFNULL(@PoliID, '') = '' OR p.PoliID = CAST(@PoliID AS INTEGER))"
                    + " AND (IFNULL(@GrouID, '') = '' OR p.GrouID = CAST(@GrouID AS INTEGER)) AND (IFNULL(@FromDate, '') = '' OR p.StartDate >= @FromDate)"
                    + " AND (IFNULL(@ToDate, '') = '' OR p.StartDate <= @ToDate)))", parameters);
            }
            catch
            {
                throw;
            }
            return dtPoli;
        }

        /// <summary>
        /// Users who are sales executives (IsSalesExec = 1) whose name contains the term.
        /// </summary>
        public DataTable GetSalesExec(string term)
        {
            DataTable dtUser = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("Term", term) };
                dtUser = dataLibrary.ExecuteDataTable("SELECT UserID, UserName FROM UserMast WHERE IsSalesExec = 1 AND UserName LIKE '%' || IFNULL(@Term, '') || '%' ORDER BY UserName", parameters);
            }
            catch
            {
                throw;
            }
            return dtUser;
        }

        /// <summary>
        /// Unrenewed policies ending in the month of the year whose holder has an EmaiID; only those in
        /// PoliIds unless IsDispAll is "1".
        /// </summary>
        public DataTable GetRenewalEmails(string Month, string Year, string PoliIds, string IsDispAll)
        {
            DataTable dtPoli = null;
            try
            {
                dtPoli = GetRenewalReminders(Month, Year, PoliIds, IsDispAll, "m.EmaiID", 0);
            }
            catch
            {
                throw;
            }
            return dtPoli;
        }

        /// <summary>
        /// As GetRenewalEmails, for holders with a MobiNo, of the IFA's policies (AgenID = IFAID;
        /// 0: every IFA).
        /// </summary>
        public DataTable GetRenewalSMS(string Month, string Year, string PoliIds, int IFAID, string IsDispAll)
        {
            DataTable dtPoli = null;
            try
            {
                dtPoli = GetRenewalReminders(Month, Year, PoliIds, IsDispAll, "m.MobiNo", IFAID);
            }
            catch
            {
                throw;
            }
            return dtPoli;
        }

        /// <summary>
        /// Reads "PoliID" and the register columns "ChanName", "SalesExecID", "DispDate" and "RegiRema";
        /// a column whose key is missing or null keeps its value.
        /// </summary>
        public bool UpdatePolicyRegi(Parameters param)
        {
            bool isUpdated = false;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                foreach (string name in new string[] { "PoliID", "ChanName", "SalesExecID", "DispDate", "RegiRema" })
                {
                    parameters.Add(new Parameter(name, param[name]));
                }
                isUpdated = dataLibrary.ExecuteNonQuery("UPDATE PoliMast SET ChanName = IFNULL(@ChanName, ChanName), SalesExecID = IFNULL(@SalesExecID, SalesExecID), "
                    + "DispDate = IFNULL(@DispDate, DispDate), RegiRema = IFNULL(@RegiRema, RegiRema) WHERE PoliID = @PoliID", parameters) > 0;
            }
            catch
            {
                throw;
            }
            return isUpdated;
        }

        public object GetSignText(int UserID)
        {
            object signText = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters { new Parameter("UserID", UserID) };
                signText = dataLibrary.ExecuteScalar("SELECT SignText FROM UserMast WHERE UserID = @UserID", parameters);
            }
            catch
            {
                throw;
            }
            return signText;
        }

        public bool SaveSegmentDetails(Parameters param)
        {
            throw new NotImplementedException();
        }

        #region Common Methods
        private static Parameters NewParameters(params object[] nameValues)
        {
            Parameters parameters = new Parameters();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                parameters.Add(new Parameter((string)nameValues[i], nameValues[i + 1]));
            }
            return parameters;
        }

        /// <summary>
        /// Writes a copy of the row, with the given column values (name, value, ...) set, into the table.
        /// </summary>
        private int SaveRowWith(string tableName, string keyColumn, DataRow row, params object[] columnValues)
        {
            DataTable dtCopy = new DataTable();
            DataRow drCopy = null;
            foreach (DataColumn column in row.Table.Columns)
            {
                dtCopy.Columns.Add(column.ColumnName, typeof(object));
            }
            drCopy = dtCopy.Rows.Add(row.ItemArray);
            for (int i = 0; i < columnValues.Length; i += 2)
            {
                if (!dtCopy.Columns.Contains((string)columnValues[i]))
                {
                    dtCopy.Columns.Add((string)columnValues[i], typeof(object));
                }
                drCopy[(string)columnValues[i]] = columnValues[i + 1] ?? DBNull.Value;
            }
            return dataLibrary.SaveDataRow(tableName, keyColumn, drCopy);
        }

        /// <summary>
        /// Replaces the detail rows of one owner (keyColumn = keyValue) in the table with the rows
        /// of dtDetail that are not deleted; each row is stored under a new key.
        /// </summary>
        private void SaveDetailTable(DataTable dtDetail, string tableName, string keyColumn, object keyValue)
        {
            string rowKey = Convert.ToString(dataLibrary.ExecuteScalar("SELECT name FROM pragma_table_info(@TableName) WHERE pk = 1", NewParameters("TableName", tableName)));
            dataLibrary.ExecuteNonQuery("DELETE FROM " + tableName + " WHERE " + keyColumn + " = @KeyValue", NewParameters("KeyValue", keyValue));
            foreach (DataRow row in dtDetail.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    SaveRowWith(tableName, rowKey, row, rowKey, DBNull.Value, keyColumn, keyValue);
                }
            }
        }

        private const string MotorPage = "Motor";
        private const string IndividualPage = "Individual";
        private const string FloaterPage = "Floater";
        private const string ByPoli = "p.PoliID = @PoliID";
        private const string ByHolder = "p.MembID = (SELECT MembID FROM PoliMast WHERE PoliID = @PoliID)";
        private const string ByPrevPoli = "p.PrevPoliID = @PoliID";
        private const string NotRenewed = " AND IFNULL(p.Renewed, 0) = 0 AND NOT EXISTS (SELECT 1 FROM PoliMast r WHERE r.PrevPoliID = p.PoliID)";
        private const string InPoliIds = " AND (IFNULL(@PoliIds, '') = '' OR instr(',' || @PoliIds || ',', ',' || p.PoliID || ',') > 0)";
        private const string ByChannel = " AND (IFNULL(@ChanName, '') = '' OR p.ChanName = @ChanName)";

        /// <summary>
        /// A policy with its holder's name, address and contact, insurer, product (PageType), group, IFA
        /// (AgenName), sales executive, vehicle, and RenePoliID, the policy that renewed it.
        /// </summary>
        private const string PoliSql = "SELECT p.*, m.MembName, m.Addr, m.MobiNo, m.EmaiID, i.InsuName, pr.ProdName, pr.PageType, g.GrouName, "
            + "a.AgenName, u.UserName AS SalesExecName, v.VehiTypeID, vt.VehiTypeName, v.RegiNo, (SELECT MAX(r.PoliID) FROM PoliMast r WHERE r.PrevPoliID = p.PoliID) AS RenePoliID "
            + "FROM PoliMast p LEFT JOIN MembMast m ON m.MembID = p.MembID LEFT JOIN InsuMast i ON i.InsuID = p.InsuID LEFT JOIN ProdMast pr ON pr.ProdID = p.ProdID "
            + "LEFT JOIN GrouMast g ON g.GrouID = p.GrouID LEFT JOIN AgenMast a ON a.AgenID = p.AgenID LEFT JOIN UserMast u ON u.UserID = p.SalesExecID "
            + "LEFT JOIN MotoPoliDeta v ON v.PoliID = p.PoliID LEFT JOIN VehiTypeMast vt ON vt.VehiTypeID = v.VehiTypeID WHERE 1 = 1";

        private DataTable GetPolicies(string filter, Parameters parameters)
        {
            return dataLibrary.ExecuteDataTable(PoliSql + filter + " ORDER BY p.EndDate, p.PoliID", parameters);
        }

        /// <summary>
        /// The policies ending in the month of the year (each ignored when null or empty) that pass
        /// the filter.
        /// </summary>
        private DataTable GetDuePolicies(object Month, object Year, string filter, Parameters parameters)
        {
            parameters.Add(new Parameter("Month", Month));
            parameters.Add(new Parameter("Year", Year));
            return GetPolicies(" AND (IFNULL(@Month, '') = '' OR CAST(strftime('%m', p.EndDate) AS INTEGER) = CAST(@Month AS INTEGER))"
                + " AND (IFNULL(@Year, '') = '' OR CAST(strftime('%Y', p.EndDate) AS INTEGER) = CAST(@Year AS INTEGER))" + filter, parameters);
        }

        private DataTable GetRenewalReminders(string Month, string Year, string PoliIds, string IsDispAll, string contactColumn, int IFAID)
        {
            Parameters parameters = new Parameters { new Parameter("PoliIds", PoliIds), new Parameter("IsDispAll", IsDispAll), new Parameter("IFAID", IFAID) };
            return GetDuePolicies(Month, Year, NotRenewed + " AND IFNULL(" + contactColumn + ", '') <> '' AND (@IFAID = 0 OR p.AgenID = @IFAID)"
                + " AND (@IsDispAll = '1' OR instr(',' || IFNULL(@PoliIds, '') || ',', ',' || p.PoliID || ',') > 0)", parameters);
        }

        /// <summary>
        /// Table: the policies of the page type (null: any) that pass the filter; Table1: their members
        /// (PoliMembDeta); with isDetail, Table2 their loadings/discounts and Table3 their add-ons.
        /// </summary>
        private DataSet GetPolicyReport(int PolicyId, string PageType, string filter, bool isDetail)
        {
            Parameters parameters = new Parameters { new Parameter("PoliID", PolicyId), new Parameter("PageType", PageType) };
            string where = " AND (@PageType IS NULL OR pr.PageType = @PageType) AND " + filter;
            string poliIDs = " IN (SELECT p.PoliID FROM PoliMast p LEFT JOIN ProdMast pr ON pr.ProdID = p.ProdID WHERE 1 = 1" + where + ")";
            return dataLibrary.ExecuteDataSet(PoliSql + where + " ORDER BY p.EndDate, p.PoliID; "
                + "SELECT d.*, m.MembName FROM PoliMembDeta d LEFT JOIN MembMast m ON m.MembID = d.MembID WHERE d.PoliID" + poliIDs
                + (isDetail ? "; SELECT d.*, l.LoadDesc FROM PoliPremLoadDisc d LEFT JOIN LoadDiscMast l ON l.LoadDiscID = d.LoadDiscID WHERE d.PoliID" + poliIDs
                + "; SELECT d.*, a.AddOnName FROM PoliAddOnDeta d LEFT JOIN AddOnMast a ON a.AddOnID = d.AddOnID WHERE d.PoliID" + poliIDs : ""), parameters);
        }

        /// <summary>
        /// Table: the policy's SumInsu against its previous policy's (PrevSumInsu; EnhaSumInsu the
        /// increase); Table1: the same for each member.
        /// </summary>
        private DataSet GetHealthEnhanced(int PolicyId, string PageType)
        {
            Parameters parameters = new Parameters { new Parameter("PoliID", PolicyId), new Parameter("PageType", PageType) };
            return dataLibrary.ExecuteDataSet("SELECT p.PoliID, p.PoliNo, p.SumInsu, pp.PoliID AS PrevPoliID, pp.PoliNo AS PrevPoliNo, pp.SumInsu AS PrevSumInsu, "
                + "IFNULL(p.SumInsu, 0) - IFNULL(pp.SumInsu, 0) AS EnhaSumInsu FROM PoliMast p JOIN ProdMast pr ON pr.ProdID = p.ProdID "
                + "LEFT JOIN PoliMast pp ON pp.PoliID = p.PrevPoliID WHERE p.PoliID = @PoliID AND pr.PageType = @PageType; "
                + "SELECT d.PoliMembID, d.MembID, m.MembName, d.SumInsu, pd.SumInsu AS PrevSumInsu, IFNULL(d.SumInsu, 0) - IFNULL(pd.SumInsu, 0) AS EnhaSumInsu "
                + "FROM PoliMembDeta d JOIN PoliMast p ON p.PoliID = d.PoliID JOIN ProdMast pr ON pr.ProdID = p.ProdID LEFT JOIN MembMast m ON m.MembID = d.MembID "
                + "LEFT JOIN PoliMembDeta pd ON pd.PoliID = p.PrevPoliID AND pd.MembID = d.MembID WHERE d.PoliID = @PoliID AND pr.PageType = @PageType", parameters);
        }

        private DataTable GetProducts(string filter, int InsuID, int id)
        {
            Parameters parameters = new Parameters { new Parameter("InsuID", InsuID), new Parameter("ProdCateID", id), new Parameter("ProdID", id) };
            return dataLibrary.ExecuteDataTable("SELECT pr.*, c.ProdCateName FROM ProdMast pr LEFT JOIN ProdCateMast c ON c.ProdCateID = pr.ProdCateID WHERE "
                + filter + " ORDER BY pr.ProdName", parameters);
        }

        private DataTable GetInsurers(string PageType, int IsOwnAgen)
        {
            Parameters parameters = new Parameters { new Parameter("PageType", PageType), new Parameter("IsOwnAgen", IsOwnAgen) };
            return dataLibrary.ExecuteDataTable("SELECT i.* FROM InsuMast i WHERE (@IsOwnAgen = 0 OR i.IsOwnAgen = 1) AND (IFNULL(@PageType, '') = '' "
                + "OR EXISTS (SELECT 1 FROM ProdMast pr WHERE pr.InsuID = i.InsuID AND pr.PageType = @PageType)) ORDER BY i.InsuCode, i.InsuName", parameters);
        }

        /// <summary>
        /// Stores the rows for the new policy, or copies the old policy's rows when dtRows is null.
        /// </summary>
        private void SavePoliRows(string tableName, string keyColumn, DataTable dtRows, int oldPoliID, int newPoliID)
        {
            if (dtRows == null)
            {
                CopyPoliRows(tableName, keyColumn, oldPoliID, newPoliID);
            }
            else
            {
                SaveDetailTable(dtRows, tableName, "PoliID", newPoliID);
            }
        }

        /// <summary>
        /// Copies the old policy's rows of the table to the new policy, unless it has rows there
        /// already.
        /// </summary>
        private int CopyPoliRows(string tableName, string keyColumn, int oldPoliID, int newPoliID)
        {
            Parameters parameters = new Parameters { new Parameter("TableName", tableName), new Parameter("KeyColumn", keyColumn), new Parameter("OldPoliID", oldPoliID), new Parameter("NewPoliID", newPoliID) };
            string columns = "";
            foreach (DataRow drColumn in dataLibrary.ExecuteDataTable("SELECT name FROM pragma_table_info(@TableName) WHERE name NOT IN (@KeyColumn, 'PoliID')", parameters).Rows)
            {
                columns += ", " + drColumn["name"];
            }
            return dataLibrary.ExecuteNonQuery("INSERT INTO " + tableName + " (PoliID" + columns + ") SELECT @NewPoliID" + columns + " FROM " + tableName
                + " WHERE PoliID = @OldPoliID AND NOT EXISTS (SELECT 1 FROM " + tableName + " WHERE PoliID = @NewPoliID)", parameters);
        }
        #endregion
    }
}
