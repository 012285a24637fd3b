/*
 * Declares four DataTable reads: the group code list, one group's data by its code, pre-disease
 * members by policy number and a cover search by term; IPrediseaseCoverDAL declares the same four.
 */
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold.NL
{
    /// <summary>
    /// Data access for the free health check-up.
    /// </summary>
    public interface IFreeHealthCheckUpDAL
    {
        DataTable GetGroupCodeList();
        DataTable GetGroupDataByCode(string GroupCode);
        DataTable GetPrediseaseMembByPolicyNo(string PolicyNo);
        DataTable GetPreDiseaseCoverBySearch(string term);
    }
}
