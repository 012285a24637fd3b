/*
 * Passes commission rate saves, lookups and deletes straight to a data-access object from
 * DALFactory, built from the DataLib the constructor stores. Each call fetches that object again,
 * forwards its arguments unchanged and returns the DAL's answer, rethrowing any exception as it
 * is.
 */
using System.Data;

using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    public class CommissionRateBL
    {
        private Bralerio.Shared.DataAccess.DataLib dataLibrary = null;
        public CommissionRateBL(Bralerio.Shared.DataAccess.DataLib datalib)
        {
            this.dataLibrary = datalib;
        }

        private ICommissionRateDAL GetDALObject()
        {
            return DALFactory.GetCommissionRateDAL(this.dataLibrary);
        }

        public bool SaveCommissionRateData(DataTable dtCommRate)
        {
            ICommissionRateDAL CommRateDAL = null;
            bool result = false;
            try
            {
                CommRateDAL = GetDALObject();
                // The whole table goes to the DAL in one call; no rows or columns are checked
                // here, so an empty table is passed through.
                result = CommRateDAL.SaveCommissionRate(dtCommRate);
            }
            catch
            {
                throw;
            }
            return result;
        }

        public DataSet GetCommRateDeta(int CommID)
        {
            ICommissionRateDAL CommRateDAL = null;
            DataSet ds = null;
            try
            {
                ds = new DataSet();
                CommRateDAL = GetDALObject();
                ds = CommRateDAL.GetCommRateDeta(CommID);
            }
            catch
            {
                throw;
            }
            return ds;
        }

        public bool DeleteCommRate(int CommID, int InsuID)
        {
            ICommissionRateDAL CommRateDAL = null;
            try
            {
                CommRateDAL = GetDALObject();
                // Both IDs are int, so swapping CommID and InsuID at a call site still compiles;
                // the order must match the DAL's. The result is returned from inside the try, so
                // no default value is held.
                return CommRateDAL.DeleteCommRate(CommID, InsuID);
            }
            catch
            {
                throw;
            }
        }

        public DataSet GetCommRateDataByInsuID(int InsuID, int AgenID)
        {
            ICommissionRateDAL CommRateDAL = null;
            DataSet ds = null;
            try
            {
                ds = new DataSet();
                CommRateDAL = GetDALObject();
                // InsuID goes first and AgenID second; both are int, so a reversed call compiles
                // without warning.
                ds = CommRateDAL.GetCommRateDataByInsuID(InsuID, AgenID);
            }
            catch
            {
                throw;
            }
            return ds;
        }

    }
}
