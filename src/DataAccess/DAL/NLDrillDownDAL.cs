using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of the non-life drill-down: the policies behind a premium summary figure.
    /// </summary>
    public class NLDrillDownDAL : INLDrillDownDAL
    {
        #region "Class Variable"
        protected DataLib dataLibrary = null;
        #endregion

        #region constructor
        public NLDrillDownDAL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #endregion

        /// <summary>
        /// Parameters, each optional (absent or null does not filter): InsuID, ProdID, GrouID,
        /// AgenID, MembID; FromDate and ToDate ('yyyy-MM-dd', inclusive), Month (1-12) and Year
        /// bound the policy's StartDate. Table: the policies with their premiums; Table1: one row
        /// with their PoliCount and TotPrem.
        /// </summary>
        public DataSet GetNLDrillDown(Parameters parameters)
        {
            DataSet dsDrillDown = null;
            Parameters drillParameters = null;
            string where = null;
            try
            {
                drillParameters = new Parameters();
                foreach (string name in new string[] { "InsuID", "ProdID", "GrouID", "AgenID", "MembID", "FromDate", "ToDate", "Month", "Year" })
                {
                    drillParameters.Add(new Parameter(name, parameters == null ? null : parameters[name]));
                }
                where = " FROM PoliMast p LEFT JOIN MembMast m ON m.MembID = p.MembID LEFT JOIN GrouMast g ON g.GrouID = p.GrouID LEFT JOIN InsuMast i ON i.InsuID = p.InsuID"
                    + " LEFT JOIN ProdMast pr ON pr.ProdID = p.ProdID LEFT JOIN AgenMast a ON a.AgenID = p.AgenID"
                    + " WHERE ifnull(@InsuID, p.InsuID) IS p.InsuID AND ifnull(@ProdID, p.ProdID) IS p.ProdID AND ifnull(@GrouID, p.GrouID) IS p.GrouID"
                    + " AND ifnull(@AgenID, p.AgenID) IS p.AgenID AND ifnull(@MembID, p.MembID) IS p.MembID"
                    + " AND p.StartDate >= ifnull(@FromDate, '') AND p.StartDate <= ifnull(@ToDate, '9999')"
                    + " AND ifnull(@Month, strftime('%m', p.StartDate)) + 0 = strftime('%m', p.StartDate) + 0 AND ifnull(@Year, strftime('%Y', p.StartDate)) + 0 = strftime('%Y', p.StartDate) + 0";
                dsDrillDown = dataLibrary.ExecuteDataSet("SELECT p.PoliID, p.PoliNo, p.StartDate, p.EndDate, p.Premium, p.MembID, m.MembName, p.GrouID, g.GrouName, p.InsuID, i.InsuName, p.ProdID, pr.ProdName, p.AgenID, a.AgenName"
                    + where + " ORDER BY p.StartDate, p.PoliID; SELECT count(*) AS PoliCount, total(p.Premium) AS TotPrem" + where, drillParameters);
            }
            catch
            {
                throw;
            }
            return dsDrillDown;
        }
    }
}
