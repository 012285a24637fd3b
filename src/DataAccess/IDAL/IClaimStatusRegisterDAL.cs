/*
 * Defines the claim register's queries. Its last three members have the same names and signatures
 * as PrediseaseCoverDAL's group, policy-member and search queries.
 */
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold.NL
{
    /// <summary>
    /// Data access for the claim status register.
    /// </summary>
    public interface IClaimStatusRegisterDAL
    {
        DataTable GetClaimStatusRegister(string dtFrom, string dtTo, string PageName, string Statusid);
        bool UpdateClaimStatus(Parameters param);
        DataTable GetGroupDataByCode(string GroupCode);
        DataTable GetPrediseaseMembByPolicyNo(string PolicyNo);
        DataTable GetPreDiseaseCoverBySearch(string term);
    }
}
