/*
 * Routes renewal-list, bulk policy number, group, member and motor setting operations to an
 * IRenewalListDAL. Each public method fetches the DAL through GetDALObject, which gives the
 * constructor's DataLib to DALFactory, calls the DAL method of the same name with its arguments in
 * the same order, and returns the result as is. Reads return a DataTable, or a DataSet for
 * GetIntimationsForPDF, while the updates, the save and the delete return the DAL's bool. No state
 * is kept between calls apart from the stored DataLib.
 */
#region Using Directives

using System.Data;
using System.Data.SqlClient;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.NL;

#endregion

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    public class RenewalListBL
    {

        #region membervariable
        /// <summary>
        /// Only the constructor assigns this; each call to GetDALObject hands the same instance to
        /// the factory.
        /// </summary>
        private DataLib dataLibrary = null;
        #endregion

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public RenewalListBL(DataLib datalib)
        {
            dataLibrary = datalib;
        }
        #endregion

        /// <summary>
        /// Description: get IRenewalListDAL interface
        /// </summary>
        /// <returns>IRenewalListDAL</returns>
        private IRenewalListDAL GetDALObject()
        {
            // Called inside every public method and its result is never stored in a field, so each
            // operation asks the factory for its own DAL reference.
            return DALFactory.GetRenewalListDAL(dataLibrary);
        }

        public System.Data.DataTable GetRenewalList(string PoliIds)
        {
            IRenewalListDAL renwlistDAL = null;
            System.Data.DataTable retDT = null;
            try
            {
                renwlistDAL = GetDALObject();
                retDT = renwlistDAL.GetRenewalList(PoliIds);
            }
            catch
            {
                throw;

            }
            return retDT;
        }


        /// <summary>
        /// Returns the DAL's DataSet rather than a DataTable; the local keeps the retDT name used
        /// elsewhere but holds that DataSet.
        /// </summary>
        public System.Data.DataSet GetIntimationsForPDF(string PoliIds)
        {
            IRenewalListDAL renwlistDAL = null;
            System.Data.DataSet retDT = null;
            try
            {
                renwlistDAL = GetDALObject();
                retDT = renwlistDAL.GetIntimationsForPDF(PoliIds);
            }
            catch
            {
                throw;

            }
            return retDT;
        
        }


        public System.Data.DataTable GetBulkPoliUpdate()
        {
            IRenewalListDAL renwlistDAL = null;
            System.Data.DataTable retDT = null;
            try
            {
                renwlistDAL = GetDALObject();
                retDT = renwlistDAL.GetBulkPoliUpdate();
            }
            catch
            {
                throw;

            }
            return retDT;
        }

        public bool UpdatePoliNoOftemps(int PoliID, string PoliNum)
        {
            IRenewalListDAL renwlistDAL = null;
            // False is only a starting value: on success it is overwritten by the DAL's answer,
            // and on failure the rethrow skips the return, so this method never reports false for
            // an exception.
            bool retBool = false;
            try
            {
                renwlistDAL = GetDALObject();
                // The policy id and number are passed in the order the method received them; no
                // validation of PoliNum happens at this layer.
                retBool = renwlistDAL.UpdatePoliNoOftemps(PoliID,PoliNum);
            }
            catch
            {
                throw;

            }
            return retBool;
        }
        public System.Data.DataTable GetBulkPoliUpdateBySearch(string term)
        {
            IRenewalListDAL renwlistDAL = null;
            System.Data.DataTable retDT = null;
            try
            {
                renwlistDAL = GetDALObject();
                retDT = renwlistDAL.GetBulkPoliUpdateBySearch(term);
            }
            catch
            {
                
                throw;
            }
            return retDT;
        }

        public bool UpdateRenewdPolinum(int PoliID, string PoliNum)
        {
            IRenewalListDAL renwlistDAL = null;
            bool retBool = false;
            try
            {
                renwlistDAL = GetDALObject();
                // Same shape as UpdatePoliNoOftemps but calls the DAL's UpdateRenewdPolinum, so
                // the two updates differ only in what the DAL does with the pair.
                retBool = renwlistDAL.UpdateRenewdPolinum(PoliID, PoliNum);
            }
            catch
            {
                throw;

            }
            return retBool;
        }


        public System.Data.DataTable GetGroupList(string GrouIds)
        {
            IRenewalListDAL renwlistDAL = null;
            System.Data.DataTable retDT = null;
            try
            {
                renwlistDAL = GetDALObject();
                retDT = renwlistDAL.GetGroupList(GrouIds);
            }
            catch
            {
                throw;

            }
            return retDT;
        }

        public System.Data.DataTable GetMembList(string MembIds)
        {
            IRenewalListDAL renwlistDAL = null;
            System.Data.DataTable retDT = null;
            try
            {
                renwlistDAL = GetDALObject();
                retDT = renwlistDAL.GetMembList(MembIds);
            }
            catch
            {
                throw;

            }
            return retDT;
        }

        public bool SaveMotorSettings(DataRow masterRow)
        {
            IRenewalListDAL renwlistDAL = null;
            bool retBool = false;
            try
            {
                renwlistDAL = GetDALObject();
                // The row object itself is handed to the DAL, not a copy made here; which columns
                // it needs is decided by the DAL.
                retBool = renwlistDAL.SaveMotorSettings(masterRow);
            }
            catch
            {
                throw;

            }
            return retBool;

        }
       

        public System.Data.DataTable GetMotorSettings(int GreaterThan, int Lessthan)
        {
            IRenewalListDAL renwlistDAL = null;
            System.Data.DataTable retDT = null;
            try
            {
                renwlistDAL = GetDALObject();
                // GreaterThan goes first and Lessthan second, matching the DAL signature's order;
                // since both are int, swapped arguments at a call site would not be caught here.
                retDT = renwlistDAL.GetMotorSettings(GreaterThan,Lessthan);
            }
            catch
            {
                throw;

            }
            return retDT;

        }

        public bool DeleteMotorSettings(string MotorSettingIds)
        {
            IRenewalListDAL renwlistDAL = null;
            bool retBool = false;
            try
            {
                renwlistDAL = GetDALObject();
                // The ids arrive as a single string and are forwarded unparsed; this layer does no
                // splitting or checking.
                retBool = renwlistDAL.DeleteMotorSettings(MotorSettingIds);
            }
            catch
            {
                throw;

            }
            return retBool;

        }

        public System.Data.DataTable GetMotorSettingByProdID(int ProdID)
        {
            IRenewalListDAL renwlistDAL = null;
            System.Data.DataTable retDT = null;
            try
            {
                renwlistDAL = GetDALObject();
                retDT = renwlistDAL.GetMotorSettingByProdID(ProdID);
            }
            catch
            {
                throw;

            }
            return retDT;
        }
    }
}
