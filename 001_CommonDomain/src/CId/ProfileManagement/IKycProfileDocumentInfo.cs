/*
 * Holds metadata for an uploaded KYC document: its id, name, validity flag, document type and
 * upload time in UTC.
 */
using Common.Domain.Instrumentation;
using Common.Domain.ProfileManagement;
using System;

namespace Common.Domain.CId.ProfileManagement
{
    public interface IKycProfileDocumentInfo : IDomainObjectWithId
    {
        string Name { get; }

        bool IsValid { get; }

        DocumentType Type { get; }

        DateTime UtcUploadDateTime { get; }
    }
}
