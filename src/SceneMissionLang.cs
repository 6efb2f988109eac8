/*
 * Localizes the mission scene into Korean in Awake, but only when the device's system language is
 * Korean. For any other language it changes nothing, and the scene's existing text stays. It finds
 * the 35 mission title labels by exact object name, fills the three labels assigned in the
 * inspector, and rewrites every object tagged GetRewarded. Because it runs in Awake, the text is
 * in place before any Start method in the scene runs.
 */
using UnityEngine;

public class SceneMissionLang : MonoBehaviour {

	/// <summary>
	/// Filled only in the Korean branch. Every object with this tag must carry a UILabel, or the
	/// loop below throws on the null component.
	/// </summary>
	GameObject[] goLblGetRewarded;
	/// <summary>
	/// Assigned in the inspector rather than looked up by name like the mission titles, so renaming
	/// these objects does not affect them.
	/// </summary>
	public UILabel lblToast, lblBalloon, lblRefresh;

	void Awake () {
		if (Application.systemLanguage == SystemLanguage.Korean) {
			// GameObject.Find matches only active objects by exact name. If any title object is
			// renamed or inactive, Find returns null and the call throws, and the assignments
			// after it never run.
			GameObject.Find ("Label Mission").GetComponent<UILabel>().text = "미션";
			// Each title is two lines split by \n: a series name with a roman-numeral tier, then
			// the goal. The goal counts must stay in step with the targets SceneMissionUI shows,
			// e.g. 50 for Mission1 and 2,500 for Mission4.
			GameObject.Find ("Label Mission1 Title").GetComponent<UILabel>().text = "사냥꾼의 훈련 i\n몬스터 50마리 사냥";
			GameObject.Find ("Label Mission2 Title").GetComponent<UILabel>().text = "사냥꾼의 훈련 ii\n몬스터 250마리 사냥";
			GameObject.Find ("Label Mission3 Title").GetComponent<UILabel>().text = "사냥꾼의 훈련 iii\n몬스터 500마리 사냥";
			GameObject.Find ("Label Mission4 Title").GetComponent<UILabel>().text = "사냥꾼의 훈련 iv\n몬스터 2,500마리 사냥";
			GameObject.Find ("Label Mission5 Title").GetComponent<UILabel>().text = "사냥꾼의 훈련 v\n몬스터 5,000마리 사냥";

			GameObject.Find ("Label Mission6 Title").GetComponent<UILabel>().text = "거래자의 통찰 i\n환전 5회";
			GameObject.Find ("Label Mission7 Title").GetComponent<UILabel>().text = "거래자의 통찰 ii\n환전 15회";
			GameObject.Find ("Label Mission8 Title").GetComponent<UILabel>().text = "거래자의 통찰 iii\n환전 30회";
			GameObject.Find ("Label Mission9 Title").GetComponent<UILabel>().text = "거래자의 통찰 iv\n환전 50회";
			GameObject.Find ("Label Mission10 Title").GetComponent<UILabel>().text = "거래자의 통찰 v\n환전 75회";

			GameObject.Find ("Label Mission11 Title").GetComponent<UILabel>().text = "개발자의 꿈 i\n광고 시청 5회";
			GameObject.Find ("Label Mission12 Title").GetComponent<UILabel>().text = "개발자의 꿈 ii\n광고 시청 15회";
			GameObject.Find ("Label Mission13 Title").GetComponent<UILabel>().text = "개발자의 꿈 iii\n광고 시청 30회";
			GameObject.Find ("Label Mission14 Title").GetComponent<UILabel>().text = "개발자의 꿈 iv\n아무거나 현질 1회";
			GameObject.Find ("Label Mission15 Title").GetComponent<UILabel>().text = "개발자의 꿈 v\n아무거나 현질 2회";

			GameObject.Find ("Label Mission16 Title").GetComponent<UILabel>().text = "진정한 영웅의 길 i\n다른 종류의 전리품 수집 10개";
			GameObject.Find ("Label Mission17 Title").GetComponent<UILabel>().text = "진정한 영웅의 길 ii\n다른 종류의 전리품 수집 20개";
			GameObject.Find ("Label Mission18 Title").GetComponent<UILabel>().text = "진정한 영웅의 길 iii\n다른 종류의 전리품 수집 30개";
			GameObject.Find ("Label Mission19 Title").GetComponent<UILabel>().text = "진정한 영웅의 길 iv\n다른 종류의 전리품 수집 40개";
			GameObject.Find ("Label Mission20 Title").GetComponent<UILabel>().text = "진정한 영웅의 길 v\n다른 종류의 전리품 수집 50개";

			// Titles 21 to 25 pair with the MaxStage targets 100 to 500 in SceneMissionUI. Titles
			// 26 to 30 pair with the five QuestLv slots capped at 70.
			GameObject.Find ("Label Mission21 Title").GetComponent<UILabel>().text = "운명의 부름 i\n스테이지 100 도달";
			GameObject.Find ("Label Mission22 Title").GetComponent<UILabel>().text = "운명의 부름 ii v\n스테이지 200 도달";
			GameObject.Find ("Label Mission23 Title").GetComponent<UILabel>().text = "운명의 부름 iii\n스테이지 300 도달";
			GameObject.Find ("Label Mission24 Title").GetComponent<UILabel>().text = "운명의 부름 iv\n스테이지 400 도달";
			GameObject.Find ("Label Mission25 Title").GetComponent<UILabel>().text = "운명의 부름 v\n스테이지 500 도달";

			GameObject.Find ("Label Mission26 Title").GetComponent<UILabel>().text = "퀘스트 마스터 i\n돈의 맛 퀘스트 Lv.70";
			GameObject.Find ("Label Mission27 Title").GetComponent<UILabel>().text = "퀘스트 마스터 ii\n모든 것을 보는 눈 Lv.70";
			GameObject.Find ("Label Mission28 Title").GetComponent<UILabel>().text = "퀘스트 마스터 iii\n달에 사는 족제비 Lv.70";
			GameObject.Find ("Label Mission29 Title").GetComponent<UILabel>().text = "퀘스트 마스터 iv\n마왕 독대 Lv.70";
			GameObject.Find ("Label Mission30 Title").GetComponent<UILabel>().text = "퀘스트 마스터 v\n최후의 만찬 Lv.70";

			GameObject.Find ("Label Mission31 Title").GetComponent<UILabel>().text = "환생의 신 i\n환생 10회";
			GameObject.Find ("Label Mission32 Title").GetComponent<UILabel>().text = "환생의 신 ii\n환생 20회";
			GameObject.Find ("Label Mission33 Title").GetComponent<UILabel>().text = "환생의 신 iii\n환생 30회";
			GameObject.Find ("Label Mission34 Title").GetComponent<UILabel>().text = "환생의 신 iv\n환생 50회";
			GameObject.Find ("Label Mission35 Title").GetComponent<UILabel>().text = "환생의 신 v\n환생 100회";

			lblToast.text = "보상이 지급되었습니다";
			lblBalloon.text = "반지야 말로 진정한\n영웅의 소유물이죠";
			lblRefresh.text = "새로고침";

			// The tag lookup also returns only active objects, so reward labels that are inactive
			// during Awake keep their original text.
			goLblGetRewarded = GameObject.FindGameObjectsWithTag ("GetRewarded");
			
			foreach (GameObject lbl in goLblGetRewarded) {
				lbl.GetComponent<UILabel>().text = "보상받기";
			}
		}
	}
}
