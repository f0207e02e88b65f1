using System;
using Common.Domain.ProfileManagement;

namespace Common.Domain.CId.ProfileManagement
{
    /// <summary>
    /// A document the user uploaded, as the identity service lists it.
    /// </summary>
    public sealed class KycProfileDocumentInfo : IKycProfileDocumentInfo
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public bool IsValid { get; set; }

        public DocumentType Type { get; set; }

        public DateTime UtcUploadDateTime { get; set; }
    }
}
