/// <summary>
/// Objects that read their state from a SaveData and write it back into one.
/// </summary>
public interface ISaveLoad
{
	void load(SaveData iSaveData);

	void save(SaveData iSaveData);
}
