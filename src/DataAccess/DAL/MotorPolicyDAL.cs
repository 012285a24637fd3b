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

        public DataTable GetMotoPolicyForRenewalByMonth(Parameters Param)
        {
            throw new NotImplementedException();
        }

        public DataTable GetCustomerTypeByMemberID(int MembID)
        {
            throw new NotImplementedException();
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
            throw new NotImplementedException();
        }

        public DataTable GetNCBMast()
        {
            throw new NotImplementedException();
        }

        public DataTable GetSnInsuMastList(string Mode)
        {
            throw new NotImplementedException();
        }

        public DataTable GetProdGrouAndMastData(int InsuID, int ProdGrouID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetInsuCompName(int ProdID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetPolicySearchResult(string term)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSeatCapAndFuelType(int VehiID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetFromPage(int ProdID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetAddOnByVehiTypeAndProdID(int ProdID, int VehiTypeID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetAddOnRateByVehiAgeAndAddOnID(int AddOnID, int VehiAge)
        {
            throw new NotImplementedException();
        }

        public bool RenewMotorPolicyDetails(DataRow datarow, DataTable dtPoliPremLoadDisc, int PolicyId, DataTable dtAddOnDeta)
        {
            throw new NotImplementedException();
        }

        public object GetPageTypeByProductID(int ProdID)
        {
            throw new NotImplementedException();
        }

        public object GetLastTempPolicy()
        {
            throw new NotImplementedException();
        }

        public DataTable CheckRenewalsData(int Month, int Year)
        {
            throw new NotImplementedException();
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
            throw new NotImplementedException();
        }

        public bool UpdateQuoteByPoliId(string RenewalNo, int PolicyId, double ServTax, double NetPrem)
        {
            throw new NotImplementedException();
        }

        public DataTable GetOwnAgencyInsuMastList(string PageType)
        {
            throw new NotImplementedException();
        }

        public DataTable GetProdCategoryMaster()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The cover note books of the insurer (of all when InsuID is 0) with TotaNote and UsedNote: every book
        /// when Edit is not 0 (to edit them), else only the books that still have unused notes.
        /// </summary>
        public DataTable GetCoverNoteListing(int Edit, int InsuID)
        {
            DataTable dtBook = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("Edit", Edit));
                parameters.Add(new Parameter("InsuID", InsuID));
                dtBook = dataLibrary.ExecuteDataTable("SELECT b.*, i.InsuName, COUNT(d.CoveNoteID) AS TotaNote, COUNT(d.PoliID) AS UsedNote FROM CoveNoteBook b"
                    + " LEFT JOIN InsuMast i ON i.InsuID = b.InsuID LEFT JOIN CoveNoteDeta d ON d.CoveNoteBookID = b.CoveNoteBookID WHERE @InsuID = 0 OR b.InsuID = @InsuID"
                    + " GROUP BY b.CoveNoteBookID HAVING @Edit <> 0 OR COUNT(d.CoveNoteID) > COUNT(d.PoliID) ORDER BY i.InsuName, b.StartNo", parameters);
            }
            catch
            {
                throw;
            }
            return dtBook;
        }

        public DataTable GetPrevPolicyNo(int PoliId)
        {
            throw new NotImplementedException();
        }

        public bool SaveEndorseMentDetails(int PoliId, DataTable dtEndorments)
        {
            throw new NotImplementedException();
        }

        public DataSet GetBasicFactSheetReportByPoliId(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetIndividualFactSheetReportByPoliId(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetMotorDetailsForReport(int PolicyId, int UserId, string from)
        {
            throw new NotImplementedException();
        }

        public bool SaveAddOnDetails(int AddOnID, DataSet dsAddOnDeta)
        {
            throw new NotImplementedException();
        }

        public DataSet GetHealthIndividualForReport(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetHealthFloaterForReport(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet CheckRenewalIndividualType(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetIndividualHealthEnhanced(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet CheckRenewalFloaterType(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetFloaterHealthEnhanced(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetMotorFactSheetForReport(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public bool DeleteMotorAddOnByAddOnID(int AddOnID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Deletes the book and its notes; a book with a note issued on a policy is kept (false).
        /// </summary>
        public bool DeleteCoverNote(int CoverNoteBookID)
        {
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("CoveNoteBookID", CoverNoteBookID));
                return dataLibrary.ExecuteNonQuery("DELETE FROM CoveNoteBook WHERE CoveNoteBookID = @CoveNoteBookID AND NOT EXISTS (SELECT 1 FROM CoveNoteDeta WHERE CoveNoteBookID = @CoveNoteBookID AND PoliID IS NOT NULL);"
                    + " DELETE FROM CoveNoteDeta WHERE CoveNoteBookID = @CoveNoteBookID AND NOT EXISTS (SELECT 1 FROM CoveNoteBook WHERE CoveNoteBookID = @CoveNoteBookID)", parameters) > 0;
            }
            catch
            {
                throw;
            }
        }

        public DataSet GetIndividualFactSheetReport(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetFloaterFactSheetReport(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetBasicFactSheetReport(int PolicyId)
        {
            throw new NotImplementedException();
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

        public DataSet GetBasicRenewalIntimation(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataSet GetrenewalListAdvanced(string PoliiDs, string Period, int IsAddress, int IsContactInfo, string ChanName)
        {
            throw new NotImplementedException();
        }

        public bool SaveBasicRenewedMembers(int PolicyId)
        {
            throw new NotImplementedException();
        }

        public DataTable DeleteClaimDetails(int ClaimID, int PoliID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetPoliRegi(int isFilter, string ChanName, string PoliID, string FromDate, string ToDate, string GrouID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSalesExec(string term)
        {
            throw new NotImplementedException();
        }

        public DataTable GetRenewalEmails(string Month, string Year, string PoliIds, string IsDispAll)
        {
            throw new NotImplementedException();
        }

        public DataTable GetRenewalSMS(string Month, string Year, string PoliIds, int IFAID, string IsDispAll)
        {
            throw new NotImplementedException();
        }

        public bool UpdatePolicyRegi(Parameters param)
        {
            throw new NotImplementedException();
        }

        public object GetSignText(int UserID)
        {
            throw new NotImplementedException();
        }

        public bool SaveSegmentDetails(Parameters param)
        {
            throw new NotImplementedException();
        }
    }
}
