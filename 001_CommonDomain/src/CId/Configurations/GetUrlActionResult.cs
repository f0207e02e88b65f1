namespace Common.Domain.CId.Configurations
{
    /// <summary>
    /// A web address from the identity service, or why it could not be made.
    /// </summary>
    public class GetUrlActionResult
    {
        public GetUrlActionResult(string url)
        {
            Url = url;
            Succeed = true;
        }

        public GetUrlActionResult(GetUrlActionError error)
        {
            Error = error;
        }

        public bool Succeed { get; }

        public string Url { get; }

        public GetUrlActionError? Error { get; }
    }
}
