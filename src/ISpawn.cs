/// <summary>
/// Single-method contract for a type that builds its object pools.
/// </summary>
public interface ISpawn
{
	void CreateObjectPools();
}
