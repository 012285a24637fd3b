/*
 * Forwards claim status register queries and updates to a data-access object from DALFactory, and
 * adds no logic of its own. The DataLib given to the constructor is the only state, and it is
 * handed to the factory each time a method runs. Because of this, each call fetches its
 * data-access object again instead of keeping one. Each method makes one matching DAL call with
 * its arguments unchanged and returns the result, and exceptions are rethrown as they are.
 */
using System.Data;

using Bralerio.Shared.VMGold.NL;

using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
	public class ClaimStatusRegisterBL
	{
		/// <summary>
		/// Kept only so GetDALObject can pass it to the factory; the null initializer is replaced
		/// by the constructor.
		/// </summary>
		private Bralerio.Shared.DataAccess.DataLib dataLibrary = null;
		public ClaimStatusRegisterBL(Bralerio.Shared.DataAccess.DataLib datalib)
		{
			this.dataLibrary = datalib;
		}

        /// <summary>
        /// Called inside each method's try block, so a failure from the factory reaches the caller
        /// the same way as a failure from the query.
        /// </summary>
        private IClaimStatusRegisterDAL GetDALObject()
		{
			return DALFactory.GetClaimStatusRegisterDAL(this.dataLibrary);
		}
        /// <summary>
        /// Get claim status register
        /// </summary>
        public DataTable GetClaimStatusRegister(string dtFrom = null, string dtTo = null, string PageName = null, string Statusid = null)
        {
            IClaimStatusRegisterDAL claimRegDAL = null;
            DataTable dtclaimReportRes = null;

            try
            {
                claimRegDAL = GetDALObject();
                // All four filters default to null and go to the DAL untouched, so the DAL decides
                // what a null filter selects. The dates are strings, so any format check also
                // happens there.
                dtclaimReportRes = claimRegDAL.GetClaimStatusRegister(dtFrom, dtTo, PageName, Statusid);
            }
            catch
            {
                // A bare throw rethrows the same exception with its stack trace intact; nothing is
                // logged or wrapped.
                throw;
            }
            return dtclaimReportRes;
        }


        /// <summary>
        /// Update claim status
        /// </summary>
        public bool UpdateClaimStatus(Parameters param)
        {
            IClaimStatusRegisterDAL claimRegDAL = null;
            bool result = false;

            try
            {
                claimRegDAL = GetDALObject();
                // An exception skips the return entirely, so a false result here always means the
                // DAL itself reported false.
                result = claimRegDAL.UpdateClaimStatus(param);
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Get group details
        /// </summary>
        public DataTable GetGroupDataByCode(string GroupCode)
        {
            IClaimStatusRegisterDAL claimRegDAL = null;
            DataTable dtclaimReportRes = null;

            try
            {
                claimRegDAL = GetDALObject();
                dtclaimReportRes = claimRegDAL.GetGroupDataByCode(GroupCode);
            }
            catch
            {
                throw;
            }
            return dtclaimReportRes;
        }
        /// <summary>
        /// Get members data by policy number
        /// </summary>
        public DataTable GetPrediseaseMembByPolicyNo(string PolicyNo)
        {
            IClaimStatusRegisterDAL claimRegDAL = null;
            DataTable dtclaimReportRes = null;

            try
            {
                claimRegDAL = GetDALObject();
                dtclaimReportRes = claimRegDAL.GetPrediseaseMembByPolicyNo(PolicyNo);
            }
            catch
            {
                throw;
            }
            return dtclaimReportRes;
        }

        /// <summary>
        /// Get pre-disease cover data by search
        /// </summary>
        public DataTable GetPreDiseaseCoverBySearch(string term)
        {
            IClaimStatusRegisterDAL claimRegDAL = null;
            DataTable dtclaimReportRes = null;

            try
            {
                claimRegDAL = GetDALObject();
                // The term is passed as given, with no trimming or empty check, so a null or empty
                // term reaches the DAL as is.
                dtclaimReportRes = claimRegDAL.GetPreDiseaseCoverBySearch(term);
            }
            catch
            {
                throw;
            }
            return dtclaimReportRes;
        }

    }
}
