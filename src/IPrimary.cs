/// <summary>
/// Exposes an object's primary key, typed by T_KEY, through getPrimaryKey.
/// </summary>
public interface IPrimary<T_KEY>
{
	T_KEY getPrimaryKey();
}
