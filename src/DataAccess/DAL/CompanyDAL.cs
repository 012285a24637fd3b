using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of insurer companies, products, policies, claims, cover notes, float accounts and tasks.
    /// </summary>
    public class CompanyDAL : ICompanyDAL
    {
        #region "Class Variable"
        protected DataLib dataLibrary = null;
        #endregion

        #region constructor
        public CompanyDAL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #endregion

        public DataSet GetDetailData(object primaryKey, int DocuRelaTo)
        {
            throw new NotImplementedException();
        }

        public DataRow GetMasterRow(object primaryKey)
        {
            throw new NotImplementedException();
        }

        public bool SaveMasterDetail(DataRow masterRow, DataSet detailData)
        {
            throw new NotImplementedException();
        }

        public bool SaveCoverNote(int startNo, int endNo, int insuID, int cateID, int RetuOn, int coveNoteBookID)
        {
            throw new NotImplementedException();
        }

        public bool ValidateMasterDetail(DataRow masterDetail)
        {
            throw new NotImplementedException();
        }

        public DataTable GetHealthInsurerList()
        {
            throw new NotImplementedException();
        }

        public DataTable GetProdListByInsurer(string InsuId)
        {
            throw new NotImplementedException();
        }

        public DataTable GetProdListByProdID(string ProdID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetZoneListByProdID(string ProdID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetFamilyDiscount(string ProdID, string Num)
        {
            throw new NotImplementedException();
        }

        public DataTable GetIndiPremium1(string ProdID, string Num)
        {
            throw new NotImplementedException();
        }

        public DataTable GetIndiPremium2(string ProdID, string Num)
        {
            throw new NotImplementedException();
        }

        public DataTable GetIndiDisc(string ProdID, string Num)
        {
            throw new NotImplementedException();
        }

        public DataTable GetMemberAge(string MembID)
        {
            throw new NotImplementedException();
        }

        public DataRow GetPoliMasterRow(object primaryKey)
        {
            throw new NotImplementedException();
        }

        public DataRow GetClaimMasterRow(object primaryKey, int ClaimID)
        {
            throw new NotImplementedException();
        }

        public bool SavePoliData(DataRow PoliRow, DataSet detailData)
        {
            throw new NotImplementedException();
        }

        public bool SaveEndoPoliData(DataTable dtEndors)
        {
            throw new NotImplementedException();
        }

        public int SaveClaimData(DataSet detailData)
        {
            throw new NotImplementedException();
        }

        public bool SaveCustomerMast(DataRow PoliRow)
        {
            throw new NotImplementedException();
        }

        public bool NLDeleteData(int PoliID, string Table)
        {
            throw new NotImplementedException();
        }

        public bool NLUpdateRenewal(int PoliID)
        {
            throw new NotImplementedException();
        }

        public bool NLHealthReview(int PoliID)
        {
            throw new NotImplementedException();
        }

        public int DeleteData(NLDeleteType DeleteType, Parameters parameters)
        {
            throw new NotImplementedException();
        }

        public bool SaveCoverNoteDeta(DataSet dsCoverNoteDetails)
        {
            throw new NotImplementedException();
        }

        public bool SaveFloatAccountMast(DataTable dtFloatAccDeta)
        {
            throw new NotImplementedException();
        }

        public bool NLSaveCommission(int PoliID, double CommAmou)
        {
            throw new NotImplementedException();
        }

        public DataTable GetFloatAccountMast(int FloaAccoID)
        {
            throw new NotImplementedException();
        }

        public bool DeleteFloatAccountMast(int FloaAccoID)
        {
            throw new NotImplementedException();
        }

        public bool SaveFloatAccountTran(DataTable dtFloatAccDeta)
        {
            throw new NotImplementedException();
        }

        public bool DeleteFloatAccountTran(int TranID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetCovernotePoliDeta(int CovenotebookID)
        {
            throw new NotImplementedException();
        }

        public DataSet GetPremiumCalenderData()
        {
            throw new NotImplementedException();
        }

        public bool NLSaveBankDetails(string bankname, string bankbrnch, string bankAcc, string micrcode, string ifsccode, string city, int membID)
        {
            throw new NotImplementedException();
        }

        public bool SaveLICQuotData(DataTable PoliData)
        {
            throw new NotImplementedException();
        }

        public bool SaveClaimCoveLett(int CCLID, string title, string Subj, string CoveLtr)
        {
            throw new NotImplementedException();
        }

        public DataTable GetClaimCoveLett(int CCLID)
        {
            throw new NotImplementedException();
        }

        public bool DeleteClaimCoveLett(int CCLID)
        {
            throw new NotImplementedException();
        }

        public bool SaveTaskType(DataSet ds)
        {
            throw new NotImplementedException();
        }

        public bool SaveTaskStatus(DataSet ds)
        {
            throw new NotImplementedException();
        }

        public bool SaveTaskFollowUpData(DataSet ds)
        {
            throw new NotImplementedException();
        }

        public bool DeleteTaskFollowUpEntry(int FID)
        {
            throw new NotImplementedException();
        }

        public DataSet GetTaskFollowUpDocDetailData(object primaryKey, int DocuRelaTo)
        {
            throw new NotImplementedException();
        }

        public DataSet GetCommPoliciesData(int PageNo, int PageSize, string SortBy, string SortOrder, string WhereClause, string reportType)
        {
            throw new NotImplementedException();
        }

        public bool DeleteTaskTypeEntry(int TID)
        {
            throw new NotImplementedException();
        }

        public bool DeleteTaskStatusEntry(int SID)
        {
            throw new NotImplementedException();
        }
    }
}
