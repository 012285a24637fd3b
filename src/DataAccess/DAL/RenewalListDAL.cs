using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of renewal lists, bulk policy numbers and motor settings.
    /// </summary>
    public class RenewalListDAL : IRenewalListDAL
    {
        #region "Class Variable"
        protected DataLib dataLibrary = null;
        #endregion

        #region constructor
        public RenewalListDAL(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #endregion

        public DataTable GetRenewalList(string PoliIds)
        {
            throw new NotImplementedException();
        }

        public DataSet GetIntimationsForPDF(string PoliIds)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBulkPoliUpdate()
        {
            throw new NotImplementedException();
        }

        public bool UpdatePoliNoOftemps(int PoliID, string PoliNum)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBulkPoliUpdateBySearch(string term)
        {
            throw new NotImplementedException();
        }

        public bool UpdateRenewdPolinum(int PoliID, string PoliNum)
        {
            throw new NotImplementedException();
        }

        public DataTable GetGroupList(string GrouIds)
        {
            throw new NotImplementedException();
        }

        public DataTable GetMembList(string MembIds)
        {
            throw new NotImplementedException();
        }

        public bool SaveMotorSettings(DataRow masterRow)
        {
            throw new NotImplementedException();
        }

        public DataTable GetMotorSettings(int GreaterThan, int Lessthan)
        {
            throw new NotImplementedException();
        }

        public bool DeleteMotorSettings(string MotorSettingIds)
        {
            throw new NotImplementedException();
        }

        public DataTable GetMotorSettingByProdID(int ProdID)
        {
            throw new NotImplementedException();
        }
    }
}
