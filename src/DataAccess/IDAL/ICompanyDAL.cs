/*
 * Defines one contract with forty-six members spanning insurer masters, products and premium
 * tables, policies, claims, cover notes, float accounts, task follow-ups and commission policies.
 * Reads return DataTable, DataSet or DataRow. Most writes report success as bool, while
 * SaveClaimData and DeleteData return an int.
 */
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold.NL
{
    /// <summary>
    /// Data access for insurer companies, products, policies, claims, cover notes, float accounts and tasks.
    /// </summary>
    public interface ICompanyDAL
    {
        /// <summary>
        /// GetDetailData and GetTaskFollowUpDocDetailData take the same pair of arguments, an
        /// object key and an int DocuRelaTo.
        /// </summary>
        DataSet GetDetailData(object primaryKey, int DocuRelaTo);
        DataRow GetMasterRow(object primaryKey);
        bool SaveMasterDetail(DataRow masterRow, DataSet detailData);
        bool SaveCoverNote(int startNo, int endNo, int insuID, int cateID, int RetuOn, int coveNoteBookID);
        bool ValidateMasterDetail(DataRow masterDetail);
        DataTable GetHealthInsurerList();
        DataTable GetProdListByInsurer(string InsuId);
        DataTable GetProdListByProdID(string ProdID);
        DataTable GetZoneListByProdID(string ProdID);
        /// <summary>
        /// These four premium lookups share one signature: a ProdID and a Num, both passed as
        /// strings.
        /// </summary>
        DataTable GetFamilyDiscount(string ProdID, string Num);
        DataTable GetIndiPremium1(string ProdID, string Num);
        DataTable GetIndiPremium2(string ProdID, string Num);
        DataTable GetIndiDisc(string ProdID, string Num);
        DataTable GetMemberAge(string MembID);
        DataRow GetPoliMasterRow(object primaryKey);
        DataRow GetClaimMasterRow(object primaryKey, int ClaimID);
        bool SavePoliData(DataRow PoliRow, DataSet detailData);
        bool SaveEndoPoliData(DataTable dtEndors);
        int SaveClaimData(DataSet detailData);
        bool SaveCustomerMast(DataRow PoliRow);
        bool NLDeleteData(int PoliID, string Table);
        bool NLUpdateRenewal(int PoliID);
        bool NLHealthReview(int PoliID);
        /// <summary>
        /// Unlike the other deletes, this one takes an NLDeleteType and a Parameters set, and it
        /// returns an int.
        /// </summary>
        int DeleteData(NLDeleteType DeleteType, Parameters parameters);
        bool SaveCoverNoteDeta(DataSet dsCoverNoteDetails);
        bool SaveFloatAccountMast(DataTable dtFloatAccDeta);
        bool NLSaveCommission(int PoliID, double CommAmou);
        DataTable GetFloatAccountMast(int FloaAccoID);
        bool DeleteFloatAccountMast(int FloaAccoID);
        bool SaveFloatAccountTran(DataTable dtFloatAccDeta);
        bool DeleteFloatAccountTran(int TranID);
        DataTable GetCovernotePoliDeta(int CovenotebookID);
        DataSet GetPremiumCalenderData();
        bool NLSaveBankDetails(string bankname, string bankbrnch, string bankAcc, string micrcode, string ifsccode, string city, int membID);
        bool SaveLICQuotData(DataTable PoliData);
        bool SaveClaimCoveLett(int CCLID, string title, string Subj, string CoveLtr);
        DataTable GetClaimCoveLett(int CCLID);
        bool DeleteClaimCoveLett(int CCLID);
        bool SaveTaskType(DataSet ds);
        bool SaveTaskStatus(DataSet ds);
        bool SaveTaskFollowUpData(DataSet ds);
        bool DeleteTaskFollowUpEntry(int FID);
        DataSet GetTaskFollowUpDocDetailData(object primaryKey, int DocuRelaTo);
        /// <summary>
        /// Takes the paging, sorting and filtering values together with a report type, and returns
        /// a DataSet.
        /// </summary>
        DataSet GetCommPoliciesData(int PageNo, int PageSize, string SortBy, string SortOrder, string WhereClause, string reportType);
        bool DeleteTaskTypeEntry(int TID);
        bool DeleteTaskStatusEntry(int SID);
    }
}
