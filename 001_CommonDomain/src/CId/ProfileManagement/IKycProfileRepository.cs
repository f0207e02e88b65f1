using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using Common.Domain.ProfileManagement;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using System;

namespace Common.Domain.CId.ProfileManagement
{
    /// <summary>
    /// Repository representing KYC profile of current user
    /// </summary>
    public interface IKycProfileRepository : IReadyStatusProvider, ILoadingStatusProvider, IDisposable
    {
        /// <summary>
        /// Mutable KYC profile for manipulating by the view and saving
        /// </summary>
        IKycProfile KycProfile { get; }

        /// <summary>
        /// Validity information for current kyc profile
        /// </summary>
        IKycProfileValidityInformation KycProfileValidityInformation { get; }

        /// <summary>
        /// List of uploaded documents
        /// </summary>
        IRepositoryItems<IKycProfileDocumentInfo> Documents { get; }

        /// <summary>
        /// Submits profile on server
        /// </summary>
        /// <returns></returns>
        IPromise<ServerResult> Save();

        /// <summary>
        /// Submit profile and activate the account
        /// </summary>
        /// <returns></returns>
        IPromise<ServerResult> ActivateAccount();

        /// <summary>
        /// Runs file upload using protobuf
        /// </summary>
        /// <param name="name">name of file</param>
        /// <param name="type">type of document</param>
        /// <param name="content">byte content of file</param>
        /// <returns></returns>
        IPromise<ServerResult> SubmitDocument(string name, DocumentType type, byte[] content);
    }
}
