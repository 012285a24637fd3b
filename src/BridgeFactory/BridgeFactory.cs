using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.NL;
using Bralerio.AppServices.BusinessLogic.VMGold.NL;

namespace Bralerio.AppServices.BridgeFactory.VMGold.NL
{
    /// <summary>
    /// Hands the premium calculators the business classes that serve their lookups.
    /// </summary>
    public static class BridgeFactory
    {
        public static INLLookUpBridge GetLookupBridge(DataLib dataLib)
        {
            return new LookupBL(dataLib);
        }

        public static ICompanyBridge GetCompanyBridge(DataLib dataLib)
        {
            return new CompanyBL(dataLib);
        }
    }
}
