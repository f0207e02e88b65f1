namespace Core.Container
{
    /// <summary>Creates a new <typeparamref name="TResult"/>, passing both arguments to its constructor.</summary>
    public interface IFactory<in TArg1, in TArg2, out TResult>
    {
        TResult Create(TArg1 argument1, TArg2 argument2);
    }
}
