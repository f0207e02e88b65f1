using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Services.Email
{
    public interface ISendEmailService
    {
        /// <summary>
        /// Opens the device's mail app with a new message; false when there is none.
        /// </summary>
        Task<bool> SendEmailAsync(string to, string subject, string body, IPublicCancellationToken cancellationToken);
    }
}
