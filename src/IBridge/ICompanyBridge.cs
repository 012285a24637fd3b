using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;

namespace Bralerio.AppServices.IBridge.VMGold.NL
{
    /// <summary>
    /// The product masters that the premium calculators reach; CompanyBL serves them.
    /// </summary>
    public interface ICompanyBridge : ICompanyDAL
    {
    }
}
