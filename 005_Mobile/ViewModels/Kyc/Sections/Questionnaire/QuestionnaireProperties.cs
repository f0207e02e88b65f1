/*
 * Builds the questionnaire in a fixed order: four pick-one lists on employment, income, the source
 * of income and forex experience, then a risk-acknowledgement yes/no. All titles and options are
 * fixed English strings.
 */
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Properties.Selectable;

namespace Mobile.ViewModels.Kyc.Sections.Questionnaire
{
    /// <summary>
    /// The questions on the trader's finances and experience.
    /// </summary>
    public static class QuestionnaireProperties
    {
        /// <summary>
        /// Makes new view models on each call, so two callers never share one set of answers.
        /// </summary>
        public static object[] Create()
        {
            return new object[]
            {
                new KycProfileListPropertyViewModel("Employment status", new[] { "Employed", "Self-employed", "Unemployed", "Retired", "Student" }),
                new KycProfileListPropertyViewModel("Annual income (USD)", new[] { "Under 15,000", "15,000 - 50,000", "50,000 - 100,000", "Over 100,000" }),
                new KycProfileListPropertyViewModel("Source of income", new[] { "Employment", "Self-employment", "Savings", "Investments", "Inheritance", "Pension", "Other" }),
                new KycProfileListPropertyViewModel("Forex trading experience", new[] { "None", "Less than a year", "1 - 3 years", "Over 3 years" }),
                new KycProfileBooleanPropertyViewModel("I understand that leveraged products carry a high risk of losing money", true)
            };
        }
    }
}
