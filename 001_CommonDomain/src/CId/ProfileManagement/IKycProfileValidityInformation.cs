/*
 * Declares a read-only set of per-field validity flags for a KYC profile, with an Updated event
 * that signals changes.
 */
using System;

namespace Common.Domain.CId.ProfileManagement
{
    /// <summary>
    /// Proxy class for kyc profile validity checking
    /// </summary>
    public interface IKycProfileValidityInformation
    {
        /// <summary>
        /// The flags down to TotalEstimatedNetWorthValid run alphabetically, and the later ones are
        /// appended out of that order. Not every flag pairs with an IKycProfile property;
        /// AmountOfStocksTradesLast12MonthsValid and NationalityValid, for example, have none.
        /// </summary>
        bool AmountOfForexTradesLast12MonthsValid { get; }
        bool AmountOfStocksTradesLast12MonthsValid { get; }
        bool AnnualIncomeValid { get; }
        bool AreDerivativeProductsSuitableValid { get; }
        bool AverageValueSizePerTransactionValid { get; }
        bool CityValid { get; }
        bool CountryValid { get; }
        bool DateOfBirthValid { get; }
        bool EmailValid { get; }
        bool EmploymentAreaValid { get; }
        bool EmploymentStatusValid { get; }
        bool FinancialExperienceDetailsValid { get; }
        bool FirstNameValid { get; }
        bool ForexExperienceInYearsValid { get; }
        bool IsAppropriatenessTestPassedValid { get; }
        bool IsFinancialExperienceDeclaredValid { get; }
        bool IsForexExperienceDeclaredValid { get; }
        bool IsStocksExperienceDeclaredValid { get; }
        bool IsUsCitizenForTaxPurposeValid { get; }
        bool LevelOfEducationValid { get; }
        bool NationalityValid { get; }
        bool ObjectiveValid { get; }
        bool PhoneValid { get; }
        bool RiskWarningValid { get; }
        bool RiskWarningAcknowledgedValid { get; }
        bool SourceOfIncomeValid { get; }
        bool StocksExperienceInYearsValid { get; }
        bool StreetAddressValid { get; }
        bool SurnameValid { get; }
        bool TotalEstimatedNetWorthValid { get; }
        /// <summary>
        /// The flags from here to ExpectedDepositValid pair with the marital status, amount of
        /// trades, period of execution, relevant education, maximum volume and expected deposit
        /// questions in IKycProfile.
        /// </summary>
        bool MaritalStatusValid { get; }
        bool AmountOfTradesValid { get; }
        bool PeriodOfExecutionValid { get; }
        bool RelevantEducationValid { get; }
        bool MaximumVolumeValid { get; }
        bool ExpectedDepositValid { get; }
        bool UserAgreementValid { get; }
        bool UsTaxCodeValid { get; }
        bool ZipValid { get; }
        bool EmploymentAreaDetailsValid { get; }
        bool DesiredAccountLeverageValid { get; }
        bool ExperienceInForexValid { get; }
        bool ExperienceDeclaredValid { get; }
        /// <summary>
        /// The flags from here to StopOutQuestionValid pair with the crypto exchange, crypto
        /// experience, crypto unit, financial instrument, leverage, margin and stop-out entries.
        /// </summary>
        bool CryptoExchangeQuestionValid { get; }
        bool CryptoExperienceValid { get; }
        bool CryptoUnitQuestionValid { get; }
        bool FinancialInstrumentExperienceValid { get; }
        bool LeverageQuestionValid { get; }
        bool MarginQuestionValid { get; }
        bool StopOutQuestionValid { get; }
        /// <summary>
        /// The last four flags pair with the financial commitments, trading purpose, risk of losing
        /// and hold investment questions.
        /// </summary>
        bool FinancialCommitmentsValid { get; }
        bool TradingPurposeValid { get; }
        bool RiskLosingValid { get; }
        bool HoldInvestmentValid { get; }

        /// <summary>
        /// Unannounced changed
        /// </summary>
        event Action Updated;
    }
}
