namespace Bralerio.AppServices.IBridge.VMGold.NL
{
    /// <summary>
    /// The lookups that the premium calculators reach; LookupBL serves them.
    /// </summary>
    public interface INLLookUpBridge : Bralerio.AppServices.DataAccess.IDAL.VMGold.NL.INLLookUpBridge
    {
    }
}
