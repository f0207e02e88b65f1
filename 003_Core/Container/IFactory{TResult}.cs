namespace Core.Container
{
    /// <summary>Creates a new <typeparamref name="TResult"/> from the container.</summary>
    public interface IFactory<out TResult>
    {
        TResult Create();
    }
}
