using System;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of the reference lookups: one query for each NLLookUpType.
    /// </summary>
    public class LookUpDAL : INLLookUpBridge
    {
        #region "Class Variable"
        private DataLib dataLibrary = null;
        #endregion

        #region constructor
        public LookUpDAL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #endregion

        public DataTable LookUpData(NLLookUpType lookUpType)
        {
            throw new NotImplementedException();
        }

        public DataTable LookUpData(NLLookUpType lookUpType, Parameters parameters)
        {
            throw new NotImplementedException();
        }

        public DataSet LookUpPageData(NLLookUpType lookUpType, Parameters parameters)
        {
            throw new NotImplementedException();
        }
    }
}
