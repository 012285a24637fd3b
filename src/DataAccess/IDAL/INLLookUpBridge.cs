using System.Data;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold.NL
{
    /// <summary>
    /// Data access for the reference lookups, one query for each NLLookUpType.
    /// </summary>
    public interface INLLookUpBridge
    {
        DataTable LookUpData(NLLookUpType lookUpType);
        DataTable LookUpData(NLLookUpType lookUpType, Parameters parameters);
        DataSet LookUpPageData(NLLookUpType lookUpType, Parameters parameters);
    }
}
