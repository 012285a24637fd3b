/*
 * Declares reads of renewal lists and PDF intimation data for given policy ids, and bulk
 * policy-number reads and updates. It also declares group and member lists, and motor settings
 * that are saved, read by a range or by product, and deleted.
 */
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold.NL
{
    /// <summary>
    /// Data access for renewal lists, bulk policy numbers and motor settings.
    /// </summary>
    public interface IRenewalListDAL
    {
        /// <summary>
        /// Ids are passed as one string here and in the other list methods: GrouIds, MembIds and
        /// MotorSettingIds.
        /// </summary>
        DataTable GetRenewalList(string PoliIds);
        DataSet GetIntimationsForPDF(string PoliIds);
        DataTable GetBulkPoliUpdate();
        bool UpdatePoliNoOftemps(int PoliID, string PoliNum);
        DataTable GetBulkPoliUpdateBySearch(string term);
        bool UpdateRenewdPolinum(int PoliID, string PoliNum);
        DataTable GetGroupList(string GrouIds);
        DataTable GetMembList(string MembIds);
        bool SaveMotorSettings(DataRow masterRow);
        DataTable GetMotorSettings(int GreaterThan, int Lessthan);
        bool DeleteMotorSettings(string MotorSettingIds);
        DataTable GetMotorSettingByProdID(int ProdID);
    }
}
