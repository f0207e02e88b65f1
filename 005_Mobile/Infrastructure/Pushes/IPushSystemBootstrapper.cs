namespace Mobile.Infrastructure.Pushes
{
    public interface IPushSystemBootstrapper
    {
        void Start();
    }
}
