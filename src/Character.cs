using System;

/// <summary>
/// One collectable character: its id, the base name of its clear art, the stage index whose clear
/// releases it, and whether it was released and confirmed in the collection.
/// </summary>
[Serializable]
public class Character
{
	public string _id;
	public string _fileName;
	public int _stageNo;
	public bool _wasReleased;
	public bool _wasConfirmed;
}
