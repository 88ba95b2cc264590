/*
 * Drives one skill shop row: SkillInit reads the saved level of the skill picked by index, fills
 * the level, description and cost texts, and sets the cost field. The per-frame button check and
 * the purchase handler both read that field, so SkillInit runs in Start before either.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Numerics;

public class ContentSkill : MonoBehaviour
{
		public Text levelText;
		public Text discText;
		public Text costText;
		public GameObject levelUpButton;
		public GameObject skillButton;
		public int index;
		public int maxLevel;
		BigInteger cost;
		private BigInteger kiso_cost = new BigInteger("65");

		void Awake ()
		{

		}

		// Use this for initialization
		void Start ()
		{
				SkillInit ();

		}

		// Update is called once per frame
		void Update ()
		{
				CheckSkillButton ();
		}

		/// <summary>
		/// Returns 0 at level 0; otherwise starts at 65 and multiplies by 65 once per level, so
		/// level 1 gives 4225 and level 2 gives 274625. BigInteger keeps high levels from
		/// overflowing.
		/// </summary>
		BigInteger CalcCost (int level)
		{
				BigInteger cost = kiso_cost;

				if (level == 0) {
						cost = 0;
						return cost;
				}

				for( int i = 0; i < level; i++ ) {
						cost *= kiso_cost;
				}
			
				return cost;
		}

		public void SkillInit ()
		{
				levelText.text = "Lv." + SavableSingleton<SaveData>.Instance.skillDataList [index].skillLevel;
				int level = SavableSingleton<SaveData>.Instance.skillDataList [index].skillLevel;

				if (index == 0) {
						if (Application.systemLanguage == SystemLanguage.Japanese) {
								discText.text = "一定時間、獲得できるゴールドを" + SavableSingleton<SaveData>.Instance.skillDataList [0].skillLevel * 10 + "%アップする。";
						} else {
								discText.text = "A certain period of time , to increase the gold that can be acquired .";
						}

						// Skills 0 to 2 add a fixed base to the curve, e.g. skill 0 costs 30000 at
						// level 0 and 34225 at level 1; skill 3 costs a flat 500.
						cost = CalcCost (level) + 30000;
				} else if (index == 1) {
			
						if (Application.systemLanguage == SystemLanguage.Japanese) {
								discText.text = "一定時間、全キャラの能力を" + SavableSingleton<SaveData>.Instance.skillDataList [1].skillLevel * 10 + "%アップする。";
						} else {
								discText.text = "A certain period of time , I will up the capacity of all warriors .";
						}

						cost = CalcCost (level) + 500000;

				} else if (index == 2) {
			
						if (Application.systemLanguage == SystemLanguage.Japanese) {
								discText.text = "モンスターを召喚する。";
						} else {
								discText.text = "Summon the monster .";
						}
			
						cost = CalcCost (level) + 7770000;
				} else if (index == 3) {

						if (Application.systemLanguage == SystemLanguage.Japanese) {
								discText.text = "休憩をはさみオーブを獲得する。";
						} else {
								discText.text = "Win the orb scissors a break .";
						}

						cost = 500;
				}
				costText.text = DamageText.DamageTextChanger (cost);

				// A maxLevel of -1 means no cap; otherwise the button hides only once the level is
				// above maxLevel.
				if (SavableSingleton<SaveData>.Instance.skillDataList [index].skillLevel > maxLevel && maxLevel != -1) {
			
						levelUpButton.SetActive (false);
						levelText.text = "Lv.MAX";
				}
							
		}

		void CheckSkillButton ()
		{
				if (SavableSingleton<SaveData>.Instance.gold < cost) {
						levelUpButton.GetComponent<Button> ().interactable = false;
				} else {
						levelUpButton.GetComponent<Button> ().interactable = true;
				}
		}

		public void SkillLevelUpButton ()
		{
				SoundManager.Instance.PlaySE (2);
				SavableSingleton<SaveData>.Instance.skillDataList [index].skillLevel++;
				// cost still holds the price for the old level here; SkillInit below replaces it
				// with the new level's price, so this order must stay.
				Header.AddGold (-cost);
				SkillInit ();

				// Level 1 means the skill was just unlocked, so its skill button is set up once.
				if (SavableSingleton<SaveData>.Instance.skillDataList [index].skillLevel == 1) {
						skillButton.GetComponent<SkillButton> ().SkillOpenInit ();
				}

				// The next Update re-enables this if gold still covers the new cost.
				levelUpButton.GetComponent<Button> ().interactable = false;

				if (SavableSingleton<SaveData>.Instance.skillDataList [index].skillLevel > maxLevel && maxLevel != -1) {
			
						levelUpButton.SetActive (false);
						levelText.text = "Lv.MAX";
				}
		}
}
