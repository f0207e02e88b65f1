/*
 * Plain holder of the KYC answers and personal details. KycProfileRepository reads and writes
 * every public settable property of it by reflection, so adding a property with a public setter
 * adds it to what is sent and read.
 */
using System;
using Common.Domain.ProfileManagement.Enums;
using Common.Domain.ProfileManagement.EnumWrappers;
using Common.Domain.Repositories.Countries;

namespace Common.Domain.CId.ProfileManagement
{
    /// <summary>
    /// The user's KYC profile as the app edits it; the repository fills it from the identity service and sends it.
    /// </summary>
    public sealed class KycProfile : IKycProfile
    {
        /// <summary>
        /// Nullable, so an unanswered question stays distinct from an explicit no; a missing or
        /// null server value sets it to null.
        /// </summary>
        public bool? IsUsCitizenForTaxPurpose { get; set; }

        public ILevelOfEducation LevelOfEducation { get; set; }

        public IAnnualIncome AnnualIncome { get; set; }

        public SourceOfIncome? SourceOfIncome { get; set; }

        public ITotalEstimatedNetWorth TotalEstimatedNetWorth { get; set; }

        public IEmploymentStatus EmploymentStatus { get; set; }

        public IEmploymentArea EmploymentArea { get; set; }

        public IAmountOfForexTradesLast12Months AmountOfForexTradesLast12Months { get; set; }

        public IAreDerivativeProductsSuitable AreDerivativeProductsSuitable { get; set; }

        public IForexExperienceInYears ForexExperienceInYears { get; set; }

        public IFinancialInstrumentExperience FinancialInstrumentExperience { get; set; }

        public IMarginQuestion MarginQuestion { get; set; }

        public IStopOutQuestion StopOutQuestion { get; set; }

        public ILeverageQuestion LeverageQuestion { get; set; }

        public ICryptoExperience CryptoExperience { get; set; }

        public ICryptoExchangeQuestion CryptoExchangeQuestion { get; set; }

        public ICryptoUnitQuestion CryptoUnitQuestion { get; set; }

        public IMaritalStatusQuestion MaritalStatusQuestion { get; set; }

        public IAmountOfTradesQuestion AmountOfTradesQuestion { get; set; }

        public IPeriodOfExecutionQuestion PeriodOfExecutionQuestion { get; set; }

        public IRelevantEducationQuestion RelevantEducationQuestion { get; set; }

        public IMaximumVolumeQuestion MaximumVolumeQuestion { get; set; }

        public IExpectedDepositQuestion ExpectedDepositQuestion { get; set; }

        public IFinancialCommitmentsQuestion FinancialCommitmentsQuestion { get; set; }

        public ITradingPurposeQuestion TradingPurposeQuestion { get; set; }

        public IRiskLosingQuestion RiskLosingQuestion { get; set; }

        public IHoldInvestmentQuestion HoldInvestmentQuestion { get; set; }

        public string City { get; set; }

        /// <summary>
        /// KycProfileRepository leaves properties of ICountry type out of its answers, so Country
        /// is neither sent by it nor filled from its responses.
        /// </summary>
        public ICountry Country { get; set; }

        public DateTime? DateOfBirth { get; set; }

        public string Email { get; set; }

        public string FirstName { get; set; }

        public string Phone { get; set; }

        /// <summary>
        /// The internal setter keeps Status out of the reflected answers; the repository sets it
        /// from the response's separate status field.
        /// </summary>
        public Status Status { get; internal set; }

        public string StreetAddress { get; set; }

        public string Surname { get; set; }

        /// <summary>
        /// Non-nullable value types such as this one, RegionId and SkipDocumentsIsAvailable fall
        /// back to their defaults (false and 0) when the server omits them.
        /// </summary>
        public bool UserAgreement { get; set; }

        public string Zip { get; set; }

        public bool SkipDocumentsIsAvailable { get; set; }

        public DateTime? SkipKycDocumentsTimestamp { get; set; }

        public long RegionId { get; set; }

        /// <summary>
        /// Raised once after a whole response has been applied, not once for each property.
        /// </summary>
        public event Action Updated;

        /// <summary>
        /// Internal so that only code in this assembly, here the repository after Apply, can
        /// announce a change.
        /// </summary>
        internal void RaiseUpdated()
        {
            Updated?.Invoke();
        }
    }
}
