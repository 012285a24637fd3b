/*
 * Exposes group, customer, product-insurer and agency lookups as DataTables by forwarding each
 * call to an IGenericFilterDAL. Every public method asks GetDALObject for a data access object
 * built from the stored DataLib, makes one call with its arguments unchanged and returns the table
 * that call produces. No state is kept beyond the DataLib, so the methods can be called in any
 * order.
 */
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    /// <summary>
    /// Holds no filtering logic of its own; the search terms and criteria are interpreted by the
    /// data access layer.
    /// </summary>
    public class GenericFilterBL
    {
        #region Variable Declaration

        /// <summary>
        /// Set once by the constructor and passed to the DAL factory on every call.
        /// </summary>
        private DataLib dataLibrary = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for GenericFilter Business Logic
        /// </summary>
        public GenericFilterBL(Bralerio.Shared.DataAccess.DataLib datalib)
        {
            dataLibrary = datalib;
        }

        #endregion

        #region GetDALObject

        /// <summary>
        /// Common method to Get IGenericFilter DAL.
        /// </summary>
        /// <returns>IGenericFilter</returns>
        private IGenericFilterDAL GetDALObject()
        {
            // Builds a new DAL object from the factory on each call instead of keeping one.
            return DALFactory.GetGenericFilterDAL(dataLibrary); 
        }

        #endregion

        #region Get Group Data

        /// <summary>
        /// GetGroupList used to get the group list from the Group Bank.
        /// </summary>
        /// 
        /// <returns>datatable with group names.</returns>
        public DataTable GetGroupList(string term)
        {
            IGenericFilterDAL objIDALEQMaster = null;
            DataTable dtEQMaster = null;
            try
            {
                // If the DAL call throws, the exception propagates unchanged through the bare
                // rethrow; otherwise whatever it returns, null included, is passed back.
                objIDALEQMaster = GetDALObject();
                dtEQMaster = objIDALEQMaster.GetGroupList(term);
            }
            catch
            {
                throw;
            }
            return dtEQMaster;
        }

        /// <summary>
        /// The three strings reach the DAL in the same order; SerachType is forwarded as it stands.
        /// </summary>
        public DataTable GetGroupListBySearchCriteria(string SerachType, string SearchCriteria, string ValueEntered)
        {
            IGenericFilterDAL objIDALEQMaster = null;
            DataTable dtEQMaster = null;
            try
            {
                objIDALEQMaster = GetDALObject();
                dtEQMaster = objIDALEQMaster.GetGroupListBySearchCriteria(SerachType, SearchCriteria, ValueEntered);
            }
            catch
            {
                throw;
            }
            return dtEQMaster;
        }

        #endregion

        #region GetCustomer List

        /// <summary>
        /// GetCustomerList used to get the Customer list from the Customer bank.
        /// </summary>
        /// 
        /// <returns>datatable with Customer names.</returns>
        public DataTable GetCustomerList(string term)
        {
            IGenericFilterDAL objIDALEQMaster = null;
            DataTable dtEQMaster = null;
            try
            {
                objIDALEQMaster = GetDALObject();
                dtEQMaster = objIDALEQMaster.GetCustomerList(term);
            }
            catch
            {
                throw;
            }
            return dtEQMaster;
        }

        /// <summary>
        /// GetCustListBySearchCriteria used to get the Customer list by the given search criteria.
        /// </summary>
        /// 
        /// <returns>datatable with Customer names.</returns>
        public DataTable GetCustListBySearchCriteria(string SerachType, string SearchCriteria, string ValueEntered)
        {
            IGenericFilterDAL objIDALEQMaster = null;
            DataTable dtEQMaster = null;
            try
            {
                objIDALEQMaster = GetDALObject();
                dtEQMaster = objIDALEQMaster.GetCustListBySearchCriteria(SerachType, SearchCriteria, ValueEntered);
            }
            catch
            {
                throw;
            }
            return dtEQMaster;
        }

        #endregion

        #region GetProdInsuList

        /// <summary>
        /// ProdList is forwarded as a single string, and any splitting of it is left to the DAL.
        /// </summary>
        public DataTable GetProdInsuList(string ProdList)
        {
            IGenericFilterDAL objIDALEQMaster = null;
            DataTable dtEQMaster = null;
            try
            {
                objIDALEQMaster = GetDALObject();
                dtEQMaster = objIDALEQMaster.GetProdInsuList(ProdList);
            }
            catch
            {
                throw;
            }
            return dtEQMaster;
        }

        #endregion

        #region GetAgencyList

        /// <summary>
        /// Takes no arguments and returns the agency table exactly as the DAL produces it.
        /// </summary>
        public DataTable GetAgencyList()
        {
            IGenericFilterDAL objIDALEQMaster = null;
            DataTable dtEQMaster = null;
            try
            {
                objIDALEQMaster = GetDALObject();
                dtEQMaster = objIDALEQMaster.GetAgencyList();
            }
            catch
            {
                throw;
            }
            return dtEQMaster;
        }


        /// <summary>
        /// Overload of GetCustomerList that forwards CustNames alongside the search term.
        /// </summary>
        public DataTable GetCustomerList(string term, string CustNames)
        {
            IGenericFilterDAL objIDALEQMaster = null;
            DataTable dtEQMaster = null;
            try
            {
                objIDALEQMaster = GetDALObject();
                dtEQMaster = objIDALEQMaster.GetCustomerList(term,CustNames);
            }
            catch
            {
                throw;
            }
            return dtEQMaster;
        }
        /// <summary>
        /// Each Filtered method passes one name-list string to the matching DAL method.
        /// </summary>
        public DataTable GetFilteredCustomerList(string CustNames)
        {
            IGenericFilterDAL objIDALEQMaster = null;
            DataTable dtEQMaster = null;
            try
            {
                objIDALEQMaster = GetDALObject();
                dtEQMaster = objIDALEQMaster.GetFilteredCustomerList(CustNames);
            }
            catch
            {
                throw;
            }
            return dtEQMaster;
        }
        public DataTable GetFilteredInsuMastList(string InsuNames)
        {
            IGenericFilterDAL objIDALEQMaster = null;
            DataTable dtEQMaster = null;
            try
            {
                objIDALEQMaster = GetDALObject();
                dtEQMaster = objIDALEQMaster.GetFilteredInsuMastList(InsuNames);
            }
            catch
            {
                throw;
            }
            return dtEQMaster;
        }
        /// <summary>
        /// Forwards to the DAL's GetFilteredAgencyList, so the agent names are handled by the
        /// agency filter.
        /// </summary>
        public DataTable GetFilteredAgentList(string AgentNames)
        {
            IGenericFilterDAL objIDALEQMaster = null;
            DataTable dtEQMaster = null;
            try
            {
                objIDALEQMaster = GetDALObject();
                dtEQMaster = objIDALEQMaster.GetFilteredAgencyList(AgentNames);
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
