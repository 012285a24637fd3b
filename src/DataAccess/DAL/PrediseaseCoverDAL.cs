using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of pre-existing disease cover (PreDiseDeta: a member's disease on a policy, covered
    /// from CoveDate), shared by the free health check-up and the claim status register.
    /// </summary>
    public class PrediseaseCoverDAL : IPrediseaseCoverDAL, IFreeHealthCheckUpDAL
    {
        #region "Class Variable"
        protected DataLib dataLibrary = null;
        #endregion

        #region constructor
        public PrediseaseCoverDAL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #endregion

        public DataTable GetGroupCodeList()
        {
            DataTable dtGroup = null;
            try
            {
                dtGroup = dataLibrary.ExecuteDataTable("SELECT GrouID, GrouCode, GrouName FROM GrouMast ORDER BY GrouCode");
            }
            catch
            {
                throw;
            }
            return dtGroup;
        }

        /// <summary>
        /// The group with the code, one row per policy of the group (policy columns empty when it
        /// has none).
        /// </summary>
        public DataTable GetGroupDataByCode(string GroupCode)
        {
            DataTable dtGroup = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("GroupCode", GroupCode));
                dtGroup = dataLibrary.ExecuteDataTable("SELECT g.GrouID, g.GrouCode, g.GrouName, p.PoliID, p.PoliNo, p.StartDate, p.EndDate, p.InsuID, i.InsuName"
                    + " FROM GrouMast g LEFT JOIN PoliMast p ON p.GrouID = g.GrouID LEFT JOIN InsuMast i ON i.InsuID = p.InsuID WHERE g.GrouCode = @GroupCode ORDER BY p.StartDate, p.PoliID", parameters);
            }
            catch
            {
                throw;
            }
            return dtGroup;
        }

        /// <summary>
        /// One row per member the policy covers; DiseName lists the member's pre-existing diseases
        /// (comma-separated, empty when none) and DiseCount counts them.
        /// </summary>
        public DataTable GetPrediseaseMembByPolicyNo(string PolicyNo)
        {
            DataTable dtMember = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("PolicyNo", PolicyNo));
                dtMember = dataLibrary.ExecuteDataTable("SELECT p.PoliID, p.PoliNo, pm.MembID, m.MembName, group_concat(d.DiseName, ', ') AS DiseName, count(d.PreDiseID) AS DiseCount"
                    + " FROM PoliMast p JOIN PoliMembDeta pm ON pm.PoliID = p.PoliID LEFT JOIN MembMast m ON m.MembID = pm.MembID"
                    + " LEFT JOIN PreDiseDeta d ON d.PoliID = p.PoliID AND d.MembID = pm.MembID WHERE p.PoliNo = @PolicyNo GROUP BY p.PoliID, pm.PoliMembID ORDER BY pm.PoliMembID", parameters);
            }
            catch
            {
                throw;
            }
            return dtMember;
        }

        /// <summary>
        /// The pre-existing disease rows whose disease, member name, policy number or group name
        /// contains the term (any case).
        /// </summary>
        public DataTable GetPreDiseaseCoverBySearch(string term)
        {
            DataTable dtCover = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("Term", term ?? ""));
                dtCover = dataLibrary.ExecuteDataTable("SELECT d.*, m.MembName, p.PoliNo, g.GrouCode, g.GrouName FROM PreDiseDeta d LEFT JOIN MembMast m ON m.MembID = d.MembID"
                    + " LEFT JOIN PoliMast p ON p.PoliID = d.PoliID LEFT JOIN GrouMast g ON g.GrouID = p.GrouID"
                    + " WHERE instr(lower(ifnull(d.DiseName, '') || '|' || ifnull(m.MembName, '') || '|' || ifnull(p.PoliNo, '') || '|' || ifnull(g.GrouName, '')), lower(@Term)) > 0"
                    + " ORDER BY m.MembName, d.PreDiseID", parameters);
            }
            catch
            {
                throw;
            }
            return dtCover;
        }
    }
}
