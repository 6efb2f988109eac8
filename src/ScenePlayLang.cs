/*
 * Replaces scene label text with Korean strings when the device's system language is Korean, and
 * leaves every label untouched otherwise. Single labels are wired through public fields. Labels
 * repeated on many objects are found at run time by tag, and each group gets one shared string.
 * Everything happens once in Awake, so a label that is created or activated later keeps its scene
 * text.
 */
using UnityEngine;

public class ScenePlayLang : MonoBehaviour
{
	public UILabel lblRebirth;
	public UILabel lblRewardRings;
	public UILabel lblStage;
	
	/// <summary>
	/// These arrays are filled only in the Korean branch of Awake, by tag lookup, and are used only
	/// by the loop after each lookup; in other languages they stay null.
	/// </summary>
	GameObject[] lblTapHere;
	GameObject[] lblStatAuto;
	GameObject[] lblStatUpgrade;
	GameObject[] lblItemDuration;
	GameObject[] lblItemPermanent;
	GameObject[] lblUnlock;
	GameObject[] lblAutoTag;
	GameObject[] lblOwned;
	
	/// <summary>
	/// These and the other public labels must be assigned in the inspector, because the Korean
	/// branch writes to each one without a null check, and one missing reference throws and stops
	/// the remaining assignments.
	/// </summary>
	public UILabel lblTabWeapon;
	public UILabel lblTabQuest;
	public UILabel lblTabStat;
	public UILabel lblTabItem;
	public UILabel lblTabGem;
	public UILabel lblTabExchange;

	/// <summary>
	/// Texts for the limited pet offer: title, effect line, ribbon, price and discount line.
	/// </summary>
	public UILabel lblPetSaleLimited;
	public UILabel lblPetSaleTitle;
	public UILabel lblPetSaleEffect;
	public UILabel lblPetSaleRibbon;
	public UILabel lblPetSalePrice;
	public UILabel lblPetSaleOffMent;

	public UILabel lblTreasureCollection;
	public UILabel lblTreasureCollectionNote;
	
	public UILabel lblBackNote;

	/// <summary>
	/// One label per weapon row; Awake gives them thirty names in numeric order.
	/// </summary>
	public UILabel lblWeaponName1;
	public UILabel lblWeaponName2;
	public UILabel lblWeaponName3;
	public UILabel lblWeaponName4;
	public UILabel lblWeaponName5;
	public UILabel lblWeaponName6;
	public UILabel lblWeaponName7;
	public UILabel lblWeaponName8;
	public UILabel lblWeaponName9;
	public UILabel lblWeaponName10;
	public UILabel lblWeaponName11;
	public UILabel lblWeaponName12;
	public UILabel lblWeaponName13;
	public UILabel lblWeaponName14;
	public UILabel lblWeaponName15;
	public UILabel lblWeaponName16;
	public UILabel lblWeaponName17;
	public UILabel lblWeaponName18;
	public UILabel lblWeaponName19;
	public UILabel lblWeaponName20;
	public UILabel lblWeaponName21;
	public UILabel lblWeaponName22;
	public UILabel lblWeaponName23;
	public UILabel lblWeaponName24;
	public UILabel lblWeaponName25;
	public UILabel lblWeaponName26;
	public UILabel lblWeaponName27;
	public UILabel lblWeaponName28;
	public UILabel lblWeaponName29;
	public UILabel lblWeaponName30;

	/// <summary>
	/// Twenty-seven quest names, plus the automation cost header and the quest automation tag.
	/// </summary>
	public UILabel lblQuestName1;
	public UILabel lblQuestName2;
	public UILabel lblQuestName3;
	public UILabel lblQuestName4;
	public UILabel lblQuestName5;
	public UILabel lblQuestName6;
	public UILabel lblQuestName7;
	public UILabel lblQuestName8;
	public UILabel lblQuestName9;
	public UILabel lblQuestName10;
	public UILabel lblQuestName11;
	public UILabel lblQuestName12;
	public UILabel lblQuestName13;
	public UILabel lblQuestName14;
	public UILabel lblQuestName15;
	public UILabel lblQuestName16;
	public UILabel lblQuestName17;
	public UILabel lblQuestName18;
	public UILabel lblQuestName19;
	public UILabel lblQuestName20;
	public UILabel lblQuestName21;
	public UILabel lblQuestName22;
	public UILabel lblQuestName23;
	public UILabel lblQuestName24;
	public UILabel lblQuestName25;
	public UILabel lblQuestName26;
	public UILabel lblQuestName27;
	public UILabel lblQuestCategoryI;
	public UILabel lblQuestAutomationTag;

	public UILabel lblStatName1;
	public UILabel lblStatName2;
	public UILabel lblStatName3;
	public UILabel lblStatName4;
	public UILabel lblStatName5;

	/// <summary>
	/// Names 5 to 8 advertise per-level bonuses of 5, 10, 3 and 5 percent, the same factors
	/// ScenePlayItemSystem multiplies levels by, so a change to one should be matched in the other.
	/// Each name carries a line break between the item name and its effect.
	/// </summary>
	public UILabel lblItemName1;
	public UILabel lblItemName2;
	public UILabel lblItemName3;
	public UILabel lblItemName4;
	public UILabel lblItemName5;
	public UILabel lblItemName6;
	public UILabel lblItemName7;
	public UILabel lblItemName8;
	public UILabel lblItemDurationSpecial;

	/// <summary>
	/// Shop pack titles and their prices are paired by number.
	/// </summary>
	public UILabel lblGemTitle1;
	public UILabel lblGemTitle2;
	public UILabel lblGemTitle3;
	public UILabel lblGemTitle4;

	public UILabel lblGemPrice1;
	public UILabel lblGemPrice2;
	public UILabel lblGemPrice3;
	public UILabel lblGemPrice4;

	public UILabel lblGemNotice;
	public UILabel lblGemToGold;
	public UILabel lblRingToMarble;

	/// <summary>
	/// Awake writes indexes 0 to 7 of both arrays, so each needs at least eight entries.
	/// </summary>
	public UILabel[] lblSkinName;
	public UILabel[] lblSkinEffect;

	public UILabel lblCostumeName1;
	public UILabel lblCostumeName2;
	public UILabel lblCostumeName3;
	public UILabel lblCostumeName4;
	public UILabel lblCostumeName5;
	public UILabel lblCostumeName6;
	public UILabel lblCostumeName7;
	public UILabel lblCostumeName8;
	public UILabel lblCostumeName9;
	public UILabel lblCostumeName10;
	public UILabel lblCostumeName11;
	public UILabel lblCostumeName12;
	public UILabel lblCostumeName13;
	public UILabel lblCostumeName14;
	public UILabel lblCostumeName15;
	public UILabel lblCostumeName16;
	public UILabel lblCostumeName17;
	public UILabel lblCostumeName18;
	public UILabel lblCostumeName19;
	public UILabel lblCostumeName20;
	/// <summary>
	/// Caption for costume slots that are not yet available.
	/// </summary>
	public UILabel lblCostumeToBeUpdated;

	public UILabel lblRebirthTitle;
	public UILabel lblRebirthOK;
	public UILabel lblRebirthNotice;
	public UILabel lblRebirthHuntedMobsAndRewardRings;
	public UILabel lblRebirthButton;
	public UILabel lblGetDoubleRings;
	public UILabel lblWatchAd;
	public UILabel lblWatchAdNotice1;
	public UILabel lblWatchAdNotice2;
	public UILabel lblMarbleAnnouncement;
	
	/// <summary>
	/// Awake runs before any Start in the scene, so the Korean text is in place before the first
	/// frame.
	/// </summary>
	void Awake()
	{
		// Only the operating system language is checked. Any other value, including unknown
		// languages, keeps the text each label already has.
		if (Application.systemLanguage == SystemLanguage.Korean)
		{
			lblRebirth.text = "번째 인생";
			lblRewardRings.text = "환생 시 반지";
			lblStage.text = "스테이지";
			
			lblTabWeapon.text = "무기";
			lblTabQuest.text = "퀘스트";
			lblTabStat.text = "마법";
			lblTabItem.text = "아이템";
			lblTabGem.text = "상점";
			lblTabExchange.text = "플레이어";

			lblPetSaleLimited.text = "한정판";
			lblPetSaleTitle.text = "심쿵 강아지";
			lblPetSaleEffect.text = "영원히 경험치 +30%";
			lblPetSaleRibbon.text = "딱 1시간 특별 이벤트";
			lblPetSalePrice.text = "5,000원";
			lblPetSaleOffMent.text = "강아지 + 75% 할인 팩";

			lblTreasureCollection.text = "전리품 수집";
			lblTreasureCollectionNote.text = "멋지군요! 전리품을 획득하셨습니다";
			
			lblBackNote.text = "첫화면으로 돌아갑니까?";
			
			lblWeaponName1.text = "뼈다귀";
			lblWeaponName2.text = "그냥 검";
			lblWeaponName3.text = "고전 검";
			lblWeaponName4.text = "뱀 검";
			lblWeaponName5.text = "로보토 검";
			lblWeaponName6.text = "쏘쏘 검";
			lblWeaponName7.text = "로얄 소드";
			lblWeaponName8.text = "지옥도";
			lblWeaponName9.text = "도적의 검";
			lblWeaponName10.text = "티타늄단도";
			lblWeaponName11.text = "궁극 소드";
			lblWeaponName12.text = "카타리나st";
			lblWeaponName13.text = "전설의 창";
			lblWeaponName14.text = "도깨비 창";
			lblWeaponName15.text = "트윈 뿔 창";
			lblWeaponName16.text = "트런들st";
			lblWeaponName17.text = "엠카이저st";
			lblWeaponName18.text = "울집 망치";
			lblWeaponName19.text = "기본 도끼";
			lblWeaponName20.text = "튼튼 도끼";
			lblWeaponName21.text = "강철 도끼";
			lblWeaponName22.text = "듀얼 도끼";
			lblWeaponName23.text = "기사 도끼";
			lblWeaponName24.text = "왕족 도끼";
			lblWeaponName25.text = "핵펀치 봉";
			lblWeaponName26.text = "G.골리앗";
			lblWeaponName27.text = "갓 지팡이";
			lblWeaponName28.text = "죽창 전설";
			lblWeaponName29.text = "수퍼매직";
			lblWeaponName30.text = "드래곤봉";
			
			lblQuestName1.text = "물고기 얼리기";
			lblQuestName2.text = "설인을 찾아서";
			lblQuestName3.text = "돈의 맛";
			lblQuestName4.text = "위장술의 달인";
			lblQuestName5.text = "휘감는 뿌리";
			lblQuestName6.text = "강태공의 낚시법";
			lblQuestName7.text = "모든 것을 보는 눈";
			lblQuestName8.text = "죽음의 저편";
			lblQuestName9.text = "철없는 요괴";
			lblQuestName10.text = "숲의 신";
			lblQuestName11.text = "이가 탄탄";
			lblQuestName12.text = "괴상한 박귀 괴물";
			lblQuestName13.text = "달에 사는 족제비";
			lblQuestName14.text = "묘한 심해 인면어";
			lblQuestName15.text = "탐욕의 덫";
			lblQuestName16.text = "피의 계약";
			lblQuestName17.text = "드래곤의 발톱";
			lblQuestName18.text = "삼안의 악마";
			lblQuestName19.text = "주화입마";
			lblQuestName20.text = "제왕의 투구";
			lblQuestName21.text = "마왕 독대";
			lblQuestName22.text = "극한의 공포";
			lblQuestName23.text = "자아 초월";
			lblQuestName24.text = "우주의 근원";
			lblQuestName25.text = "맹독의 불로초";
			lblQuestName26.text = "최후의 만찬";
			lblQuestName27.text = "하산의 시간";
			lblQuestCategoryI.text = "자동화 비용";
			lblQuestAutomationTag.text = "퀘스트 자동화";
			
			// FindGameObjectsWithTag returns only active objects, so tagged labels under a panel
			// that is inactive at this moment are not relabelled. Unity also throws if the tag is
			// not defined in the project.
			lblAutoTag = GameObject.FindGameObjectsWithTag("AutoTag");
			
			foreach (GameObject lblAutoTagIdx in lblAutoTag)
			{
				// Every object carrying this tag must also have a UILabel. Otherwise GetComponent
				// returns null, setting text throws, and the rest of Awake is skipped.
				lblAutoTagIdx.GetComponent<UILabel>().text = "자동";
			}
			
			lblTapHere = GameObject.FindGameObjectsWithTag("TapHere");
			
			foreach (GameObject lblTapHereIdx in lblTapHere)
			{
				lblTapHereIdx.GetComponent<UILabel>().text = "돈 벌기";
			}

			// The stat tab mixes fixed and tagged labels: the magic names and the rebirth
			// description are direct fields, while the automate and upgrade captions come from
			// tags.
			lblStatName1.text = "냉기 폭풍";
			lblStatName2.text = "화염 추락";
			lblStatName3.text = "에너지 빔";
			lblStatName4.text = "마른 번개";
			// The fifth entry is multi-line text built with \n escapes, including a blank line,
			// and its last line states the stage-100 requirement.
			lblStatName5.text = "죽음을 두려워 말라!\n다시 태어나면 더욱 더 강해지리라!\n\n※ 조건: 스테이지 100 이상";

			lblStatAuto = GameObject.FindGameObjectsWithTag("StatAuto");
			foreach (GameObject lblStatAutoIdx in lblStatAuto)
			{
				lblStatAutoIdx.GetComponent<UILabel>().text = "영원히 자동화";
			}
			
			lblStatUpgrade = GameObject.FindGameObjectsWithTag("StatUpgrade");
			foreach (GameObject lblStatUpgradeIdx in lblStatUpgrade)
			{
				lblStatUpgradeIdx.GetComponent<UILabel>().text = "마법 강화";
			}

			lblItemName1.text = "내꿈은 백만장자\n퀘스트 골드 3배";
			lblItemName2.text = "피땀흘린 수련\n공격력 10배";
			lblItemName3.text = "드래곤 부스트\n모든 진행속도 2배";
			lblItemName4.text = "신의 한 수\n주문력 10배";
			lblItemName5.text = "괴력의 사나이\n공격력 +5%";
			lblItemName6.text = "기습적 공격\n치명타 피해 +10%";
			lblItemName7.text = "누누 펀치\n치명타 확률 +3%";
			lblItemName8.text = "위대한 마법사\n주문력 +5%";

			// Every tagged duration label gets the same text, so all ordinary timed items show one
			// duration; the special item uses its own label, set just after the loop.
			lblItemDuration = GameObject.FindGameObjectsWithTag("Duration");
			foreach (GameObject lblItemDurationIdx in lblItemDuration)
			{
				lblItemDurationIdx.GetComponent<UILabel>().text = "지속시간: 60초";
			}
			lblItemDurationSpecial.text = "지속시간: 5분";
			
			// All labels tagged Permanent get the same short prefix caption.
			lblItemPermanent = GameObject.FindGameObjectsWithTag("Permanent");
			foreach (GameObject lblItemPermanentIdx in lblItemPermanent)
			{
				lblItemPermanentIdx.GetComponent<UILabel>().text = "현재:";
			}

			lblGemTitle1.text = "입문자 팩";
			lblGemTitle2.text = "루비 + 반지";
			lblGemTitle3.text = "루비 + 구슬";
			lblGemTitle4.text = "수퍼 VIP";
			
			// The prices are literal strings in won and are written only here.
			lblGemPrice1.text = "2,000원";
			lblGemPrice2.text = "5,000원";
			lblGemPrice3.text = "5,000원";
			lblGemPrice4.text = "10,000원";

			lblGemNotice.text = "출시기념 +50% 보너스";
			lblGemToGold.text = "골드 환전";
			lblRingToMarble.text = "구슬 환전";
			
			lblSkinName[0].text = "리치골드 마법사 모자";
			lblSkinName[1].text = "오렌지 암살자";
			lblSkinName[2].text = "엘프족 에피";
			lblSkinName[3].text = "대장부 여전사";
			lblSkinName[4].text = "친위기사 제이제이";
			lblSkinName[5].text = "천사와 악마의 혼혈아";
			lblSkinName[6].text = "대마법사 룰루";
			lblSkinName[7].text = "여린 왕자의 귀환";

			lblSkinEffect[0].text = "몬스터 사냥 골드 +10%";
			lblSkinEffect[1].text = "반지 드랍 확률 +10%";
			lblSkinEffect[2].text = "퀘스트 강화 비용 -10%";
			lblSkinEffect[3].text = "무기 강화 비용 -10%";
			lblSkinEffect[4].text = "환생 반지 수 +10%";
			lblSkinEffect[5].text = "전리품 루비 획득량 +10%";
			lblSkinEffect[6].text = "몬스터 체력 -10%";
			lblSkinEffect[7].text = "축하합니다!! ^ㅡ^";
			
			// The Owned and Unlock captions follow the same tag pattern, so every owned marker
			// shares one text and every wear button shares another.
			lblOwned = GameObject.FindGameObjectsWithTag("Owned");
			foreach (GameObject lblOwnedIdx in lblOwned)
			{
				lblOwnedIdx.GetComponent<UILabel>().text = "보유중";
			}

			lblCostumeName1.text = "천으로 만든 로브";
			lblCostumeName2.text = "실크로 만든 로브";
			lblCostumeName3.text = "최고급 다스타";
			lblCostumeName4.text = "금속 기사 헬멧";
			lblCostumeName5.text = "초합금 사령관 헬멧";
			lblCostumeName6.text = "기본 수제화 부츠";
			lblCostumeName7.text = "금속 보호대 부츠";
			lblCostumeName8.text = "피터팬의 그린 부츠";
			lblCostumeName9.text = "귀족 티타늄 부츠";
			lblCostumeName10.text = "왕족 플레티넘 부츠";
			lblCostumeName11.text = "브라운 면 상의";
			lblCostumeName12.text = "고탄력 더플 상의";
			lblCostumeName13.text = "친위대 상의";
			lblCostumeName14.text = "스타일 귀족 상의";
			lblCostumeName15.text = "왕족 갑옷 상의";
			lblCostumeName16.text = "브라운 솜털 바지";
			lblCostumeName17.text = "도마뱀 가죽 바지";
			lblCostumeName18.text = "피터팬 라텍스 바지";
			lblCostumeName19.text = "고철 장군 바지";
			lblCostumeName20.text = "왕족 사파이어 바지";
			lblCostumeToBeUpdated.text = "(준비중)";
			
			lblUnlock = GameObject.FindGameObjectsWithTag("Unlock");
			foreach (GameObject lblUnlockIdx in lblUnlock)
			{
				lblUnlockIdx.GetComponent<UILabel>().text = "착용하기";
			}

			lblRebirthOK.text = "환생하기";
			lblRebirthTitle.text = "환생";
			// One string with \n breaks. It lists what survives rebirth and mentions a
			// three-minute boost; that boost is text only and is not applied by this class.
			lblRebirthNotice.text = "환생 시 루비, 반지, 구슬, 업적을 제외한\n모든 데이터가 초기화됩니다.\n\n대신 사냥한 수에 비례하여 반지를 얻을 수 있으니,\n이 반지로 더 강력해진 삶을 시작하세요.\n또한, 3분간 드래곤 부스트가 활성화됩니다.";
			lblRebirthHuntedMobsAndRewardRings.text = "사냥한 몬스터 수:\n보상 반지 개수:";
			lblRebirthButton.text = "환생";
			lblGetDoubleRings.text = "반지 두배로 얻기";
			lblWatchAd.text = "광고 보기";
			lblWatchAdNotice1.text = "개발자에게 큰 힘이 됩니다 ^_^";
			lblWatchAdNotice2.text = "광고를 시청하고 구슬 +5 받기";
			lblMarbleAnnouncement.text = "부탁말씀\n\n\n\n광고 시청은 개발자에게 큰 힘이 됩니다 ^-^";
		}
	}
}
