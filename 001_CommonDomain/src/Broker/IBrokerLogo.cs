namespace Common.Domain.Broker
{
    /// <summary>
    /// A broker's logo in the form the platform shows: an image, or a coloured letter when the
    /// broker has no image.
    /// </summary>
    public interface IBrokerLogo
    {
    }
}
