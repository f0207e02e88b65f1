/*
 * Mutable pair of ShortLink and AnonymId strings with public setters.
 */
namespace Common.Domain.Analytic
{
	public class AttributionData
	{
		public string ShortLink { get; set; }
		public string AnonymId { get; set; }
	}
}
