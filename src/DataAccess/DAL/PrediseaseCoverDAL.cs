using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of pre-existing disease cover.
    /// </summary>
    public class PrediseaseCoverDAL : IPrediseaseCoverDAL, IFreeHealthCheckUpDAL
    {
        #region "Class Variable"
        protected DataLib dataLibrary = null;
        #endregion

        #region constructor
        public PrediseaseCoverDAL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #endregion

        public DataTable GetGroupCodeList()
        {
            throw new NotImplementedException();
        }

        public DataTable GetGroupDataByCode(string GroupCode)
        {
            throw new NotImplementedException();
        }

        public DataTable GetPrediseaseMembByPolicyNo(string PolicyNo)
        {
            throw new NotImplementedException();
        }

        public DataTable GetPreDiseaseCoverBySearch(string term)
        {
            throw new NotImplementedException();
        }
    }
}
