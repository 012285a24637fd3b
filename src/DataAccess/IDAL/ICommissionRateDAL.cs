/*
 * Defines four commission-rate operations: saving from a DataTable, reading by CommID, deleting by
 * CommID and InsuID, and loading by InsuID and AgenID.
 */
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold.NL
{
    /// <summary>
    /// Data access for commission rates.
    /// </summary>
    public interface ICommissionRateDAL
    {
        bool SaveCommissionRate(DataTable dtCommRate);
        DataSet GetCommRateDeta(int CommID);
        bool DeleteCommRate(int CommID, int InsuID);
        DataSet GetCommRateDataByInsuID(int InsuID, int AgenID);
    }
}
