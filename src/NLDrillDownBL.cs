/*
 * Wraps the NL drill-down query for the business layer: the constructor keeps a DataLib,
 * GetDALObject hands it to DALFactory to get an INLDrillDownDAL, and GetNLDrillDown forwards the
 * caller's Parameters to that DAL and returns its DataSet untouched.
 */
#region Using Directives

using System.Data;
using System.Data.SqlClient;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;
#endregion
namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    public class NLDrillDownBL
    {

        #region membervariable
        /// <summary>
        /// Set only by the constructor and passed unchanged to the factory; no null check is made,
        /// so whatever the caller supplies reaches the DAL.
        /// </summary>
        private DataLib dataLibrary = null;
        #endregion

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public NLDrillDownBL(DataLib datalib)
        {
            dataLibrary = datalib;
        }
        #endregion

        /// <summary>
        /// Description: get INLDrillDownDAL interface
        /// </summary>
        /// <returns>INLDrillDownDAL</returns>
        private INLDrillDownDAL GetDALObject()
        {
            return DALFactory.GetNLDrillDownDAL(dataLibrary);
        }

        /// <summary>
        /// Function Name : GetNLDrillDown
        /// Function Description : to Get NL Drill Down Details
        /// </summary>
        /// <param name="parameters">Parameter list</param>
        /// <returns>DataSet</returns>
        public DataSet GetNLDrillDown(Parameters parameters)
        {
            INLDrillDownDAL drilldownDAL = null;
            try
            {
                drilldownDAL = GetDALObject();
                return drilldownDAL.GetNLDrillDown(parameters);
            }
            catch
            {
                // A bare throw keeps the original stack trace, so a failure in the factory or the
                // DAL reaches the caller as is.
                throw;
            }
        }
    }
}
