/*
 * Exposes four read-only lookups for predisease cover data, each returning a DataTable. Every
 * public method follows the same path: it calls GetDALObject, which passes the DataLib given to
 * the constructor to DALFactory to get an IPrediseaseCoverDAL, then forwards its single argument,
 * if any, to the same-named DAL method and returns the table unchanged. The only state is that
 * stored DataLib.
 */
#region Using Directives

using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.NL;


#endregion

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    public class PrediseaseCoverBL
    {
        #region membervariable
        /// <summary>
        /// Held for the object's lifetime and read by GetDALObject on every call; nothing replaces
        /// it after construction.
        /// </summary>
        private DataLib dataLibrary = null;
        #endregion
        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PrediseaseCoverBL(DataLib datalib)
        {

            dataLibrary = datalib;

        }
        #endregion
        /// <summary>
        /// Description: get IPrediseaseCoverDAL interface
        /// </summary>
        /// <returns>IPrediseaseCoverDAL</returns>
        private IPrediseaseCoverDAL GetDALObject()
        {
            return DALFactory.GetPrediseaseCoverDAL(dataLibrary);

        }
        /// <summary>
        /// To get GroupCode List
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetGroupCodeList()
        {
            IPrediseaseCoverDAL prdDAL = null;
            System.Data.DataTable retDT = null;
            try
            {
                prdDAL = GetDALObject();
                // The table comes straight from the DAL; this layer adds no filtering, so an empty
                // or null result is passed back as received.
                retDT = prdDAL.GetGroupCodeList();
            }
            catch
            {
                // A bare throw keeps the original stack trace; retDT is then never returned, so
                // callers see either the DAL's table or an exception.
                throw;

            }
            return retDT;

        }

        /// <summary>
        /// To Get Group List By Code
        /// </summary>
        /// <param name="GroupCode"></param>
        /// <returns></returns>
        public System.Data.DataTable GetGroupDataByCode(string GroupCode)
        {
            IPrediseaseCoverDAL prdDAL = null;
            System.Data.DataTable retDT = null;
            try
            {
                prdDAL = GetDALObject();
                retDT = prdDAL.GetGroupDataByCode(GroupCode);
            }
            catch
            {
                throw;

            }
            return retDT;
        }

        public System.Data.DataTable GetPrediseaseMembByPolicyNo(string PolicyNo)
        {
            IPrediseaseCoverDAL prdDAL = null;
            System.Data.DataTable retDT = null;
            try
            {
                prdDAL = GetDALObject();
                retDT = prdDAL.GetPrediseaseMembByPolicyNo(PolicyNo);
            }
            catch
            {
                throw;

            }
            return retDT;
        }

        public System.Data.DataTable GetPreDiseaseCoverBySearch(string term)
        {
            IPrediseaseCoverDAL prdDAL = null;
            System.Data.DataTable retDT = null;
            try
            {
                prdDAL = GetDALObject();
                // The search term goes to the DAL unaltered, with no trimming or empty-string
                // check here.
                retDT = prdDAL.GetPreDiseaseCoverBySearch(term);
            }
            catch
            {
                throw;

            }
            return retDT;
        }
    }
}
