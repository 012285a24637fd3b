using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of commission rates (CommRate: an agent's commission percent on an insurer's product).
    /// </summary>
    public class CommissionRateDAL : ICommissionRateDAL
    {
        #region "Class Variable"
        protected DataLib dataLibrary = null;
        private const string RateSql = "SELECT c.*, i.InsuName, a.AgenName, p.ProdName FROM CommRate c LEFT JOIN InsuMast i ON i.InsuID = c.InsuID"
            + " LEFT JOIN AgenMast a ON a.AgenID = c.AgenID LEFT JOIN ProdMast p ON p.ProdID = c.ProdID";
        #endregion

        #region constructor
        public CommissionRateDAL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #endregion

        /// <summary>
        /// Saves every row of the table in one transaction: a row without a CommID is inserted and
        /// gets its new id, a deleted row is deleted, any other row is updated.
        /// </summary>
        public bool SaveCommissionRate(DataTable dtCommRate)
        {
            try
            {
                dataLibrary.BeginTransaction();
                foreach (DataRow drRate in dtCommRate.Rows)
                {
                    dataLibrary.SaveDataRow("CommRate", "CommID", drRate);
                }
                dataLibrary.CommitTransaction();
            }
            catch
            {
                dataLibrary.RollbackTransaction();
                throw;
            }
            return true;
        }

        /// <summary>
        /// Table: the rate CommID with its insurer, agent and product names.
        /// </summary>
        public DataSet GetCommRateDeta(int CommID)
        {
            DataSet dsRate = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("CommID", CommID));
                dsRate = dataLibrary.ExecuteDataSet(RateSql + " WHERE c.CommID = @CommID", parameters);
            }
            catch
            {
                throw;
            }
            return dsRate;
        }

        public bool DeleteCommRate(int CommID, int InsuID)
        {
            bool isDeleted = false;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("CommID", CommID));
                parameters.Add(new Parameter("InsuID", InsuID));
                isDeleted = dataLibrary.ExecuteNonQuery("DELETE FROM CommRate WHERE CommID = @CommID AND InsuID = @InsuID", parameters) > 0;
            }
            catch
            {
                throw;
            }
            return isDeleted;
        }

        /// <summary>
        /// Table: the agent's rates on the insurer's products, by product name.
        /// </summary>
        public DataSet GetCommRateDataByInsuID(int InsuID, int AgenID)
        {
            DataSet dsRate = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("InsuID", InsuID));
                parameters.Add(new Parameter("AgenID", AgenID));
                dsRate = dataLibrary.ExecuteDataSet(RateSql + " WHERE c.InsuID = @InsuID AND c.AgenID = @AgenID ORDER BY p.ProdName, c.CommID", parameters);
            }
            catch
            {
                throw;
            }
            return dsRate;
        }
    }
}
