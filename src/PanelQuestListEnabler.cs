using UnityEngine;

/// <summary>
/// 퀘스트리스트 여는 버튼.
/// </summary>
public class PanelQuestListEnabler : MonoBehaviour {

	public GameObject panelQuestList;

	void OnDisable() 
	{
	}

	/// <summary>
	/// Enabling this object also activates panelQuestList. Disabling it leaves the panel as it is.
	/// </summary>
	void OnEnable()
	{	// 퀘스트 리스트가 올라옴
		NGUITools.SetActive(panelQuestList, true);
	}
}
