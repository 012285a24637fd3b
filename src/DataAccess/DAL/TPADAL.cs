/*
 * Runs the queries for third-party administrators (TPAMast), surveyors (SurvMast) and TPA contacts
 * (TPACont) on the DataLib given at construction. Masters and contacts are read by id into
 * DataTables. Contacts are written from a dictionary of column values and deleted by id, and both
 * operations return a result dictionary describing what was done. Every method rethrows
 * data-library exceptions unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of third-party administrators, surveyors and TPA contacts.
    /// </summary>
    public class TPADAL : ITPADAL
    {
        #region "Class Variable"
        private DataLib dataLibrary = null;
        #endregion

        #region constructor
        public TPADAL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #endregion

        public DataTable GetTPAMast()
        {
            DataTable dtTPA = null;
            try
            {
                // Returns every administrator, sorted by TPAName.
                dtTPA = dataLibrary.ExecuteDataTable("SELECT * FROM TPAMast ORDER BY TPAName");
            }
            catch
            {
                throw;
            }
            return dtTPA;
        }

        public DataTable GetTPAMastBYTPAID(int TpaID)
        {
            DataTable dtTPA = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("TpaID", TpaID));
                // An id with no match gives an empty table, not null.
                dtTPA = dataLibrary.ExecuteDataTable("SELECT * FROM TPAMast WHERE TPAID = @TpaID", parameters);
            }
            catch
            {
                throw;
            }
            return dtTPA;
        }

        public DataTable GetSurvMastBYSurvID(int SurvID)
        {
            DataTable dtSurv = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("SurvID", SurvID));
                dtSurv = dataLibrary.ExecuteDataTable("SELECT * FROM SurvMast WHERE SurvID = @SurvID", parameters);
            }
            catch
            {
                throw;
            }
            return dtSurv;
        }

        /// <summary>
        /// A contact without a TPAContID is inserted, one with an id is updated. The result carries
        /// "Action" (Insert or Update) and the contact's "TPAContID".
        /// </summary>
        public Dictionary<string, object> SaveTPAContant(Dictionary<string, object> inputPara)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            Parameters parameters = null;
            object value = null;
            int tpaContID = 0;
            try
            {
                parameters = new Parameters();
                // A missing key is bound as null. On an update this sets that column to null, so
                // callers must send every column to keep its value.
                foreach (string column in new string[] { "TPAID", "ContName", "Desig", "PhonNo", "MobiNo", "EmaiID" })
                {
                    parameters.Add(new Parameter(column, inputPara.TryGetValue(column, out value) ? value : null));
                }
                // A contact is updated only when TPAContID is present, non-null and greater than
                // zero; zero, a negative id or an absent key means insert. A value that
                // Convert.ToInt32 cannot convert throws here.
                if (inputPara.TryGetValue("TPAContID", out value) && value != null && Convert.ToInt32(value) > 0)
                {
                    tpaContID = Convert.ToInt32(value);
                    parameters.Add(new Parameter("TPAContID", tpaContID));
                    // The number of rows changed is not read, so Action is "Update" whatever that
                    // number is.
                    dataLibrary.ExecuteNonQuery("UPDATE TPACont SET TPAID = @TPAID, ContName = @ContName, Desig = @Desig, PhonNo = @PhonNo, MobiNo = @MobiNo, EmaiID = @EmaiID WHERE TPAContID = @TPAContID", parameters);
                    result["Action"] = "Update";
                }
                else
                {
                    // The insert and last_insert_rowid() run in one batch on the same connection,
                    // so the scalar is the new contact's id.
                    tpaContID = Convert.ToInt32(dataLibrary.ExecuteScalar("INSERT INTO TPACont (TPAID, ContName, Desig, PhonNo, MobiNo, EmaiID) VALUES (@TPAID, @ContName, @Desig, @PhonNo, @MobiNo, @EmaiID); SELECT last_insert_rowid();", parameters));
                    result["Action"] = "Insert";
                }
                result["TPAContID"] = tpaContID;
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Deletes the contact named by "TPAContID"; the result's "Deleted" tells whether it was there.
        /// </summary>
        public Dictionary<string, object> DeleteTPAContant(Dictionary<string, string> inputPara)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                // TPAContID must be present and numeric. A missing key throws
                // KeyNotFoundException, and text that is not a number throws from Convert.ToInt32.
                parameters.Add(new Parameter("TPAContID", Convert.ToInt32(inputPara["TPAContID"])));
                result["Deleted"] = dataLibrary.ExecuteNonQuery("DELETE FROM TPACont WHERE TPAContID = @TPAContID", parameters) > 0;
                // Echoes the caller's original string, not the converted number.
                result["TPAContID"] = inputPara["TPAContID"];
            }
            catch
            {
                throw;
            }
            return result;
        }

        public DataTable GetTPAContant(int TPAContID)
        {
            DataTable dtCont = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("TPAContID", TPAContID));
                dtCont = dataLibrary.ExecuteDataTable("SELECT * FROM TPACont WHERE TPAContID = @TPAContID", parameters);
            }
            catch
            {
                throw;
            }
            return dtCont;
        }
    }
}
