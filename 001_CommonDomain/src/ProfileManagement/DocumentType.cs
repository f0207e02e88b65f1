/*
 * Kinds of document a user can upload for profile checks.
 */
namespace Common.Domain.ProfileManagement
{
    public enum DocumentType
    {
        ProofOfIdentity,
        ProofOfResidence,
        Other
    }
}
