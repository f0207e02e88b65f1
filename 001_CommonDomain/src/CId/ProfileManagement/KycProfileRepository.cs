/*
 * Mirrors the identity service's KYC record into one shared KycProfile, validity set and document
 * list. A load at every ready event and the reply to every save or document upload both pass
 * through Apply. Apply overwrites all three from the same response shape: profile, status,
 * validity and documents. Write and Apply map answers by reflection over KycProfile's public
 * setters, naming each in camel case, so the JSON keys follow the property names. The repository
 * reports ready only after a successful load and resets everything to an empty record when the
 * user signs out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Common.Domain.ProfileManagement;
using Common.Domain.ProfileManagement.Enums;
using Common.Domain.ProfileManagement.EnumWrappers;
using Common.Domain.Promises;
using Common.Domain.Repositories.Countries;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.ProfileManagement
{
    /// <summary>
    /// The signed-in user's KYC profile kept by the identity service: loaded at each sign-in, saved as a draft or
    /// sent for review (which activates the account), with the validity of its answers, its documents and its status.
    /// Ready once the profile is loaded; a sign-out empties it.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IKycProfileRepository))]
    public sealed class KycProfileRepository : ReadyStatusProviderBase, IKycProfileRepository
    {
        /// <summary>
        /// Only public setters are taken, so the internally set Status is left out; ICountry
        /// properties are excluded too. The array is built once for the type.
        /// </summary>
        private static readonly PropertyInfo[] Answers = typeof(KycProfile).GetProperties().Where(p => p.CanWrite && p.SetMethod.IsPublic
            && !typeof(ICountry).IsAssignableFrom(p.PropertyType)).ToArray();

        private readonly CopyTradingConnection _connection;
        private readonly KycProfile _profile = new KycProfile();
        private readonly KycProfileValidityInformation _validity = new KycProfileValidityInformation();
        private readonly DocumentItems _documents = new DocumentItems();
        private bool _isLoading;

        public KycProfileRepository(CopyTradingConnection connection)
        {
            _connection = connection;
            _connection.Ready += Reload;
            _connection.NotReady += OnNotReady;
            // Loads at once when the repository is created after the connection is already ready,
            // since the Ready event would not come for that.
            if (_connection.IsReady)
            {
                Reload();
            }
        }

        public event Action IsLoadingChanged;

        public IKycProfile KycProfile => _profile;

        public IKycProfileValidityInformation KycProfileValidityInformation => _validity;

        public IRepositoryItems<IKycProfileDocumentInfo> Documents => _documents;

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                if (_isLoading != value)
                {
                    _isLoading = value;
                    IsLoadingChanged?.Invoke();
                }
            }
        }

        public IPromise<ServerResult> Save()
        {
            return Send("SaveKycProfile", new { profile = Write(), activate = false });
        }

        public IPromise<ServerResult> ActivateAccount()
        {
            // Sends the same request as Save; only the activate flag differs.
            return Send("SaveKycProfile", new { profile = Write(), activate = true });
        }

        public IPromise<ServerResult> SubmitDocument(string name, DocumentType type, byte[] content)
        {
            // A null content is sent as an empty Base64 string rather than failing in Convert.
            return Send("SubmitKycDocument", new { name, type = type.ToString(), content = Convert.ToBase64String(content ?? Array.Empty<byte>()) });
        }

        public void Dispose()
        {
            _connection.Ready -= Reload;
            _connection.NotReady -= OnNotReady;
        }

        private async void Reload()
        {
            IsLoading = true;
            try
            {
                RequestResult<JsonElement> result = await _connection.SendAsync("GetKycProfile", null, PublicCancellationToken.None);
                if (result.Succeed)
                {
                    Apply(result.Response);
                    // Set only after a successful load; a failed reload keeps the previous data
                    // and readiness.
                    IsReady = true;
                }
            }
            finally
            {
                IsLoading = false;
            }
        }

        private void OnNotReady()
        {
            // A null token means the user signed out; a connection that merely drops keeps the
            // loaded profile.
            if (_connection.AuthToken == null)
            {
                IsReady = false;
                // Applying an empty record resets every answer and sets Status to NotStarted. It
                // also leaves every validity flag absent, so each one reads as valid, and clears
                // the documents.
                Apply(JsonDocument.Parse("{\"profile\":{},\"status\":\"NotStarted\",\"validity\":{},\"documents\":[]}").RootElement);
            }
        }

        private IPromise<ServerResult> Send(string type, object fields)
        {
            var promise = new Promise<ServerResult>();
            _ = SendAsync(type, fields, promise);
            return promise;
        }

        private async Task SendAsync(string type, object fields, Promise<ServerResult> promise)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync(type, fields, PublicCancellationToken.None);
            if (result.Succeed)
            {
                Apply(result.Response);
            }

            // The response is applied before the promise completes, so a caller reacting to
            // completion already sees the server's copy.
            promise.RaiseCompleted(new ServerResult(result.Error));
        }

        /// <summary>The profile's answers by their names in camel case: an answer as its id and text, a choice by its name.</summary>
        private JsonObject Write()
        {
            var profile = new JsonObject();
            foreach (PropertyInfo answer in Answers)
            {
                object value = answer.GetValue(_profile);
                // Example: a wrapper answer with Id 3 becomes an object with id 3 and its title,
                // and a SourceOfIncome value becomes its member name. A boxed nullable enum
                // arrives as the plain enum, so it takes the Enum branch. Strings, booleans and
                // dates go through JsonSerializer.
                profile[CamelCase(answer.Name)] = value switch
                {
                    null => null,
                    IEnumWrapper wrapper => new JsonObject { ["id"] = wrapper.Id, ["title"] = wrapper.Title },
                    Enum choice => choice.ToString(),
                    _ => JsonSerializer.SerializeToNode(value, answer.PropertyType)
                };
            }

            return profile;
        }

        private void Apply(JsonElement response)
        {
            JsonElement profile = response.GetProperty("profile");
            foreach (PropertyInfo answer in Answers)
            {
                // A missing or null key gives null for reference and nullable types and the
                // default for other value types: an absent UserAgreement becomes false, and an
                // absent RegionId becomes 0.
                answer.SetValue(_profile, profile.TryGetProperty(CamelCase(answer.Name), out JsonElement item) && item.ValueKind != JsonValueKind.Null
                    ? Read(item, answer.PropertyType)
                    : answer.PropertyType.IsValueType && Nullable.GetUnderlyingType(answer.PropertyType) == null ? Activator.CreateInstance(answer.PropertyType) : null);
            }

            _profile.Status = Enum.Parse<Status>(response.GetProperty("status").GetString());
            _validity.Set(response.GetProperty("validity").EnumerateObject().ToDictionary(flag => flag.Name, flag => flag.Value.GetBoolean()));
            _documents.Set(response.GetProperty("documents").Deserialize<KycProfileDocumentInfo[]>(CopyTradingConnection.Options));
            _profile.RaiseUpdated();
        }

        private static object Read(JsonElement item, Type propertyType)
        {
            Type type = Nullable.GetUnderlyingType(propertyType) ?? propertyType;
            if (typeof(IEnumWrapper).IsAssignableFrom(type))
            {
                // Any wrapper-typed answer is rebuilt as a KycProfileAnswer from its id and title,
                // whatever concrete wrapper the profile held.
                return new KycProfileAnswer(item.GetProperty("id").GetInt32(), item.GetProperty("title").GetString());
            }

            // Enums are parsed by name after Nullable is unwrapped, so SourceOfIncome? reads a
            // name the same way SourceOfIncome would; other types use the default serializer
            // options.
            return type.IsEnum ? Enum.Parse(type, item.GetString()) : item.Deserialize(propertyType);
        }

        /// <summary>
        /// Lowers only the first letter: IsUsCitizenForTaxPurpose becomes isUsCitizenForTaxPurpose.
        /// </summary>
        private static string CamelCase(string name) => char.ToLowerInvariant(name[0]) + name.Substring(1);

        /// <summary>
        /// Exposes the collection's Reset so that Apply can replace all documents in one step.
        /// </summary>
        private sealed class DocumentItems : RepositoryItemsCollection<IKycProfileDocumentInfo>
        {
            public void Set(IEnumerable<IKycProfileDocumentInfo> documents)
            {
                Reset(documents);
            }
        }
    }
}
