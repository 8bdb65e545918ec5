/// <summary>
/// Exposes a read-only Identifier of the type argument T.
/// </summary>
public interface IIdentifiable<T>
{
	T Identifier { get; }
}
