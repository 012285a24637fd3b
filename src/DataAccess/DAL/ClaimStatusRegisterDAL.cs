using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of the claim status register; the group and pre-existing disease look-ups are
    /// PrediseaseCoverDAL's.
    /// </summary>
    public class ClaimStatusRegisterDAL : PrediseaseCoverDAL, IClaimStatusRegisterDAL
    {
        #region constructor
        public ClaimStatusRegisterDAL(DataLib dataLib) : base(dataLib)
        {
        }
        #endregion

        /// <summary>
        /// Claims dated from dtFrom to dtTo (both inclusive, 'yyyy-MM-dd'), of products whose
        /// PageType is PageName, whose ClaimStat is Statusid. A null or empty argument does not filter.
        /// </summary>
        public DataTable GetClaimStatusRegister(string dtFrom, string dtTo, string PageName, string Statusid)
        {
            DataTable dtClaim = null;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                parameters.Add(new Parameter("FromDate", dtFrom));
                parameters.Add(new Parameter("ToDate", dtTo));
                parameters.Add(new Parameter("PageName", PageName));
                parameters.Add(new Parameter("ClaimStat", Statusid));
                dtClaim = dataLibrary.ExecuteDataTable("SELECT c.*, p.PoliNo, m.MembName, i.InsuName, pr.ProdName, pr.PageType"
                    + " FROM ClaimMast c LEFT JOIN PoliMast p ON p.PoliID = c.PoliID LEFT JOIN MembMast m ON m.MembID = c.MembID"
                    + " LEFT JOIN InsuMast i ON i.InsuID = p.InsuID LEFT JOIN ProdMast pr ON pr.ProdID = p.ProdID"
                    + " WHERE c.ClaimDate >= ifnull(nullif(@FromDate, ''), '') AND c.ClaimDate <= ifnull(nullif(@ToDate, ''), '9999')"
                    + " AND ifnull(nullif(@PageName, ''), pr.PageType) IS pr.PageType AND ifnull(nullif(@ClaimStat, ''), c.ClaimStat) IS c.ClaimStat ORDER BY c.ClaimDate, c.ClaimID", parameters);
            }
            catch
            {
                throw;
            }
            return dtClaim;
        }

        /// <summary>
        /// Parameters: ClaimID, ClaimStat (the new status), StatDate ('yyyy-MM-dd', today when
        /// absent) and Remarks (kept when absent). True when the claim is there.
        /// </summary>
        public bool UpdateClaimStatus(Parameters param)
        {
            bool isUpdated = false;
            Parameters parameters = null;
            try
            {
                parameters = new Parameters();
                foreach (string name in new string[] { "ClaimID", "ClaimStat", "StatDate", "Remarks" })
                {
                    parameters.Add(new Parameter(name, param[name]));
                }
                isUpdated = dataLibrary.ExecuteNonQuery("UPDATE ClaimMast SET ClaimStat = @ClaimStat, StatDate = ifnull(@StatDate, date('now')), Remarks = ifnull(@Remarks, Remarks) WHERE ClaimID = @ClaimID", parameters) > 0;
            }
            catch
            {
                throw;
            }
            return isUpdated;
        }
    }
}
