/*
 * Builds the SQL for policy renewals, bulk policy numbering and motor renewal settings, and runs
 * it on the DataLib passed to the constructor. Renewal lists and PDF notices take a
 * comma-separated list of PoliIDs and share one policy SELECT and one id filter. The
 * bulk-numbering list and the two number updates use the same awaiting-a-number rule, so a policy
 * that gets its number leaves the list. Motor settings are read by age range or product, saved one
 * row at a time and deleted by id list. Every public method rethrows any exception from the data
 * library unchanged.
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
    /// The SQL of renewal lists, bulk policy numbers and motor settings. A policy awaits its number
    /// while it is temporary (IsTemp = 1), or while it renews a policy (PrevPoliID) and its PoliNo
    /// is empty or still the renewed policy's. A motor setting (MotoSett) is a product's renewal
    /// discount for a vehicle age in years.
    /// </summary>
    public class RenewalListDAL : IRenewalListDAL
    {
        #region "Class Variable"
        /// <summary>
        /// Set once by the constructor and used by every query. It is protected, so a subclass can
        /// run its own SQL on the same DataLib.
        /// </summary>
        protected DataLib dataLibrary = null;
        /// <summary>
        /// Shared SELECT that callers finish with their own WHERE and ORDER BY. RenewalDate is the
        /// day after EndDate, so a policy ending on the last day of a month renews on the first of
        /// the next. The LEFT JOINs keep policies that lack a member, group, insurer or product and
        /// return those names as null. The self-join on pp supplies PrevPoliNo, the renewed
        /// policy's number, which GetUnnumberedPolicies also compares against.
        /// </summary>
        private const string PolicySql = "SELECT p.PoliID, p.PoliNo, p.StartDate, p.EndDate, date(p.EndDate, '+1 day') AS RenewalDate, p.Premium, p.MembID, m.MembName, p.GrouID, g.GrouName, p.InsuID, i.InsuName, p.ProdID, pr.ProdName, p.IsTemp, p.PrevPoliID, pp.PoliNo AS PrevPoliNo"
            + " FROM PoliMast p LEFT JOIN MembMast m ON m.MembID = p.MembID LEFT JOIN GrouMast g ON g.GrouID = p.GrouID LEFT JOIN InsuMast i ON i.InsuID = p.InsuID"
            + " LEFT JOIN ProdMast pr ON pr.ProdID = p.ProdID LEFT JOIN PoliMast pp ON pp.PoliID = p.PrevPoliID";
        /// <summary>
        /// Wraps both the list and each id in commas so that only whole ids match: for "12,3",
        /// ",12,3," contains ",3," and ",12," but not ",1,". The list must be comma-separated with
        /// no spaces. A null list makes the whole test null, so no rows are returned.
        /// </summary>
        private const string InPoliIds = " WHERE instr(',' || @PoliIds || ',', ',' || p.PoliID || ',') > 0";
        #endregion

        #region constructor
        public RenewalListDAL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #endregion

        /// <summary>
        /// Renewal rows for the listed PoliIDs, earliest EndDate first, with PoliID breaking ties.
        /// </summary>
        public DataTable GetRenewalList(string PoliIds)
        {
            DataTable dtRenewal = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("PoliIds", PoliIds));
                dtRenewal = dataLibrary.ExecuteDataTable(PolicySql + InPoliIds + " ORDER BY p.EndDate, p.PoliID", parameters);
            }
            catch
            {
                throw;
            }
            return dtRenewal;
        }

        /// <summary>
        /// One notice per policy: table PoliMast holds the policies, PoliMembDeta their members
        /// (by PoliID) and InsuMast their insurers (by InsuID).
        /// </summary>
        public DataSet GetIntimationsForPDF(string PoliIds)
        {
            DataSet dsNotice = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("PoliIds", PoliIds));
                // Three statements run in one batch and share the one @PoliIds value. The member
                // and insurer queries reuse InPoliIds, which refers to alias p, so both select
                // from PoliMast p. Because the insurers are chosen with IN, each insurer appears
                // once even when several policies share it.
                dsNotice = dataLibrary.ExecuteDataSet(PolicySql + InPoliIds + " ORDER BY p.PoliID;"
                    + " SELECT d.PoliMembID, d.PoliID, d.MembID, m.MembName, d.SumInsu, d.Premium FROM PoliMembDeta d JOIN PoliMast p ON p.PoliID = d.PoliID LEFT JOIN MembMast m ON m.MembID = d.MembID" + InPoliIds + " ORDER BY d.PoliID, d.PoliMembID;"
                    + " SELECT * FROM InsuMast WHERE InsuID IN (SELECT p.InsuID FROM PoliMast p" + InPoliIds + ")", parameters);
                // Names the tables in statement order so that consumers can find them by name.
                // This depends on ExecuteDataSet returning the result sets in the order the
                // statements appear.
                dsNotice.Tables[0].TableName = "PoliMast";
                dsNotice.Tables[1].TableName = "PoliMembDeta";
                dsNotice.Tables[2].TableName = "InsuMast";
            }
            catch
            {
                throw;
            }
            return dsNotice;
        }

        /// <summary>
        /// A null term turns off the text filter in GetUnnumberedPolicies, so this returns every
        /// policy awaiting a number.
        /// </summary>
        public DataTable GetBulkPoliUpdate()
        {
            DataTable dtPolicy = null;
            try
            {
                dtPolicy = GetUnnumberedPolicies(null);
            }
            catch
            {
                throw;
            }
            return dtPolicy;
        }

        /// <summary>
        /// Only a policy with IsTemp = 1 is changed. The result is false when the id does not exist
        /// or the policy is not temporary.
        /// </summary>
        public bool UpdatePoliNoOftemps(int PoliID, string PoliNum)
        {
            bool isUpdated = false;
            try
            {
                isUpdated = UpdatePoliNo(PoliID, PoliNum, "IsTemp = 1");
            }
            catch
            {
                throw;
            }
            return isUpdated;
        }

        /// <summary>
        /// The policies awaiting a number whose policy number, renewed policy's number, member,
        /// group or insurer name contains the term (any case).
        /// </summary>
        public DataTable GetBulkPoliUpdateBySearch(string term)
        {
            DataTable dtPolicy = null;
            try
            {
                dtPolicy = GetUnnumberedPolicies(term);
            }
            catch
            {
                throw;
            }
            return dtPolicy;
        }

        /// <summary>
        /// Gives the renewal PoliID (a policy with a PrevPoliID) its number PoliNum.
        /// </summary>
        public bool UpdateRenewdPolinum(int PoliID, string PoliNum)
        {
            bool isUpdated = false;
            try
            {
                // The only guard here is PrevPoliID > 0. The update also sets IsTemp to 0, as it
                // does for temporary policies.
                isUpdated = UpdatePoliNo(PoliID, PoliNum, "PrevPoliID > 0");
            }
            catch
            {
                throw;
            }
            return isUpdated;
        }

        public DataTable GetGroupList(string GrouIds)
        {
            DataTable dtGroup = null;
            try
            {
                // GrouIds is a comma-separated id list with no spaces, matched whole-id by
                // GetByIdList.
                dtGroup = GetByIdList("GrouMast", "GrouID", GrouIds);
            }
            catch
            {
                throw;
            }
            return dtGroup;
        }

        public DataTable GetMembList(string MembIds)
        {
            DataTable dtMember = null;
            try
            {
                dtMember = GetByIdList("MembMast", "MembID", MembIds);
            }
            catch
            {
                throw;
            }
            return dtMember;
        }

        /// <summary>
        /// Writes the row's MotoSett columns (MotoSettID, ProdID, VehiAge, Discount); a row without
        /// a MotoSettID is inserted and gets the new id.
        /// </summary>
        public bool SaveMotorSettings(DataRow masterRow)
        {
            int motoSettID = 0;
            try
            {
                motoSettID = dataLibrary.SaveDataRow("MotoSett", "MotoSettID", masterRow);
            }
            catch
            {
                throw;
            }
            // An id of zero or less from SaveDataRow counts as a failed save.
            return motoSettID > 0;
        }

        /// <summary>
        /// The settings whose vehicle age lies strictly between GreaterThan and Lessthan.
        /// </summary>
        public DataTable GetMotorSettings(int GreaterThan, int Lessthan)
        {
            DataTable dtSetting = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("GreaterThan", GreaterThan));
                parameters.Add(new Parameter("Lessthan", Lessthan));
                // Both bounds are exclusive. For example, GreaterThan 2 and Lessthan 5 return ages
                // 3 and 4 only.
                dtSetting = dataLibrary.ExecuteDataTable("SELECT s.*, p.ProdName FROM MotoSett s LEFT JOIN ProdMast p ON p.ProdID = s.ProdID"
                    + " WHERE s.VehiAge > @GreaterThan AND s.VehiAge < @Lessthan ORDER BY s.ProdID, s.VehiAge", parameters);
            }
            catch
            {
                throw;
            }
            return dtSetting;
        }

        public bool DeleteMotorSettings(string MotorSettingIds)
        {
            bool isDeleted = false;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("Ids", MotorSettingIds));
                // The ids use the same comma-wrapped whole-id match as InPoliIds. Ids with no row
                // are ignored. The result is true when at least one setting was deleted.
                isDeleted = dataLibrary.ExecuteNonQuery("DELETE FROM MotoSett WHERE instr(',' || @Ids || ',', ',' || MotoSettID || ',') > 0", parameters) > 0;
            }
            catch
            {
                throw;
            }
            return isDeleted;
        }

        public DataTable GetMotorSettingByProdID(int ProdID)
        {
            DataTable dtSetting = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("ProdID", ProdID));
                // Rows are ordered by VehiAge, so a product's discounts come out from youngest to
                // oldest vehicle.
                dtSetting = dataLibrary.ExecuteDataTable("SELECT * FROM MotoSett WHERE ProdID = @ProdID ORDER BY VehiAge", parameters);
            }
            catch
            {
                throw;
            }
            return dtSetting;
        }

        #region Common Methods
        private DataTable GetUnnumberedPolicies(string term)
        {
            Parameters parameters = new Parameters();
            parameters.Add(new Parameter("Term", term));
            return dataLibrary.ExecuteDataTable(PolicySql + " WHERE (p.IsTemp = 1 OR (p.PrevPoliID > 0 AND ifnull(p.PoliNo, '') IN ('', ifnull(pp.PoliNo, '')))) AND (@Term IS NULL OR instr(lower(ifnull(p.PoliNo, '') || '|' || ifnull(pp.PoliNo, '') || '|' || ifnull(m.MembName, '') || '|'"
                + " || ifnull(g.GrouName, '') || '|' || ifnull(i.InsuName, '')), lower(@Term)) > 0) ORDER BY p.StartDate, p.PoliID", parameters);
        }

        /// <summary>
        /// The condition is appended to the WHERE, so a row changes only when its PoliID matches
        /// and the condition holds. Callers pass fixed conditions. Clearing IsTemp and changing
        /// PoliNo away from the renewed policy's number are what drop the policy from the awaiting
        /// list. The result is true when a row was updated.
        /// </summary>
        private bool UpdatePoliNo(int PoliID, string PoliNum, string condition)
        {
            Parameters parameters = new Parameters();
            parameters.Add(new Parameter("PoliID", PoliID));
            parameters.Add(new Parameter("PoliNo", PoliNum));
            return dataLibrary.ExecuteNonQuery("UPDATE PoliMast SET PoliNo = @PoliNo, IsTemp = 0 WHERE PoliID = @PoliID AND " + condition, parameters) > 0;
        }

        private DataTable GetByIdList(string table, string keyColumn, string ids)
        {
            Parameters parameters = new Parameters();
            parameters.Add(new Parameter("Ids", ids));
            // The table and key column are spliced into the SQL text, and only the id list is
            // bound. Matching uses the comma-wrapped whole-id test, with rows ordered by key.
            return dataLibrary.ExecuteDataTable("SELECT * FROM " + table + " WHERE instr(',' || @Ids || ',', ',' || " + keyColumn + " || ',') > 0 ORDER BY " + keyColumn, parameters);
        }
        #endregion
    }
}
