using Common.Domain.ProfileManagement.Enums;
using Common.Domain.ProfileManagement.EnumWrappers;
using Common.Domain.Repositories.Countries;
using System;

namespace Common.Domain.CId.ProfileManagement
{
    /// <summary>
    /// Mutable profile edited by the view and later sent by the repository's Save or
    /// ActivateAccount.
    /// </summary>
    public interface IKycProfile
    {
        /// <summary>
        /// U.S. person on personal income tax, social security, and worldwide income?
        /// </summary>
        bool? IsUsCitizenForTaxPurpose { get; set; }

        /// <summary>
        /// Education level
        /// </summary>
        ILevelOfEducation LevelOfEducation { get; set; }

        /// <summary>
        /// Annual income
        /// </summary>
        IAnnualIncome AnnualIncome { get; set; }

        /// <summary>
        /// Source of income
        /// </summary>
        SourceOfIncome? SourceOfIncome { get; set; }

        /// <summary>
        /// Total estimated net worth
        /// </summary>
        ITotalEstimatedNetWorth TotalEstimatedNetWorth { get; set; }

        /// <summary>
        /// Employment status
        /// </summary>
        IEmploymentStatus EmploymentStatus { get; set; }

        /// <summary>
        /// Employment area
        /// </summary>
        IEmploymentArea EmploymentArea { get; set; }

        /// <summary>
        /// Average number of forex trades in the last 12 months
        /// </summary>
        IAmountOfForexTradesLast12Months AmountOfForexTradesLast12Months { get; set; }

        /// <summary>
        /// Forex instruments suitability test result
        /// </summary>
        IAreDerivativeProductsSuitable AreDerivativeProductsSuitable { get; set; }

        /// <summary>
        /// Forex experience
        /// </summary>
        IForexExperienceInYears ForexExperienceInYears { get; set; }

        /// <summary>
        /// Stocks experience
        /// </summary>
        IFinancialInstrumentExperience FinancialInstrumentExperience { get; set; }

        /// <summary>
        /// User answer to margining question
        /// </summary>
        IMarginQuestion MarginQuestion { get; set; }

        /// <summary>
        /// User answer to stop-out question
        /// </summary>
        IStopOutQuestion StopOutQuestion { get; set; }

        /// <summary>
        /// User answer to leverage question
        /// </summary>
        ILeverageQuestion LeverageQuestion { get; set; }

        /// <summary>
        /// Crypto experience
        /// </summary>
        ICryptoExperience CryptoExperience { get; set; }

        /// <summary>
        /// User answer to crypto exchange question
        /// </summary>
        ICryptoExchangeQuestion CryptoExchangeQuestion { get; set; }

        /// <summary>
        /// User answer to crypto unit question
        /// </summary>
        ICryptoUnitQuestion CryptoUnitQuestion { get; set; }

        /// <summary>
        /// User answer to marital status question
        /// </summary>
        IMaritalStatusQuestion MaritalStatusQuestion { get; set; }

        /// <summary>
        /// User answer to the amount of trades question
        /// </summary>
        IAmountOfTradesQuestion AmountOfTradesQuestion { get; set; }

        /// <summary>
        /// User answer to the period of trade execution question
        /// </summary>
        IPeriodOfExecutionQuestion PeriodOfExecutionQuestion { get; set; }

        /// <summary>
        /// User answer to the relevant education question
        /// </summary>
        IRelevantEducationQuestion RelevantEducationQuestion { get; set; }

        /// <summary>
        /// User answer to the maximum volume question
        /// </summary>
        IMaximumVolumeQuestion MaximumVolumeQuestion { get; set; }

        /// <summary>
        /// User answer to the expected deposit question
        /// </summary>
        IExpectedDepositQuestion ExpectedDepositQuestion { get; set; }

        /// <summary>
        /// User answer to financial commitment question
        /// </summary>
        IFinancialCommitmentsQuestion FinancialCommitmentsQuestion { get; set; }

        /// <summary>
        /// User answer to forex trading purpose question
        /// </summary>
        ITradingPurposeQuestion TradingPurposeQuestion { get; set; }

        /// <summary>
        /// User answer to forex risk of losing question
        /// </summary>
        IRiskLosingQuestion RiskLosingQuestion { get; set; }

        /// <summary>
        /// Is holding investment minimal  question
        /// </summary>
        IHoldInvestmentQuestion HoldInvestmentQuestion { get; set; }

        /// <summary>
        /// City
        /// </summary>
        string City { get; set; }

        /// <summary>
        /// Country
        /// </summary>
        ICountry Country { get; set; }

        /// <summary>
        /// Birthday
        /// </summary>
        DateTime? DateOfBirth { get; set; }

        /// <summary>
        /// Email
        /// </summary>
        string Email { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        string FirstName { get; set; }

        /// <summary>
        /// Phone #
        /// </summary>
        string Phone { get; set; }

        /// <summary>
        /// Current status
        /// </summary>
        Status Status { get; }

        /// <summary>
        /// Street, P.O. Box
        /// </summary>
        string StreetAddress { get; set; }

        /// <summary>
        /// Last name
        /// </summary>
        string Surname { get; set; }

        /// <summary>
        /// Has the user accepted the Data Excess Rule and the user Agreement
        /// </summary>
        bool UserAgreement { get; set; }


        /// <summary>
        /// Postal Code
        /// </summary>
        string Zip { get; set; }

        /// <summary>
        /// Whether the user may skip uploading documents.
        /// </summary>
        bool SkipDocumentsIsAvailable { get; set; }

        /// <summary>
        /// When documents were skipped; null if they never were.
        /// </summary>
        DateTime? SkipKycDocumentsTimestamp { get; set; }

        /// <summary>
        /// Plain long with no null state, so a default of zero is indistinguishable from a set
        /// region.
        /// </summary>
        long RegionId { get; set; }

        /// <summary>
        /// Unannounced changed
        /// </summary>
        event Action Updated;
    }
}
