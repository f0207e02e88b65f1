/*
 * Answers, one flag per question, whether the identity service accepted the corresponding profile
 * entry. The flags come as one name-to-boolean map, which KycProfileRepository passes in after
 * each load or save, and every property looks itself up in that map by its own name. A name the
 * service did not send reads as valid, so an empty map, as after a sign-out, makes every flag
 * true.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.CId.ProfileManagement
{
    /// <summary>
    /// Which answers of the profile the identity service found valid; an answer it did not judge counts as valid.
    /// </summary>
    public sealed class KycProfileValidityInformation : IKycProfileValidityInformation
    {
        /// <summary>
        /// Replaced wholesale by Set and never merged; because it starts empty, every flag is true
        /// before the first load.
        /// </summary>
        private IReadOnlyDictionary<string, bool> _flags = new Dictionary<string, bool>();

        /// <summary>
        /// The key is the property's own name, for example AnnualIncomeValid, matched
        /// case-sensitively in the map the repository builds, so renaming a property changes which
        /// server key it reads.
        /// </summary>
        public bool AmountOfForexTradesLast12MonthsValid => IsValid(nameof(AmountOfForexTradesLast12MonthsValid));

        public bool AmountOfStocksTradesLast12MonthsValid => IsValid(nameof(AmountOfStocksTradesLast12MonthsValid));

        public bool AnnualIncomeValid => IsValid(nameof(AnnualIncomeValid));

        public bool AreDerivativeProductsSuitableValid => IsValid(nameof(AreDerivativeProductsSuitableValid));

        public bool AverageValueSizePerTransactionValid => IsValid(nameof(AverageValueSizePerTransactionValid));

        public bool CityValid => IsValid(nameof(CityValid));

        public bool CountryValid => IsValid(nameof(CountryValid));

        public bool DateOfBirthValid => IsValid(nameof(DateOfBirthValid));

        public bool EmailValid => IsValid(nameof(EmailValid));

        public bool EmploymentAreaValid => IsValid(nameof(EmploymentAreaValid));

        public bool EmploymentStatusValid => IsValid(nameof(EmploymentStatusValid));

        public bool FinancialExperienceDetailsValid => IsValid(nameof(FinancialExperienceDetailsValid));

        public bool FirstNameValid => IsValid(nameof(FirstNameValid));

        public bool ForexExperienceInYearsValid => IsValid(nameof(ForexExperienceInYearsValid));

        public bool IsAppropriatenessTestPassedValid => IsValid(nameof(IsAppropriatenessTestPassedValid));

        public bool IsFinancialExperienceDeclaredValid => IsValid(nameof(IsFinancialExperienceDeclaredValid));

        public bool IsForexExperienceDeclaredValid => IsValid(nameof(IsForexExperienceDeclaredValid));

        public bool IsStocksExperienceDeclaredValid => IsValid(nameof(IsStocksExperienceDeclaredValid));

        public bool IsUsCitizenForTaxPurposeValid => IsValid(nameof(IsUsCitizenForTaxPurposeValid));

        public bool LevelOfEducationValid => IsValid(nameof(LevelOfEducationValid));

        public bool NationalityValid => IsValid(nameof(NationalityValid));

        public bool ObjectiveValid => IsValid(nameof(ObjectiveValid));

        public bool PhoneValid => IsValid(nameof(PhoneValid));

        public bool RiskWarningValid => IsValid(nameof(RiskWarningValid));

        public bool RiskWarningAcknowledgedValid => IsValid(nameof(RiskWarningAcknowledgedValid));

        public bool SourceOfIncomeValid => IsValid(nameof(SourceOfIncomeValid));

        public bool StocksExperienceInYearsValid => IsValid(nameof(StocksExperienceInYearsValid));

        public bool StreetAddressValid => IsValid(nameof(StreetAddressValid));

        public bool SurnameValid => IsValid(nameof(SurnameValid));

        public bool TotalEstimatedNetWorthValid => IsValid(nameof(TotalEstimatedNetWorthValid));

        public bool MaritalStatusValid => IsValid(nameof(MaritalStatusValid));

        public bool AmountOfTradesValid => IsValid(nameof(AmountOfTradesValid));

        public bool PeriodOfExecutionValid => IsValid(nameof(PeriodOfExecutionValid));

        public bool RelevantEducationValid => IsValid(nameof(RelevantEducationValid));

        public bool MaximumVolumeValid => IsValid(nameof(MaximumVolumeValid));

        public bool ExpectedDepositValid => IsValid(nameof(ExpectedDepositValid));

        public bool UserAgreementValid => IsValid(nameof(UserAgreementValid));

        public bool UsTaxCodeValid => IsValid(nameof(UsTaxCodeValid));

        public bool ZipValid => IsValid(nameof(ZipValid));

        public bool EmploymentAreaDetailsValid => IsValid(nameof(EmploymentAreaDetailsValid));

        public bool DesiredAccountLeverageValid => IsValid(nameof(DesiredAccountLeverageValid));

        public bool ExperienceInForexValid => IsValid(nameof(ExperienceInForexValid));

        public bool ExperienceDeclaredValid => IsValid(nameof(ExperienceDeclaredValid));

        public bool CryptoExchangeQuestionValid => IsValid(nameof(CryptoExchangeQuestionValid));

        public bool CryptoExperienceValid => IsValid(nameof(CryptoExperienceValid));

        public bool CryptoUnitQuestionValid => IsValid(nameof(CryptoUnitQuestionValid));

        public bool FinancialInstrumentExperienceValid => IsValid(nameof(FinancialInstrumentExperienceValid));

        public bool LeverageQuestionValid => IsValid(nameof(LeverageQuestionValid));

        public bool MarginQuestionValid => IsValid(nameof(MarginQuestionValid));

        public bool StopOutQuestionValid => IsValid(nameof(StopOutQuestionValid));

        public bool FinancialCommitmentsValid => IsValid(nameof(FinancialCommitmentsValid));

        public bool TradingPurposeValid => IsValid(nameof(TradingPurposeValid));

        public bool RiskLosingValid => IsValid(nameof(RiskLosingValid));

        public bool HoldInvestmentValid => IsValid(nameof(HoldInvestmentValid));

        /// <summary>
        /// Raised on every Set, even when the new flags equal the old ones.
        /// </summary>
        public event Action Updated;

        /// <summary>
        /// Because the map is swapped rather than merged, a flag sent as false earlier and omitted
        /// later turns back to valid. Example: after a response with CityValid false, CityValid is
        /// false; after a later response without CityValid, it is true again.
        /// </summary>
        internal void Set(IReadOnlyDictionary<string, bool> flags)
        {
            _flags = flags;
            Updated?.Invoke();
        }

        /// <summary>
        /// Returns the stored value when the name is present and true otherwise: CityValid sent as
        /// false gives false, and ZipValid when absent gives true.
        /// </summary>
        private bool IsValid(string name) => !_flags.TryGetValue(name, out bool isValid) || isValid;
    }
}
