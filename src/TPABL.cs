/*
 * Forwards TPA master, Surv master and TPA Contant requests to an ITPADAL obtained from DALFactory
 * with the DataLib kept at construction. Reads return a DataTable; SaveTPAContant takes a
 * string-to-object dictionary and DeleteTPAContant a string-to-string one, and both return the
 * DAL's string-to-object dictionary. Each method gets the DAL afresh through GetDALObject and
 * passes its input straight through.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.NL;

namespace Bralerio.AppServices.BusinessLogic.VMGold.NL
{
    public class TPABL
    {
        #region "Class Variable"
        private DataLib dataLibrary = null;
        #endregion 

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public TPABL(DataLib datalib)
        {
            dataLibrary = datalib;
        }
        #endregion

        /// <summary>
        /// Description: get ITPADAL interface
        /// </summary>
        /// <returns>ITPADAL</returns>
        private ITPADAL GetDALObject()
        {
            return DALFactory.GetTPADAL(dataLibrary);
        }

        public System.Data.DataTable GetTPAMast()
        {
            ITPADAL tpaDAL = null;
            System.Data.DataTable retTable = null;
            try
            {
                tpaDAL = GetDALObject();
                retTable = tpaDAL.GetTPAMast();
            }
            catch
            {
                throw;
            }
            return retTable;
        }

        public System.Data.DataTable GetTPAMastByTpaID(int TpaID)
        {
            ITPADAL tpaDAL = null;
            System.Data.DataTable retTable = null;
            try
            {
                tpaDAL = GetDALObject();
                // GetTPAMastByTpaID maps onto the DAL's GetTPAMastBYTPAID; the id is passed as
                // received, with no range check for zero or negative values.
                retTable = tpaDAL.GetTPAMastBYTPAID(TpaID);
            }
            catch
            {
                throw;
            }
            return retTable;
        }
        public System.Data.DataTable GetSurvMastBySurvID(int SurvID)
        {
            ITPADAL tpaDAL = null;
            System.Data.DataTable retTable = null;
            try
            {
                tpaDAL = GetDALObject();
                // Served by the same ITPADAL as the TPA reads, although it looks up by SurvID.
                retTable = tpaDAL.GetSurvMastBYSurvID(SurvID);
            }
            catch
            {
                throw;
            }
            return retTable;
        }

        public Dictionary<string, object> SaveTPAContant(Dictionary<string, object> inputPara)
        {
            ITPADAL tpaDAL = null;
            try
            {
                tpaDAL = GetDALObject();
                // The dictionary is handed over as is, so the keys it must contain are set by the
                // DAL, not checked here.
                return tpaDAL.SaveTPAContant(inputPara);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs after the return value is already computed, so clearing the local does not
                // change the dictionary the caller receives.
                tpaDAL = null;
            }

        }

        public Dictionary<string, object> DeleteTPAContant(Dictionary<string, string> inputPara)
        {
            ITPADAL tpaDAL = null;
            try
            {
                tpaDAL = GetDALObject();
                // Input and output dictionary types differ: values go in as strings but come back
                // as objects.
                return tpaDAL.DeleteTPAContant(inputPara);
            }
            catch
            {
                throw;
            }
            finally
            {
                tpaDAL = null;
            }

        }

        public DataTable GetTPAContant(int TPAContID)
        {
            ITPADAL tpaDAL = null;
            System.Data.DataTable retTable = null;
            try
            {
                tpaDAL = GetDALObject();
                retTable = tpaDAL.GetTPAContant(TPAContID);
            }
            catch
            {
                throw;
            }
            return retTable;
        }
    }
}
