using Core.Container.Attributes;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    /// The user whose referral link the app was last opened with, while the app runs; a sign-up names him, so the new
    /// user becomes his referral.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(SignUpReferrer))]
    public class SignUpReferrer
    {
        public long? ReferrerId { get; set; }
    }
}
