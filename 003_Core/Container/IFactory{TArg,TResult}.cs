namespace Core.Container
{
    /// <summary>Creates a new <typeparamref name="TResult"/>, passing <typeparamref name="TArg"/> to its constructor.</summary>
    public interface IFactory<in TArg, out TResult>
    {
        TResult Create(TArg argument);
    }
}
