// Stand-in for the identity server's KYC profiles: each user's profile as last saved, the validity of its answers, its uploaded documents and its status, in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class KycProfiles
    {
        private static readonly string[] RequiredFields =
        {
            "firstName", "surname", "dateOfBirth", "email", "phone", "streetAddress", "employmentStatus", "annualIncome", "sourceOfIncome", "forexExperienceInYears"
        };

        private readonly UserDirectory _users;
        private readonly Dictionary<long, Kyc> _profiles = new Dictionary<long, Kyc>();

        public KycProfiles(UserDirectory users)
        {
            _users = users;
        }

        public JsonObject Get(string authToken)
        {
            long userId = _users.UserIdOf(authToken);
            lock (_profiles)
            {
                return Describe(_profiles.GetValueOrDefault(userId) ?? new Kyc());
            }
        }

        /// <summary>Keeps the profile; with <paramref name="activate"/> it is sent for review, which needs every answer valid and a document.</summary>
        public JsonObject Save(string authToken, JsonObject profile, bool activate)
        {
            if (profile == null)
            {
                throw new RequestFailedException("BadRequest", "No profile");
            }

            long userId = _users.UserIdOf(authToken);
            lock (_profiles)
            {
                Kyc kyc = _profiles.GetValueOrDefault(userId) ?? (_profiles[userId] = new Kyc());
                if (kyc.Status == "Submitted" || kyc.Status == "Approved")
                {
                    throw new RequestFailedException("ProfileSubmitted", "The profile is under review and cannot be changed");
                }

                if (activate && (Validity(profile).Any(v => !(bool)v.Value) || (bool?)profile["userAgreement"] != true || kyc.Documents.Count == 0))
                {
                    throw new RequestFailedException("ProfileIncomplete", "Some answers are missing or invalid, or no document is uploaded");
                }

                kyc.Profile = (JsonObject)profile.DeepClone();
                kyc.Status = activate ? "Submitted" : "InProgress";
                return Describe(kyc);
            }
        }

        public JsonObject SubmitDocument(string authToken, string name, string type, string content)
        {
            byte[] bytes = Convert.FromBase64String(content ?? string.Empty);
            if (string.IsNullOrEmpty(name) || bytes.Length == 0)
            {
                throw new RequestFailedException("InvalidDocument", "The document is empty");
            }

            long userId = _users.UserIdOf(authToken);
            lock (_profiles)
            {
                Kyc kyc = _profiles.GetValueOrDefault(userId) ?? (_profiles[userId] = new Kyc());
                kyc.Documents.Add(new JsonObject
                {
                    ["id"] = kyc.Documents.Count + 1,
                    ["name"] = name,
                    ["type"] = type ?? "ProofOfIdentity",
                    ["isValid"] = true,
                    ["utcUploadDateTime"] = DateTime.UtcNow
                });
                return Describe(kyc);
            }
        }

        private static JsonObject Describe(Kyc kyc)
        {
            return new JsonObject
            {
                ["profile"] = kyc.Profile?.DeepClone() ?? new JsonObject(),
                ["status"] = kyc.Status,
                ["validity"] = Validity(kyc.Profile ?? new JsonObject()),
                ["documents"] = new JsonArray(kyc.Documents.Select(d => (JsonNode)d.DeepClone()).ToArray())
            };
        }

        /// <summary>A flag for each required answer and the agreement: "FirstNameValid" and so on.</summary>
        private static JsonObject Validity(JsonObject profile)
        {
            var validity = new JsonObject();
            foreach (string field in RequiredFields)
            {
                validity[char.ToUpperInvariant(field[0]) + field.Substring(1) + "Valid"] = IsValid(field, profile[field]);
            }

            validity["UserAgreementValid"] = (bool?)profile["userAgreement"] == true;
            return validity;
        }

        private static bool IsValid(string field, JsonNode value)
        {
            switch (value)
            {
                case JsonObject answer:
                    return answer["id"] != null;
                case JsonValue text when field == "dateOfBirth":
                    return DateTime.TryParse((string)text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime birth)
                        && birth <= DateTime.UtcNow.AddYears(-18) && birth > DateTime.UtcNow.AddYears(-120);
                case JsonValue text when field == "email":
                    return ((string)text)?.Contains('@') == true;
                case JsonValue text:
                    return !string.IsNullOrWhiteSpace((string)text);
                default:
                    return false;
            }
        }

        private sealed class Kyc
        {
            public JsonObject Profile { get; set; }

            public string Status { get; set; } = "NotStarted";

            public List<JsonObject> Documents { get; } = new List<JsonObject>();
        }
    }
}
