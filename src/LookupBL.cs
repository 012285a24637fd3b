using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Business-layer entry point for lookup reference data. Each call asks DALFactory for a fresh
    /// bridge bound to the DataLib given at construction, so no bridge state is kept between calls.
    /// </summary>
    public class LookupBL : Bralerio.AppServices.IBridge.VMGold.NL.INLLookUpBridge
    {
        private DataLib dataLibrary = null;

        public LookupBL(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        #region Look up Data Access

        public DataTable LookUpData(NLLookUpType lookUpType)
        {
            INLLookUpBridge nlLookUpDAL = null;
            try
            {
                // A new bridge is obtained per call rather than cached in a field.
                nlLookUpDAL = GetDALObject();
                return nlLookUpDAL.LookUpData(lookUpType);
            }
            catch
            {
                throw;
            }
        }

        public DataTable LookUpData(NLLookUpType lookUpType, Parameters parameters)
        {
            INLLookUpBridge nlLookUpDAL = null;
            try
            {
                nlLookUpDAL = GetDALObject();
                return nlLookUpDAL.LookUpData(lookUpType, parameters);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Gets the Look up paged data in dataset form.
        /// <param name="lookUpType">Datatype of the enum is NLLookUpType</param>
        /// <param name="parameters">Datatype is Parameters- This contains pageIndex(index of the page o be returned), pageSize(no.of records per page), sortExpression(if the columns has to be sorted), filterExpression(if the records has to be filtered).</param>
        /// </summary>
        public DataSet LookUpPageData(NLLookUpType lookUpType, Parameters parameters)
        {
            INLLookUpBridge nlLookUpDAL = null;
            try
            {
                nlLookUpDAL = GetDALObject();
                return nlLookUpDAL.LookUpPageData(lookUpType, parameters);
            }
            catch
            {
                throw;
            }

        }

        #endregion

        #region Common Methods
        /// <summary>
        /// Every lookup method goes through this single point to bind the bridge to dataLibrary.
        /// </summary>
        private INLLookUpBridge GetDALObject()
        {
            return DALFactory.GetLookUpDAL(dataLibrary);
        }
        #endregion
    }
}
