using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.NL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.NL
{
    /// <summary>
    /// The SQL of the claim status register.
    /// </summary>
    public class ClaimStatusRegisterDAL : PrediseaseCoverDAL, IClaimStatusRegisterDAL
    {
        #region constructor
        public ClaimStatusRegisterDAL(DataLib dataLib) : base(dataLib)
        {
        }
        #endregion

        public DataTable GetClaimStatusRegister(string dtFrom, string dtTo, string PageName, string Statusid)
        {
            throw new NotImplementedException();
        }

        public bool UpdateClaimStatus(Parameters param)
        {
            throw new NotImplementedException();
        }
    }
}
