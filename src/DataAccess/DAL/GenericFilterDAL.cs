using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of the generic pick-list filters.
    /// </summary>
    public class GenericFilterDAL : IGenericFilterDAL
    {
        #region "Class Variable"
        protected DataLib dataLibrary = null;
        #endregion

        #region constructor
        public GenericFilterDAL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #endregion

        public DataTable GetGroupList(string term)
        {
            throw new NotImplementedException();
        }

        public DataTable GetGroupListBySearchCriteria(string SerachType, string SearchCriteria, string ValueEntered)
        {
            throw new NotImplementedException();
        }

        public DataTable GetCustomerList(string term)
        {
            throw new NotImplementedException();
        }

        public DataTable GetCustListBySearchCriteria(string SerachType, string SearchCriteria, string ValueEntered)
        {
            throw new NotImplementedException();
        }

        public DataTable GetProdInsuList(string ProdList)
        {
            throw new NotImplementedException();
        }

        public DataTable GetAgencyList()
        {
            throw new NotImplementedException();
        }

        public DataTable GetCustomerList(string term, string CustNames)
        {
            throw new NotImplementedException();
        }

        public DataTable GetFilteredCustomerList(string CustNames)
        {
            throw new NotImplementedException();
        }

        public DataTable GetFilteredInsuMastList(string InsuNames)
        {
            throw new NotImplementedException();
        }

        public DataTable GetFilteredAgencyList(string AgentNames)
        {
            throw new NotImplementedException();
        }
    }
}
