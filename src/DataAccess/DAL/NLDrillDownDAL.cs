using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of the non-life drill-down.
    /// </summary>
    public class NLDrillDownDAL : INLDrillDownDAL
    {
        #region "Class Variable"
        protected DataLib dataLibrary = null;
        #endregion

        #region constructor
        public NLDrillDownDAL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #endregion

        public DataSet GetNLDrillDown(Parameters parameters)
        {
            throw new NotImplementedException();
        }
    }
}
