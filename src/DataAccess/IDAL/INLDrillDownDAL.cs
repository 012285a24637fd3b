using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold.NL
{
    /// <summary>
    /// Data access for the non-life drill-down.
    /// </summary>
    public interface INLDrillDownDAL
    {
        DataSet GetNLDrillDown(Parameters parameters);
    }
}
