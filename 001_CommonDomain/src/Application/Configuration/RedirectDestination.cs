/*
 * Immutable link target holding a display name and a URL.
 */
namespace Common.Domain.Application.Configuration
{
	public class RedirectDestination
	{
		public RedirectDestination(string displayName, string url)
		{
			DisplayName = displayName;
			Url = url;
		}

		public string DisplayName { get; }
		
		public string Url { get; }
	}
}
