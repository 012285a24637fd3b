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

        /// <summary>
        /// Insurers that have a health product (ProdMast.ProdType 'H').
        /// </summary>
        public DataTable GetHealthInsurerList()
        {
            DataTable dtInsurer = null;
            try
            {
                dtInsurer = dataLibrary.ExecuteDataTable("SELECT * FROM InsuMast WHERE InsuID IN (SELECT InsuID FROM ProdMast WHERE ProdType = 'H') ORDER BY InsuName");
            }
            catch
            {
                throw;
            }
            return dtInsurer;
        }

        /// <summary>
        /// The insurer's health products.
        /// </summary>
        public DataTable GetProdListByInsurer(string InsuId)
        {
            DataTable dtProduct = null;
            try
            {
                dtProduct = GetDataByID("SELECT * FROM ProdMast WHERE InsuID = @ID AND ProdType = 'H' ORDER BY ProdName", InsuId, null);
            }
            catch
            {
                throw;
            }
            return dtProduct;
        }

        public DataTable GetProdListByProdID(string ProdID)
        {
            DataTable dtProduct = null;
            try
            {
                dtProduct = GetDataByID("SELECT * FROM ProdMast WHERE ProdID = @ID", ProdID, null);
            }
            catch
            {
                throw;
            }
            return dtProduct;
        }

        public DataTable GetZoneListByProdID(string ProdID)
        {
            DataTable dtZone = null;
            try
            {
                dtZone = GetDataByID("SELECT * FROM ZoneMast WHERE ProdID = @ID ORDER BY ZoneName", ProdID, null);
            }
            catch
            {
                throw;
            }
            return dtZone;
        }

        /// <summary>
        /// The family discount row for the largest member count not above Num (members).
        /// </summary>
        public DataTable GetFamilyDiscount(string ProdID, string Num)
        {
            DataTable dtDiscount = null;
            try
            {
                dtDiscount = GetDataByID("SELECT * FROM FamiDisc WHERE ProdID = @ID AND NoOfMemb <= CAST(@Num AS INTEGER) ORDER BY NoOfMemb DESC LIMIT 1", ProdID, Num);
            }
            catch
            {
                throw;
            }
            return dtDiscount;
        }

        /// <summary>
        /// The product's one-year individual rates for the age Num.
        /// </summary>
        public DataTable GetIndiPremium1(string ProdID, string Num)
        {
            DataTable dtPremium = null;
            try
            {
                dtPremium = GetDataByID("SELECT * FROM IndiPremRate WHERE ProdID = @ID AND NoOfYear = 1 AND CAST(@Num AS INTEGER) BETWEEN AgeFrom AND AgeTo ORDER BY PlanID, ZoneID, SumInsu", ProdID, Num);
            }
            catch
            {
                throw;
            }
            return dtPremium;
        }

        /// <summary>
        /// The product's individual rates for a term of Num years.
        /// </summary>
        public DataTable GetIndiPremium2(string ProdID, string Num)
        {
            DataTable dtPremium = null;
            try
            {
                dtPremium = GetDataByID("SELECT * FROM IndiPremRate WHERE ProdID = @ID AND NoOfYear = CAST(@Num AS INTEGER) ORDER BY PlanID, ZoneID, AgeFrom, SumInsu", ProdID, Num);
            }
            catch
            {
                throw;
            }
            return dtPremium;
        }

        /// <summary>
        /// The product's multi-year discount row for a term of Num years.
        /// </summary>
        public DataTable GetIndiDisc(string ProdID, string Num)
        {
            DataTable dtDiscount = null;
            try
            {
                dtDiscount = GetDataByID("SELECT * FROM DiscOfferMast WHERE ProdID = @ID AND NoOfYear = CAST(@Num AS INTEGER)", ProdID, Num);
            }
            catch
            {
                throw;
            }
            return dtDiscount;
        }

        /// <summary>
        /// The member with Age, the whole years from BirtDate to today.
        /// </summary>
        public DataTable GetMemberAge(string MembID)
        {
            DataTable dtMember = null;
            try
            {
                dtMember = GetDataByID("SELECT MembID, MembName, BirtDate, CAST(strftime('%Y', 'now', 'localtime') AS INTEGER) - CAST(strftime('%Y', BirtDate) AS INTEGER)"
                    + " - (strftime('%m-%d', 'now', 'localtime') < strftime('%m-%d', BirtDate)) AS Age FROM MembMast WHERE MembID = @ID", MembID, null);
            }
            catch
            {
                throw;
            }
            return dtMember;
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

        #region Common Methods
        /// <summary>
        /// Runs a query that takes one id as @ID and an optional number as @Num.
        /// </summary>
        private DataTable GetDataByID(string sql, string id, string Num)
        {
            Parameters parameters = new Parameters();
            parameters.Add(new Parameter("ID", id));
            parameters.Add(new Parameter("Num", Num));
            return dataLibrary.ExecuteDataTable(sql, parameters);
        }
        #endregion
    }
}
