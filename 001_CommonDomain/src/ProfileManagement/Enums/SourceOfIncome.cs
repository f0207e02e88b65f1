/*
 * Where a user's money comes from, as chosen in the profile.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum SourceOfIncome
    {
        Employment,
        SelfEmployment,
        Savings,
        Investments,
        Inheritance,
        Pension,
        Other
    }
}
