using Bralerio.AppServices.DataAccess.DALFactory.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Thin pass-through to the free health check-up DAL. A new DAL object is fetched on every
    /// call, and DAL exceptions are rethrown unchanged.
    /// </summary>
    public class FreeHealthCheckUpBL
    {
        #region Variable Declaration

        private DataLib dataLibrary = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for FreeHealthCheckUp Business Logic
        /// </summary>
        public FreeHealthCheckUpBL(Bralerio.Shared.DataAccess.DataLib datalib)
        {
            dataLibrary = datalib;
        }

        #endregion

        #region GetDALObject

        /// <summary>
        /// Common method to Get IFreeHealthCheckUp DAL.
        /// </summary>
        /// <returns>IFreeHealthCheckUp</returns>
        private IFreeHealthCheckUpDAL GetDALObject()
        {
            return DALFactory.GetFreeHealthCheckUpDAL(dataLibrary);
        }

        #endregion

        #region Get Group Data

        /// <summary>
        /// GetGroupCodeList used to get the GroupCode list from the Group Bank.
        /// </summary>
        /// 
        /// <returns>datatable with Group Codes.</returns>
        public DataTable GetGroupCodeList()
        {
            IFreeHealthCheckUpDAL objIDALEQMaster = null;
            DataTable dtEQMaster = null;
            try
            {
                objIDALEQMaster = GetDALObject();
                dtEQMaster = objIDALEQMaster.GetGroupCodeList();
            }
            catch
            {
                throw;
            }
            return dtEQMaster;
        }

        /// <summary>
        /// GetGroupDataByCode used to get the group data for the given GroupCode.
        /// </summary>
        /// 
        /// <returns>datatable with Group data.</returns>
        public DataTable GetGroupDataByCode(string GroupCode)
        {
            IFreeHealthCheckUpDAL objIDALEQMaster = null;
            DataTable dtEQMaster = null;
            try
            {
                objIDALEQMaster = GetDALObject();
                dtEQMaster = objIDALEQMaster.GetGroupDataByCode(GroupCode);
            }
            catch
            {
                throw;
            }
            return dtEQMaster;
        }

        #endregion

        #region Get PreDisease Members.

        /// <summary>
        /// GetPrediseaseMembByPolicyNo used to get the prediisease members from the given policy.
        /// </summary>
        /// 
        /// <returns>datatable with Member data.</returns>
        public DataTable GetPrediseaseMembByPolicyNo(string PolicyNo)
        {
            IFreeHealthCheckUpDAL objIDALEQMaster = null;
            DataTable dtEQMaster = null;
            try
            {
                objIDALEQMaster = GetDALObject();
                dtEQMaster = objIDALEQMaster.GetPrediseaseMembByPolicyNo(PolicyNo);
            }
            catch
            {
                throw;
            }
            return dtEQMaster;
        }

        public DataTable GetPreDiseaseCoverBySearch(string term)
        {
            IFreeHealthCheckUpDAL objIDALEQMaster = null;
            DataTable dtEQMaster = null;
            try
            {
                objIDALEQMaster = GetDALObject();
                dtEQMaster = objIDALEQMaster.GetPreDiseaseCoverBySearch(term);
            }
            catch
            {
                throw;
            }
            return dtEQMaster;
        }

        #endregion
    }
}
