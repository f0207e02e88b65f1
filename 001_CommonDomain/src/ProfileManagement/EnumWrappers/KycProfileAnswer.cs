/*
 * One immutable answer that can stand for any profile question, since it implements every
 * question's wrapper interface; answers are compared by value, not by reference.
 */
using System;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>
    /// One answer of a profile question: its id among the question's answers and its text.
    /// </summary>
    public sealed class KycProfileAnswer :
        IAmountOfForexTradesLast12Months,
        IAmountOfTradesQuestion,
        IAnnualIncome,
        IAreDerivativeProductsSuitable,
        ICryptoExchangeQuestion,
        ICryptoExperience,
        ICryptoUnitQuestion,
        IEmploymentArea,
        IEmploymentStatus,
        IExpectedDepositQuestion,
        IFinancialCommitmentsQuestion,
        IFinancialInstrumentExperience,
        IForexExperienceInYears,
        IHoldInvestmentQuestion,
        ILevelOfEducation,
        ILeverageQuestion,
        IMarginQuestion,
        IMaritalStatusQuestion,
        IMaximumVolumeQuestion,
        IPeriodOfExecutionQuestion,
        IRelevantEducationQuestion,
        IRiskLosingQuestion,
        IStopOutQuestion,
        ITotalEstimatedNetWorth,
        ITradingPurposeQuestion
    {
        public KycProfileAnswer(int id, string title)
        {
            Id = id;
            Title = title;
        }

        public int Id { get; }

        public string Title { get; }

        /// <summary>
        /// Equal only when both Id and Title match: (3, "Yes") and (3, "yes") differ, since string
        /// equality here is case-sensitive.
        /// </summary>
        public override bool Equals(object obj) => obj is KycProfileAnswer other && other.Id == Id && other.Title == Title;

        /// <summary>
        /// Hashes the same pair that Equals compares, so equal answers land in the same bucket in
        /// sets and dictionaries.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(Id, Title);
    }
}
