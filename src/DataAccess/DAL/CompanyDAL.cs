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

        /// <summary>
        /// The documents (table DocuDeta) of the record primaryKey; DocuRelaTo says which kind of record that
        /// is: 1 an insurer company, 2 a task follow-up (the deletes of these two remove their documents), or another.
        /// </summary>
        public DataSet GetDetailData(object primaryKey, int DocuRelaTo)
        {
            DataSet dsDocu = null;
            try
            {
                dsDocu = dataLibrary.ExecuteDataSet(DocuSql, DocuParameters(primaryKey, DocuRelaTo));
                dsDocu.Tables[0].TableName = "DocuDeta";
            }
            catch
            {
                throw;
            }
            return dsDocu;
        }

        public DataRow GetMasterRow(object primaryKey)
        {
            try
            {
                return GetRow("SELECT * FROM InsuMast WHERE InsuID = @Key", primaryKey);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The insurer row (InsuMast) and its documents (RelaID set to the InsuID) in one transaction; false,
        /// and nothing saved, when the row fails ValidateMasterDetail.
        /// </summary>
        public bool SaveMasterDetail(DataRow masterRow, DataSet detailData)
        {
            try
            {
                return ValidateMasterDetail(masterRow) && SaveInTransaction("InsuMast", masterRow, detailData == null ? null : detailData.Tables, "DocuDeta", true, "RelaID") > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the book and one CoveNoteDeta row for each number from startNo to endNo (coveNoteBookID 0
        /// makes a new book). False when the range is empty, overlaps another book of the insurer, or leaves
        /// out a note issued on a policy.
        /// </summary>
        public bool SaveCoverNote(int startNo, int endNo, int insuID, int cateID, int RetuOn, int coveNoteBookID)
        {
            Parameters parameters = null;
            try
            {
                if (startNo <= 0 || endNo < startNo)
                {
                    return false;
                }
                parameters = new Parameters();
                parameters.Add(new Parameter("StartNo", startNo));
                parameters.Add(new Parameter("EndNo", endNo));
                parameters.Add(new Parameter("InsuID", insuID));
                parameters.Add(new Parameter("CateID", cateID));
                parameters.Add(new Parameter("RetuOn", RetuOn));
                parameters.Add(new Parameter("CoveNoteBookID", coveNoteBookID));
                if (Convert.ToInt32(dataLibrary.ExecuteScalar("SELECT (SELECT COUNT(*) FROM CoveNoteBook WHERE InsuID = @InsuID AND CoveNoteBookID <> @CoveNoteBookID AND StartNo <= @EndNo AND EndNo >= @StartNo)"
                    + " + (SELECT COUNT(*) FROM CoveNoteDeta WHERE CoveNoteBookID = @CoveNoteBookID AND PoliID IS NOT NULL AND CoveNoteNo NOT BETWEEN @StartNo AND @EndNo)", parameters)) > 0)
                {
                    return false;
                }
                dataLibrary.BeginTransaction();
                dataLibrary.ExecuteNonQuery("INSERT INTO CoveNoteBook (CoveNoteBookID, InsuID, CateID, StartNo, EndNo, RetuOn) VALUES (NULLIF(@CoveNoteBookID, 0), @InsuID, @CateID, @StartNo, @EndNo, @RetuOn)"
                    + " ON CONFLICT (CoveNoteBookID) DO UPDATE SET InsuID = @InsuID, CateID = @CateID, StartNo = @StartNo, EndNo = @EndNo, RetuOn = @RetuOn", parameters);
                parameters.Add(new Parameter("BookID", coveNoteBookID > 0 ? coveNoteBookID : dataLibrary.ExecuteScalar("SELECT last_insert_rowid()")));
                dataLibrary.ExecuteNonQuery("DELETE FROM CoveNoteDeta WHERE CoveNoteBookID = @BookID AND CoveNoteNo NOT BETWEEN @StartNo AND @EndNo;"
                    + " INSERT INTO CoveNoteDeta (CoveNoteBookID, CoveNoteNo) WITH RECURSIVE Nos(No) AS (SELECT @StartNo UNION ALL SELECT No + 1 FROM Nos WHERE No < @EndNo)"
                    + " SELECT @BookID, No FROM Nos WHERE No NOT IN (SELECT CoveNoteNo FROM CoveNoteDeta WHERE CoveNoteBookID = @BookID)", parameters);
                dataLibrary.CommitTransaction();
            }
            catch
            {
                dataLibrary.RollbackTransaction();
                throw;
            }
            return true;
        }

        /// <summary>
        /// An insurer needs an InsuName that no other insurer has.
        /// </summary>
        public bool ValidateMasterDetail(DataRow masterDetail)
        {
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("InsuName", Convert.ToString(ColumnValue(masterDetail, "InsuName")).Trim()));
                parameters.Add(new Parameter("InsuID", ColumnValue(masterDetail, "InsuID")));
                return parameters["InsuName"].ToString() != ""
                    && Convert.ToInt32(dataLibrary.ExecuteScalar("SELECT COUNT(*) FROM InsuMast WHERE lower(trim(InsuName)) = lower(@InsuName) AND InsuID <> IFNULL(@InsuID, 0)", parameters)) == 0;
            }
            catch
            {
                throw;
            }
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
            try
            {
                return GetRow("SELECT * FROM PoliMast WHERE PoliID = @Key", primaryKey);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// primaryKey is the claim's PoliID.
        /// </summary>
        public DataRow GetClaimMasterRow(object primaryKey, int ClaimID)
        {
            try
            {
                return GetRow("SELECT * FROM ClaimMast WHERE PoliID = @Key AND ClaimID = @ClaimID", primaryKey, new Parameter("ClaimID", ClaimID));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The policy row and its detail tables (each into its TableName, PoliMembDeta by default; PoliID set)
        /// in one transaction.
        /// </summary>
        public bool SavePoliData(DataRow PoliRow, DataSet detailData)
        {
            try
            {
                return SaveInTransaction("PoliMast", PoliRow, detailData == null ? null : detailData.Tables, "PoliMembDeta", true, "PoliID") > 0;
            }
            catch
            {
                throw;
            }
        }

        public bool SaveEndoPoliData(DataTable dtEndors)
        {
            try
            {
                return SaveInTransaction(null, null, new DataTable[] { dtEndors }, "PoliEndo", false, null) > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The first row of the ClaimMast table (else of the first table) is the claim; the other tables are
        /// its details, with ClaimID set. Returns the ClaimID.
        /// </summary>
        public int SaveClaimData(DataSet detailData)
        {
            DataTable dtClaim = null;
            try
            {
                dtClaim = detailData.Tables.Contains("ClaimMast") ? detailData.Tables["ClaimMast"] : detailData.Tables[0];
                return SaveInTransaction("ClaimMast", dtClaim.Rows[0], detailData.Tables, null, true, "ClaimID");
            }
            catch
            {
                throw;
            }
        }

        public bool SaveCustomerMast(DataRow PoliRow)
        {
            try
            {
                return SaveInTransaction("MembMast", PoliRow, null, null, false, null) > 0;
            }
            catch
            {
                throw;
            }
        }

        public bool NLDeleteData(int PoliID, string Table)
        {
            try
            {
                return Execute("DELETE FROM " + Table + " WHERE PoliID = @PoliID", new Parameter("PoliID", PoliID)) > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Marks the policy renewed, which takes it off the premium calendar.
        /// </summary>
        public bool NLUpdateRenewal(int PoliID)
        {
            try
            {
                return Execute("UPDATE PoliMast SET Renewed = 1 WHERE PoliID = @PoliID", new Parameter("PoliID", PoliID)) > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Stamps today's date as the policy's health review date.
        /// </summary>
        public bool NLHealthReview(int PoliID)
        {
            try
            {
                return Execute("UPDATE PoliMast SET HealReviDate = date('now') WHERE PoliID = @PoliID", new Parameter("PoliID", PoliID)) > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the number of rows deleted.
        /// </summary>
        public int DeleteData(NLDeleteType DeleteType, Parameters parameters)
        {
            string sql = null;
            try
            {
                switch (DeleteType)
                {
                    case NLDeleteType.Company:
                        sql = "DELETE FROM DocuDeta WHERE DocuRelaTo = 1 AND RelaID = @InsuID; DELETE FROM InsuMast WHERE InsuID = @InsuID";
                        break;
                    case NLDeleteType.Document:
                        sql = "DELETE FROM DocuDeta WHERE DocuID = @DocuID";
                        break;
                    case NLDeleteType.Policy:
                        sql = "DELETE FROM PoliMembDeta WHERE PoliID = @PoliID; DELETE FROM PoliEndo WHERE PoliID = @PoliID; DELETE FROM PoliMast WHERE PoliID = @PoliID";
                        break;
                    case NLDeleteType.PolicyMember:
                        sql = "DELETE FROM PoliMembDeta WHERE PoliMembID = @PoliMembID";
                        break;
                    case NLDeleteType.Endorsement:
                        sql = "DELETE FROM PoliEndo WHERE EndoID = @EndoID";
                        break;
                    case NLDeleteType.Customer:
                        sql = "DELETE FROM MembMast WHERE MembID = @MembID";
                        break;
                    case NLDeleteType.Claim:
                        sql = "DELETE FROM ClaimDocu WHERE ClaimID = @ClaimID; DELETE FROM ClaimMast WHERE ClaimID = @ClaimID";
                        break;
                    case NLDeleteType.LICQuote:
                        sql = "DELETE FROM LICQuot WHERE LICQuotID = @LICQuotID";
                        break;
                }
                return dataLibrary.ExecuteNonQuery(sql, parameters);
            }
            catch
            {
                throw;
            }
        }

        public bool SaveCoverNoteDeta(DataSet dsCoverNoteDetails)
        {
            try
            {
                return SaveInTransaction(null, null, dsCoverNoteDetails.Tables, "CoveNoteDeta", true, null) > 0;
            }
            catch
            {
                throw;
            }
        }

        public bool SaveFloatAccountMast(DataTable dtFloatAccDeta)
        {
            try
            {
                return SaveInTransaction(null, null, new DataTable[] { dtFloatAccDeta }, "FloaAccoMast", false, null) > 0;
            }
            catch
            {
                throw;
            }
        }

        public bool NLSaveCommission(int PoliID, double CommAmou)
        {
            try
            {
                return Execute("UPDATE PoliMast SET CommAmou = @CommAmou WHERE PoliID = @PoliID", new Parameter("PoliID", PoliID), new Parameter("CommAmou", CommAmou)) > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// One float account (all of them when FloaAccoID is 0), with Bala = OpenBala plus the sum of its
        /// transactions' Amou.
        /// </summary>
        public DataTable GetFloatAccountMast(int FloaAccoID)
        {
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("FloaAccoID", FloaAccoID));
                return dataLibrary.ExecuteDataTable("SELECT f.*, i.InsuName, IFNULL(f.OpenBala, 0) + IFNULL((SELECT SUM(t.Amou) FROM FloaAccoTran t WHERE t.FloaAccoID = f.FloaAccoID), 0) AS Bala"
                    + " FROM FloaAccoMast f LEFT JOIN InsuMast i ON i.InsuID = f.InsuID WHERE @FloaAccoID = 0 OR f.FloaAccoID = @FloaAccoID ORDER BY f.AccoName", parameters);
            }
            catch
            {
                throw;
            }
        }

        public bool DeleteFloatAccountMast(int FloaAccoID)
        {
            try
            {
                return Execute("DELETE FROM FloaAccoTran WHERE FloaAccoID = @FloaAccoID; DELETE FROM FloaAccoMast WHERE FloaAccoID = @FloaAccoID", new Parameter("FloaAccoID", FloaAccoID)) > 0;
            }
            catch
            {
                throw;
            }
        }

        public bool SaveFloatAccountTran(DataTable dtFloatAccDeta)
        {
            try
            {
                return SaveInTransaction(null, null, new DataTable[] { dtFloatAccDeta }, "FloaAccoTran", false, null) > 0;
            }
            catch
            {
                throw;
            }
        }

        public bool DeleteFloatAccountTran(int TranID)
        {
            try
            {
                return Execute("DELETE FROM FloaAccoTran WHERE TranID = @TranID", new Parameter("TranID", TranID)) > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The book's cover notes in number order, with the PoliNo, dates and member of the policy each is
        /// issued on.
        /// </summary>
        public DataTable GetCovernotePoliDeta(int CovenotebookID)
        {
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("CoveNoteBookID", CovenotebookID));
                return dataLibrary.ExecuteDataTable("SELECT d.*, p.PoliNo, p.StartDate, p.EndDate, m.MembName FROM CoveNoteDeta d LEFT JOIN PoliMast p ON p.PoliID = d.PoliID"
                    + " LEFT JOIN MembMast m ON m.MembID = p.MembID WHERE d.CoveNoteBookID = @CoveNoteBookID ORDER BY d.CoveNoteNo", parameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Table: the unrenewed policies whose next premium (the day after EndDate) falls due in the coming
        /// twelve months; Table1: their DueMonth (yyyy-MM), PoliCount and Premium total.
        /// </summary>
        public DataSet GetPremiumCalenderData()
        {
            string sqlDue = null;
            try
            {
                sqlDue = "SELECT p.PoliID, p.PoliNo, p.InsuID, i.InsuName, p.MembID, m.MembName, date(p.EndDate, '+1 day') AS DueDate, strftime('%Y-%m', p.EndDate, '+1 day') AS DueMonth, p.Premium"
                    + " FROM PoliMast p LEFT JOIN InsuMast i ON i.InsuID = p.InsuID LEFT JOIN MembMast m ON m.MembID = p.MembID"
                    + " WHERE IFNULL(p.Renewed, 0) = 0 AND date(p.EndDate, '+1 day') >= date('now') AND date(p.EndDate, '+1 day') < date('now', '+12 months')";
                return dataLibrary.ExecuteDataSet(sqlDue + " ORDER BY DueDate, PoliNo;"
                    + " SELECT DueMonth, COUNT(*) AS PoliCount, SUM(Premium) AS Premium FROM (" + sqlDue + ") GROUP BY DueMonth ORDER BY DueMonth");
            }
            catch
            {
                throw;
            }
        }

        public bool NLSaveBankDetails(string bankname, string bankbrnch, string bankAcc, string micrcode, string ifsccode, string city, int membID)
        {
            try
            {
                return Execute("UPDATE MembMast SET BankName = @BankName, BankBrnc = @BankBrnc, BankAcco = @BankAcco, MICRCode = @MICRCode, IFSCCode = @IFSCCode, BankCity = @BankCity WHERE MembID = @MembID",
                    new Parameter("BankName", bankname), new Parameter("BankBrnc", bankbrnch), new Parameter("BankAcco", bankAcc), new Parameter("MICRCode", micrcode),
                    new Parameter("IFSCCode", ifsccode), new Parameter("BankCity", city), new Parameter("MembID", membID)) > 0;
            }
            catch
            {
                throw;
            }
        }

        public bool SaveLICQuotData(DataTable PoliData)
        {
            try
            {
                return SaveInTransaction(null, null, new DataTable[] { PoliData }, "LICQuot", false, null) > 0;
            }
            catch
            {
                throw;
            }
        }

        public bool SaveClaimCoveLett(int CCLID, string title, string Subj, string CoveLtr)
        {
            try
            {
                return Execute("INSERT INTO ClaimCoveLett (CCLID, Title, Subj, CoveLtr) VALUES (NULLIF(@CCLID, 0), @Title, @Subj, @CoveLtr)"
                    + " ON CONFLICT (CCLID) DO UPDATE SET Title = @Title, Subj = @Subj, CoveLtr = @CoveLtr",
                    new Parameter("CCLID", CCLID), new Parameter("Title", title), new Parameter("Subj", Subj), new Parameter("CoveLtr", CoveLtr)) > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// One letter, or all of them when CCLID is 0.
        /// </summary>
        public DataTable GetClaimCoveLett(int CCLID)
        {
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("CCLID", CCLID));
                return dataLibrary.ExecuteDataTable("SELECT * FROM ClaimCoveLett WHERE @CCLID = 0 OR CCLID = @CCLID ORDER BY Title", parameters);
            }
            catch
            {
                throw;
            }
        }

        public bool DeleteClaimCoveLett(int CCLID)
        {
            try
            {
                return Execute("DELETE FROM ClaimCoveLett WHERE CCLID = @CCLID", new Parameter("CCLID", CCLID)) > 0;
            }
            catch
            {
                throw;
            }
        }

        public bool SaveTaskType(DataSet ds)
        {
            try
            {
                return SaveInTransaction(null, null, ds.Tables, "TaskTypeMast", true, null) > 0;
            }
            catch
            {
                throw;
            }
        }

        public bool SaveTaskStatus(DataSet ds)
        {
            try
            {
                return SaveInTransaction(null, null, ds.Tables, "TaskStatMast", true, null) > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The first row of the TaskFollUp table (else of the first table) is the follow-up; the other tables
        /// are its documents, with RelaID set to its FID.
        /// </summary>
        public bool SaveTaskFollowUpData(DataSet ds)
        {
            DataTable dtFoll = null;
            try
            {
                dtFoll = ds.Tables.Contains("TaskFollUp") ? ds.Tables["TaskFollUp"] : ds.Tables[0];
                return SaveInTransaction("TaskFollUp", dtFoll.Rows[0], ds.Tables, "TaskFollUp", true, "RelaID") > 0;
            }
            catch
            {
                throw;
            }
        }

        public bool DeleteTaskFollowUpEntry(int FID)
        {
            try
            {
                return Execute("DELETE FROM DocuDeta WHERE DocuRelaTo = 2 AND RelaID IN (SELECT FID FROM TaskFollUp WHERE FID = @FID); DELETE FROM TaskFollUp WHERE FID = @FID",
                    new Parameter("FID", FID)) > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Tables TaskFollUp (the follow-up primaryKey) and DocuDeta (its documents of kind DocuRelaTo).
        /// </summary>
        public DataSet GetTaskFollowUpDocDetailData(object primaryKey, int DocuRelaTo)
        {
            DataSet dsTask = null;
            try
            {
                dsTask = dataLibrary.ExecuteDataSet("SELECT * FROM TaskFollUp WHERE FID = @RelaID; " + DocuSql, DocuParameters(primaryKey, DocuRelaTo));
                dsTask.Tables[0].TableName = "TaskFollUp";
                dsTask.Tables[1].TableName = "DocuDeta";
            }
            catch
            {
                throw;
            }
            return dsTask;
        }

        /// <summary>
        /// Table: one page (PageNo from 1; all rows when PageSize is 0) of policies with CommAmou; Table1:
        /// TotaRows. reportType "Received" keeps the policies whose commission is in, "Pending" the others,
        /// anything else all.
        /// </summary>
        public DataSet GetCommPoliciesData(int PageNo, int PageSize, string SortBy, string SortOrder, string WhereClause, string reportType)
        {
            string sql = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("ReportType", reportType));
                parameters.Add(new Parameter("PageSize", PageSize > 0 ? PageSize : -1));
                parameters.Add(new Parameter("Offset", (Math.Max(PageNo, 1) - 1) * PageSize));
                sql = "SELECT * FROM (SELECT p.PoliID, p.PoliNo, p.InsuID, i.InsuName, p.MembID, m.MembName, p.StartDate, p.EndDate, p.Premium, IFNULL(p.CommAmou, 0) AS CommAmou"
                    + " FROM PoliMast p LEFT JOIN InsuMast i ON i.InsuID = p.InsuID LEFT JOIN MembMast m ON m.MembID = p.MembID)"
                    + " WHERE (" + (string.IsNullOrWhiteSpace(WhereClause) ? "1 = 1" : WhereClause) + ")"
                    + " AND (IFNULL(@ReportType, '') NOT IN ('Received', 'Pending') OR (CommAmou > 0) = (@ReportType = 'Received'))";
                return dataLibrary.ExecuteDataSet(sql + " ORDER BY " + (string.IsNullOrWhiteSpace(SortBy) ? "PoliID" : SortBy) + " " + SortOrder
                    + " LIMIT @PageSize OFFSET @Offset; SELECT COUNT(*) AS TotaRows FROM (" + sql + ")", parameters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A task type that a follow-up uses is kept (false).
        /// </summary>
        public bool DeleteTaskTypeEntry(int TID)
        {
            try
            {
                return Execute("DELETE FROM TaskTypeMast WHERE TID = @TID AND NOT EXISTS (SELECT 1 FROM TaskFollUp WHERE TID = @TID)", new Parameter("TID", TID)) > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A task status that a follow-up uses is kept (false).
        /// </summary>
        public bool DeleteTaskStatusEntry(int SID)
        {
            try
            {
                return Execute("DELETE FROM TaskStatMast WHERE SID = @SID AND NOT EXISTS (SELECT 1 FROM TaskFollUp WHERE SID = @SID)", new Parameter("SID", SID)) > 0;
            }
            catch
            {
                throw;
            }
        }
        #region Common Methods
        private const string DocuSql = "SELECT * FROM DocuDeta WHERE DocuRelaTo = @DocuRelaTo AND RelaID = @RelaID ORDER BY DocuID";

        private static Parameters DocuParameters(object primaryKey, int DocuRelaTo)
        {
            Parameters parameters = new Parameters();
            parameters.Add(new Parameter("RelaID", primaryKey));
            parameters.Add(new Parameter("DocuRelaTo", DocuRelaTo));
            return parameters;
        }

        private static object ColumnValue(DataRow drData, string column)
        {
            return drData.Table.Columns.Contains(column) ? drData[column] : null;
        }

        private int Execute(string sql, params Parameter[] values)
        {
            Parameters parameters = new Parameters();
            parameters.AddRange(values);
            return dataLibrary.ExecuteNonQuery(sql, parameters);
        }

        /// <summary>
        /// The first row that the SQL selects with @Key and the other values, or a new empty row added to its table.
        /// </summary>
        private DataRow GetRow(string sql, object key, params Parameter[] values)
        {
            Parameters parameters = new Parameters();
            DataTable dtRow = null;
            parameters.Add(new Parameter("Key", key));
            parameters.AddRange(values);
            dtRow = dataLibrary.ExecuteDataTable(sql, parameters);
            if (dtRow.Rows.Count == 0)
            {
                dtRow.Rows.Add(dtRow.NewRow());
            }
            return dtRow.Rows[0];
        }

        /// <summary>
        /// The named column of a database table, or its key column when column is null; null when there is none.
        /// </summary>
        private string TableColumn(string tableName, string column)
        {
            Parameters parameters = new Parameters();
            object name = null;
            parameters.Add(new Parameter("TableName", tableName));
            parameters.Add(new Parameter("Column", column));
            name = dataLibrary.ExecuteScalar("SELECT name FROM pragma_table_info(@TableName) WHERE (@Column IS NULL AND pk = 1) OR name = @Column COLLATE NOCASE", parameters);
            return name == null || name == DBNull.Value ? null : name.ToString();
        }

        /// <summary>
        /// Writes one row into the table by its key, with linkColumn (when given and the table has it) set to
        /// linkID; a deleted row is deleted from the table. Returns the key.
        /// </summary>
        private int SaveRow(string tableName, DataRow drData, string linkColumn, int linkID)
        {
            string keyColumn = TableColumn(tableName, null);
            if (keyColumn == null)
            {
                throw new ArgumentException("No database table is named " + tableName);
            }
            if (drData.RowState != DataRowState.Deleted && linkColumn != null && TableColumn(tableName, linkColumn) != null)
            {
                if (!drData.Table.Columns.Contains(linkColumn))
                {
                    drData.Table.Columns.Add(linkColumn, typeof(long));
                }
                drData[linkColumn] = linkID;
            }
            return dataLibrary.SaveDataRow(tableName, keyColumn, drData);
        }

        /// <summary>
        /// Saves the master row (when given) into masterTable, then the rows of the tables, in one transaction.
        /// A table goes into its own TableName when ownName is set and that names a database table, else into
        /// tableName; linkColumn takes the master's key. Returns the master's key, else the last key saved.
        /// </summary>
        private int SaveInTransaction(string masterTable, DataRow masterRow, System.Collections.IEnumerable tables, string tableName, bool ownName, string linkColumn)
        {
            int key = 0;
            string target = null;
            try
            {
                dataLibrary.BeginTransaction();
                if (masterRow != null)
                {
                    key = SaveRow(masterTable, masterRow, null, 0);
                }
                foreach (DataTable dtData in tables ?? new DataTable[0])
                {
                    if (masterRow != null && dtData == masterRow.Table)
                    {
                        continue;
                    }
                    target = ownName && TableColumn(dtData.TableName, null) != null ? dtData.TableName : tableName;
                    for (int i = 0; i < dtData.Rows.Count; i++)
                    {
                        int rowKey = SaveRow(target, dtData.Rows[i], masterRow == null ? null : linkColumn, key);
                        key = masterRow == null ? rowKey : key;
                    }
                }
                dataLibrary.CommitTransaction();
            }
            catch
            {
                dataLibrary.RollbackTransaction();
                throw;
            }
            return key;
        }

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
