/*
 * Acts as a pass-through layer over an ICompanyDAL taken from DALFactory. Each public method gets
 * that DAL using the DataLib held since construction, calls the method of the same name with the
 * same arguments, and returns its result. The class also implements ICompanyDAL itself, so it can
 * stand wherever a data-access object is expected, as well as behind ICompanyBridge. No method
 * validates, caches or transforms data, and none keeps a DAL object between calls; the DataLib
 * field is the only shared state. Exceptions from the factory or the DAL are rethrown unchanged,
 * so handling them is left to the caller.
 */
using System.Data;

using Bralerio.Shared.VMGold.NL;

using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
	/// <summary>
	/// Because the class implements ICompanyDAL, a member added to that interface needs a matching
	/// forwarder here unless the interface supplies a default body.
	/// </summary>
	public class CompanyBL : ICompanyDAL, Bralerio.AppServices.IBridge.VMGold.NL.ICompanyBridge
	{
		/// <summary>
		/// Set once by the constructor and read only by GetDALObject; the null initializer is
		/// replaced straight away.
		/// </summary>
		private Bralerio.Shared.DataAccess.DataLib dataLibrary = null;
		public CompanyBL(Bralerio.Shared.DataAccess.DataLib datalib)
		{
			this.dataLibrary = datalib;
		}

		/// <summary>
		/// Asks the factory on every call instead of caching the result, so each public method
		/// works with whatever DAL the factory returns for this DataLib at that moment.
		/// </summary>
		private ICompanyDAL GetDALObject()
		{
			return DALFactory.GetCompanyDAL(this.dataLibrary);
		}

		#region ICompanyDAL Members

		/// <summary>
		/// primaryKey is typed object, so any key type compiles here; whether it fits is settled
		/// only by the DAL. DocuRelaTo passes through as an int with no range check.
		/// </summary>
		public DataSet GetDetailData(object primaryKey, int DocuRelaTo)
		{
			ICompanyDAL companyDAL = null;

			try
			{
				companyDAL = this.GetDALObject();
                return companyDAL.GetDetailData(primaryKey, DocuRelaTo);
			}
			catch
			{
				// The try/catch adds no handling, so any exception, including one from
				// GetDALObject, reaches the caller with its original stack trace.
				throw;
			}
		}

		/// <summary>
		/// Returns the single DataRow the DAL gives back; this layer adds no check for a missing
		/// row.
		/// </summary>
		public DataRow GetMasterRow(object primaryKey)
		{
			ICompanyDAL companyDAL = null;

			try
			{
				companyDAL = this.GetDALObject();

				return companyDAL.GetMasterRow(primaryKey);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The master row and the detail set go to the DAL in one call, so any grouping of the two
		/// writes is up to the DAL. Nothing here checks that the detail rows belong to the master
		/// row.
		/// </summary>
		public bool SaveMasterDetail(DataRow masterRow, DataSet detailData)
		{
			ICompanyDAL companyDAL = null;

			try
			{
				companyDAL = this.GetDALObject();

				return companyDAL.SaveMasterDetail(masterRow, detailData);
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// The range ends startNo and endNo are forwarded without any check that startNo is not
        /// above endNo; for example 150 and 101 reach the DAL exactly as given.
        /// </summary>
        public bool SaveCoverNote(int startNo, int endNo, int insuID, int cateID, int RetuOn, int coveNoteBookID)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // Six int arguments share one type, so the call order must match the DAL signature
                // exactly; a swap of insuID and cateID would still compile.
                return companyDAL.SaveCoverNote(startNo, endNo, insuID, cateID, RetuOn, coveNoteBookID);
            }
            catch
            {
                throw;
            }
        }
		public bool ValidateMasterDetail(DataRow masterDetail)
		{
			ICompanyDAL companyDAL = null;

			try
			{
				companyDAL = this.GetDALObject();

				// Validation is done entirely by the DAL; its bool is passed back unchanged.
				return companyDAL.ValidateMasterDetail(masterDetail);
			}
			catch
			{
				throw;
			}
		}

        public DataTable GetHealthInsurerList()
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                return companyDAL.GetHealthInsurerList();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The ID is a string here although many other IDs in this class are int; it is passed on
        /// without parsing, so a non-numeric value is not caught here.
        /// </summary>
        public DataTable GetProdListByInsurer(string InsuId)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                return companyDAL.GetProdListByInsurer(InsuId);
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetProdListByProdID(string ProdID)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                return companyDAL.GetProdListByProdID(ProdID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the same string ProdID as GetProdListByProdID but makes a different DAL call, so
        /// the two must not be swapped at a call site.
        /// </summary>
        public DataTable GetZoneListByProdID(string ProdID)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                return companyDAL.GetZoneListByProdID(ProdID);
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetFamilyDiscount(string ProdID, string Num)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // ProdID and Num are both strings, so swapping them compiles. The three lookups
                // below share this exact shape and order.
                return companyDAL.GetFamilyDiscount(ProdID,Num);
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetIndiPremium1(string ProdID, string Num)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // Forwards to its own DAL method, separate from GetIndiPremium2 that follows; the
                // two differ only in which DAL member they call.
                return companyDAL.GetIndiPremium1(ProdID, Num);
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetIndiPremium2(string ProdID, string Num)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                return companyDAL.GetIndiPremium2(ProdID, Num);
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetIndiDisc(string ProdID, string Num)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                return companyDAL.GetIndiDisc(ProdID, Num);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// MembID is forwarded as a string with no parsing.
        /// </summary>
        public DataTable GetMemberAge(string MembID)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                return companyDAL.GetMemberAge(MembID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Like GetMasterRow, but calls the DAL's GetPoliMasterRow, so the same key may select a
        /// different row.
        /// </summary>
        public DataRow GetPoliMasterRow(object primaryKey)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                return companyDAL.GetPoliMasterRow(primaryKey);
            }
            catch
            {
                throw;
            }
        }

        public DataRow GetClaimMasterRow(object primaryKey, int ClaimID)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // Both primaryKey and ClaimID are passed on; how they are combined to pick the row
                // is decided by the DAL.
                return companyDAL.GetClaimMasterRow(primaryKey, ClaimID);
            }
            catch
            {
                throw;
            }
        }

        public bool SavePoliData(DataRow PoliRow, DataSet detailData)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // The row and the detail set are handed over together, with no check here that
                // they match.
                return companyDAL.SavePoliData(PoliRow, detailData);
            }
            catch
            {
                throw;
            }
        }

        public bool SaveEndoPoliData(DataTable dtEndors)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // The whole endorsement table is sent in one call; an empty table is not rejected
                // here.
                return companyDAL.SaveEndoPoliData(dtEndors);
            }
            catch
            {
                throw;
            }
        }

        public int SaveClaimData(DataSet detailData)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // Unlike most saves in this class, this one returns the DAL's int instead of a
                // bool; what that number means is defined by the DAL.
                return companyDAL.SaveClaimData(detailData);
            }
            catch
            {
                throw;
            }
        }

        public bool SaveCustomerMast(DataRow PoliRow)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // Takes a DataRow named PoliRow and passes it unchanged to the DAL's customer
                // save.
                return companyDAL.SaveCustomerMast(PoliRow);
            }
            catch
            {
                throw;
            }
        }

        public bool NLDeleteData(int PoliID, string Table)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // The table name is a free string sent with PoliID; neither value is restricted
                // here.
                return companyDAL.NLDeleteData(PoliID, Table);
            }
            catch
            {
                throw;
            }
        }

        public bool NLUpdateRenewal(int PoliID)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // Sends only PoliID; the bool result comes straight from the DAL.
                return companyDAL.NLUpdateRenewal(PoliID);
            }
            catch
            {
                throw;
            }
        }

        public bool NLHealthReview(int PoliID)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // Same single-ID shape as NLUpdateRenewal but calls a different DAL member.
                return companyDAL.NLHealthReview(PoliID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// DeleteType chooses the kind of delete and parameters carries its inputs; both go to the
        /// DAL together, and its int result is returned as is.
        /// </summary>
        public int DeleteData(NLDeleteType DeleteType, Parameters parameters)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                return companyDAL.DeleteData(DeleteType, parameters);
            }
            catch
            {
                throw;
            }
        }

        public bool SaveCoverNoteDeta(DataSet dsCoverNoteDetails)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // The whole cover note DataSet is forwarded in one call.
                return companyDAL.SaveCoverNoteDeta(dsCoverNoteDetails);
            }
            catch
            {
                throw;
            }
        }

        public bool SaveFloatAccountMast(DataTable dtFloatAccDeta)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // Save and delete for the float account master are separate calls with no link
                // kept between them here.
                return companyDAL.SaveFloatAccountMast(dtFloatAccDeta);
            }
            catch
            {
                throw;
            }
        }

        public bool NLSaveCommission(int PoliID, double CommAmou)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // CommAmou is a double, so the value reaches the DAL with whatever binary rounding
                // it already has; no rounding is applied here.
                return companyDAL.NLSaveCommission(PoliID, CommAmou);
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetFloatAccountMast(int FloaAccoID)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // Returns the DAL's DataTable for the given ID as is, including when it has no
                // rows.
                return companyDAL.GetFloatAccountMast(FloaAccoID);
            }
            catch
            {
                throw;
            }
        }

        public bool DeleteFloatAccountMast(int FloaAccoID)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // The ID goes through unchecked, so zero or negative values reach the DAL.
                return companyDAL.DeleteFloatAccountMast(FloaAccoID);
            }
            catch
            {
                throw;
            }
        }

        public bool SaveFloatAccountTran(DataTable dtFloatAccDeta)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // Takes a DataTable like SaveFloatAccountMast but calls the transaction save, so
                // the two are not interchangeable.
                return companyDAL.SaveFloatAccountTran(dtFloatAccDeta);
            }
            catch
            {
                throw;
            }
        }

        public bool DeleteFloatAccountTran(int TranID)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // Deletes by TranID alone; the bool is the DAL's.
                return companyDAL.DeleteFloatAccountTran(TranID);
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetCovernotePoliDeta(int CovenotebookID)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // The parameter name CovenotebookID is forwarded as the single int argument.
                return companyDAL.GetCovernotePoliDeta(CovenotebookID);
            }
            catch
            {
                throw;
            }
        }

        public DataSet GetPremiumCalenderData()
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // Takes no arguments; everything returned is chosen by the DAL.
                return companyDAL.GetPremiumCalenderData();
            }
            catch
            {
                throw;
            }
        }

        public bool NLSaveBankDetails(string bankname, string bankbrnch, string bankAcc, string micrcode, string ifsccode, string city, int membID)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // Seven arguments, six of them strings, are forwarded by position; reordering
                // bankAcc, micrcode and ifsccode at a call site still compiles, so the order must
                // match the DAL's.
                return companyDAL.NLSaveBankDetails(bankname, bankbrnch, bankAcc, micrcode, ifsccode, city, membID);
            }
            catch
            {
                throw;
            }
        }

        public bool SaveLICQuotData(DataTable PoliData)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // The whole DataTable is handed to the DAL without checks.
                return companyDAL.SaveLICQuotData(PoliData);
            }
            catch
            {
                throw;
            }
        }

          public bool SaveClaimCoveLett(int CCLID, string title, string Subj, string CoveLtr)
        {
            ICompanyDAL companyDAL = null;

            try
            {
                companyDAL = this.GetDALObject();

                // title, Subj and CoveLtr are passed as given; no length or empty check is done
                // here.
                return companyDAL.SaveClaimCoveLett(CCLID, title, Subj, CoveLtr);
            }
            catch
            {
                throw;
            }
        }

          public DataTable GetClaimCoveLett(int CCLID)
          {
              ICompanyDAL companyDAL = null;

              try
              {
                  companyDAL = this.GetDALObject();

                  // Reads by CCLID; SaveClaimCoveLett and DeleteClaimCoveLett use the same int
                  // key.
                  return companyDAL.GetClaimCoveLett(CCLID);
              }
              catch
              {
                  throw;
              }
          }

          public bool DeleteClaimCoveLett(int CCLID)
          {
              ICompanyDAL companyDAL = null;

              try
              {
                  companyDAL = this.GetDALObject();

                  // The bool result reports only what the DAL returns for that CCLID.
                  return companyDAL.DeleteClaimCoveLett(CCLID);
              }
              catch
              {
                  throw;
              }
          }


          public bool SaveTaskType(DataSet ds)
          { 
              ICompanyDAL companyDAL = null;

              try
              {
                  companyDAL = this.GetDALObject();

                  // SaveTaskType, SaveTaskStatus and SaveTaskFollowUpData all take a whole DataSet
                  // and forward it without looking inside.
                  return companyDAL.SaveTaskType(ds);
              }
              catch
              {
                  throw;
              }
          }

          public bool SaveTaskStatus(DataSet ds)
          {
              ICompanyDAL companyDAL = null;

              try
              {
                  companyDAL = this.GetDALObject();

                  // Separate from SaveTaskType even though the signature is the same, so a wrong
                  // call still compiles.
                  return companyDAL.SaveTaskStatus(ds);
              }
              catch
              {
                  throw;
              }
          }

          public bool SaveTaskFollowUpData(DataSet ds)
          {
              ICompanyDAL companyDAL = null;

              try
              {
                  companyDAL = this.GetDALObject();

                  // The DataSet goes to the DAL unchanged; an empty set is not rejected here.
                  return companyDAL.SaveTaskFollowUpData(ds);
              }
              catch
              {
                  throw;
              }
          }

          public bool DeleteTaskFollowUpEntry(int FID)
          {
              ICompanyDAL companyDAL = null;

              try
              {
                  companyDAL = this.GetDALObject();

                  // Deletes by FID; the matching save is SaveTaskFollowUpData.
                  return companyDAL.DeleteTaskFollowUpEntry(FID);
              }
              catch
              {
                  throw;
              }
          }
          public DataSet GetTaskFollowUpDocDetailData(object primaryKey, int DocuRelaTo)
          {
              ICompanyDAL companyDAL = null;

              try
              {
                  companyDAL = this.GetDALObject();
                  // Same shape as GetDetailData, with an object key and an int DocuRelaTo, but
                  // routed to the task follow-up DAL method.
                  return companyDAL.GetTaskFollowUpDocDetailData(primaryKey, DocuRelaTo);
              }
              catch
              {
                  throw;
              }
          }
          public DataSet GetCommPoliciesData(int PageNo, int PageSize, string SortBy, string SortOrder, string WhereClause, string reportType)
          {
              ICompanyDAL companyDAL = null;
              try
              {
                  companyDAL = this.GetDALObject();
                  // Paging, sorting, filter and reportType values are forwarded untouched. No
                  // bounds check is made on PageNo or PageSize, so zero or negative values reach
                  // the DAL.
                  return companyDAL.GetCommPoliciesData(PageNo, PageSize, SortBy, SortOrder, WhereClause, reportType);
              }
              catch
              {
                  throw;
              }
          }
          public bool DeleteTaskTypeEntry(int TID)
          {
              ICompanyDAL companyDAL = null;

              try
              {
                  companyDAL = this.GetDALObject();
                  // Deletes by TID; pairs with SaveTaskType.
                  return companyDAL.DeleteTaskTypeEntry(TID);
              }
              catch
              {
                  throw;
              }
          }

          public bool DeleteTaskStatusEntry(int SID)
          {
              ICompanyDAL companyDAL = null;

              try
              {
                  companyDAL = this.GetDALObject();
                  // Deletes by SID; pairs with SaveTaskStatus, and like the others returns the
                  // DAL's bool.
                  return companyDAL.DeleteTaskStatusEntry(SID);
              }
              catch
              {
                  throw;
              }
          }
		#endregion


    }
}
