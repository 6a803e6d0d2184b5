/*
 * Fills the singleton's stage name list with the name of every GameObject that Resources loads
 * from the "Stages" folder.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageList : SingletonMonoBehaviour<StageList> {

	public List<string> _stageNames;

	protected override void Initialize()
	{
		setStageNamesAuto();
	}

	[ContextMenu("set stage names auto")]
	protected void setStageNamesAuto()
	{
		_stageNames = new List<string>();
		foreach (var gobj in Resources.LoadAll<GameObject>("Stages"))
		{
			_stageNames.Add(gobj.name);
		}
	}
}
