/*
 * Creates a new data-access object on the caller's DataLib for each call, with no caching, and
 * returns it through its interface. The object shares whatever connection or transaction that
 * DataLib carries.
 */
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.NL;
using Bralerio.AppServices.DataAccess.DAL.VMGold.NL;

namespace Bralerio.AppServices.DataAccess.DALFactory.VMGold.NL
{
    /// <summary>
    /// Hands each business class its data-access object on the caller's DataLib.
    /// </summary>
    public static class DALFactory
    {
        public static IClaimStatusRegisterDAL GetClaimStatusRegisterDAL(DataLib dataLib)
        {
            return new ClaimStatusRegisterDAL(dataLib);
        }

        public static ICommissionRateDAL GetCommissionRateDAL(DataLib dataLib)
        {
            return new CommissionRateDAL(dataLib);
        }

        public static ICompanyDAL GetCompanyDAL(DataLib dataLib)
        {
            return new CompanyDAL(dataLib);
        }

        /// <summary>
        /// PrediseaseCoverDAL implements both IFreeHealthCheckUpDAL and IPrediseaseCoverDAL, so
        /// this method and GetPrediseaseCoverDAL build the same class.
        /// </summary>
        public static IFreeHealthCheckUpDAL GetFreeHealthCheckUpDAL(DataLib dataLib)
        {
            return new PrediseaseCoverDAL(dataLib);
        }

        public static IGenericFilterDAL GetGenericFilterDAL(DataLib dataLib)
        {
            return new GenericFilterDAL(dataLib);
        }

        /// <summary>
        /// The look-up object is handed out as INLLookUpBridge.
        /// </summary>
        public static INLLookUpBridge GetLookUpDAL(DataLib dataLib)
        {
            return new LookUpDAL(dataLib);
        }

        /// <summary>
        /// Returns a MotorPolicyDAL as IMotorPolicyDAL; the method name does not mention motor.
        /// </summary>
        public static IMotorPolicyDAL GetPolicyDAL(DataLib dataLib)
        {
            return new MotorPolicyDAL(dataLib);
        }

        public static INLDrillDownDAL GetNLDrillDownDAL(DataLib dataLib)
        {
            return new NLDrillDownDAL(dataLib);
        }

        public static IPrediseaseCoverDAL GetPrediseaseCoverDAL(DataLib dataLib)
        {
            return new PrediseaseCoverDAL(dataLib);
        }

        public static IRenewalListDAL GetRenewalListDAL(DataLib dataLib)
        {
            return new RenewalListDAL(dataLib);
        }

        public static ITPADAL GetTPADAL(DataLib dataLib)
        {
            return new TPADAL(dataLib);
        }
    }
}
