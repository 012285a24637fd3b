using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of commission rates.
    /// </summary>
    public class CommissionRateDAL : ICommissionRateDAL
    {
        #region "Class Variable"
        protected DataLib dataLibrary = null;
        #endregion

        #region constructor
        public CommissionRateDAL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #endregion

        public bool SaveCommissionRate(DataTable dtCommRate)
        {
            throw new NotImplementedException();
        }

        public DataSet GetCommRateDeta(int CommID)
        {
            throw new NotImplementedException();
        }

        public bool DeleteCommRate(int CommID, int InsuID)
        {
            throw new NotImplementedException();
        }

        public DataSet GetCommRateDataByInsuID(int InsuID, int AgenID)
        {
            throw new NotImplementedException();
        }
    }
}
