namespace Bralerio.Shared.VMGold.NL
{
    /// <summary>
    /// The reference lookups that the lookup data layer answers, one query each.
    /// </summary>
    public enum NLLookUpType
    {
        CalculatorSteps,
        VolunDeduDetail,
        CoPaymentDetail,
        GETBASICPREMEXSERVETAX,
        GETFLOATERPREMIUM,
        GETDISCOFFERMASTER,
        GETADDONPREMQUOT,
        ProductPremCalcStep,
        VoluntarilyDeductibleDiscount,
        CoPaymentDiscount,
        MultiYearDiscount,
        IndiBasicPremium,
        AddOnPremCalc,
        ClaimFreeYear4Product,
        EntryLoadforProduct
    }
}
