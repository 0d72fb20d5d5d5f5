/*
 * Shows the pre-match screen, which pairs the player's picture and name with a randomly chosen
 * opponent avatar, then plays a bet-collection animation and loads the Pool scene. Start picks
 * GameData.Inst.OppPic and loads both icons. ShowIcon reveals the two player panels.
 * BatCutAnimation runs two coroutines that fly bat prefabs toward the VS label, and each coroutine
 * ends by scheduling StartMatch. Profile events keep the user icon current while the object is
 * enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bet_Collection : MonoBehaviour {

	public static Bet_Collection Inst;

	[SerializeField] IMGLoader UserIconLoader;
	[SerializeField] IMGLoader OppIconLoader;

	[SerializeField] Image UserBatIcon;
	[SerializeField] Image OppBatIcon;

	[SerializeField] Text UserBatTxt;
	[SerializeField] Text OppBatTxt;

	[SerializeField] GameObject VSLbl;

	[SerializeField] Text UserName_Txt;
	[SerializeField] Text OppName_Txt;

	[SerializeField] RectTransform batCutAnimParent;

	[SerializeField] RectTransform CurrentUser;
	[SerializeField] RectTransform OppUser;

	internal RectTransform _rectTrans;
	bool canAnim = true;

	void Awake()
	{
		Inst = this;
		_rectTrans = this.gameObject.GetComponent<RectTransform>();
	}

	/// <summary>
	/// These subscriptions are paired with the removals in OnDisable, so a disabled screen is no
	/// longer called by the static events.
	/// </summary>
	void OnEnable()
	{
		PoolEventManager.OnUpdateProfile += UpdateProfile;
		PoolEventManager.OnUpdateName += UpdateName;
		PoolEventManager.OnUpdateUserIcon += UpdateUserIcon;
	}

	void OnDisable()
	{
		PoolEventManager.OnUpdateProfile -= UpdateProfile;
		PoolEventManager.OnUpdateName -= UpdateName;
		PoolEventManager.OnUpdateUserIcon -= UpdateUserIcon;
	}

	void UpdateUserIcon(Sprite icon)
	{
		UserIconLoader.LoadIMG(icon);
	}

	void UpdateProfile(string pp)
	{
		UserIconLoader.LoadIMG(Resources.Load<Sprite>(pp));
	}

	void UpdateName(string name)
	{

	}

	void Start()
	{

		// The integer Random.Range excludes its upper bound, so the avatar index is 3 to 19. If
		// that sprite equals the player's own resource sprite, the index moves down by one, so 7
		// becomes 6 and the two pictures differ.
		int random = Random.Range(3, 20);
		Sprite sp1 = Resources.Load<Sprite>("Useravtar/" + random);

		if (sp1.Equals(Resources.Load<Sprite>(PlayerPrefs.GetString("UserProfile"))))
		{
			if (random.Equals(0)) { random++; }
			else { random--; }
			GameData.Inst.OppPic = Resources.Load<Sprite>("Useravtar/" + random);
		}
		else
		{
			GameData.Inst.OppPic = Resources.Load<Sprite>("Useravtar/" + random);
		}

		// "false" means the profile is a resource path. Any other value means a gallery picture
		// saved as testTexture.png in persistentDataPath, which is decoded into a sprite. If that
		// file is absent, no user icon is loaded.
		string isTrue = PlayerPrefs.GetString("IsPickFromGallery");
		if (isTrue.Equals("false"))
		{
			UserIconLoader.LoadIMG(Resources.Load<Sprite>(PlayerPrefs.GetString("UserProfile")));
		}
		else
		{   // picture has been save in app
			if (System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "testTexture.png")))
			{
				byte[] texBytes = System.IO.File.ReadAllBytes(System.IO.Path.Combine(Application.persistentDataPath, "testTexture.png"));

				// LoadImage resizes the texture to the decoded image, so 8x8 is only a starting
				// size.
				Texture2D texture = new Texture2D(8, 8);
				texture.LoadImage(texBytes);

				Rect rec = new Rect(0, 0, texture.width, texture.height);

				Sprite spriteToUse = Sprite.Create(texture, rec, new Vector2(0.5f, 0.5f));

				UserIconLoader.LoadIMG(spriteToUse);
			}
		}

		OppIconLoader.LoadIMG(GameData.Inst.OppPic);
	}

	internal void BatCutAnimation()
	{
		StartCoroutine(BatCollectAnimation(UserBatTxt.transform.position));
		StartCoroutine(BatCollectAnimation(OppBatTxt.transform.position));
	}

	IEnumerator BatCollectAnimation(Vector3 pos)
	{
		SoundManager.Inst.PlayingSound(4);
		Vector3 target = VSLbl.transform.position;
		// c is decremented before the check, so the loop spawns 19 bats 0.1 seconds apart, about
		// 1.9 seconds in all. StartMatch is invoked 2 seconds after the loop ends.
		int c = 20;
		while (true)
		{
			c--;
			if (c <= 0) { break; }

			RectTransform bat = Instantiate(DashBoard.Inst.BatPrefb);
			bat.SetParent(batCutAnimParent, false);

			// Each bat pops in, eases toward the VS label over one second and shrinks to zero
			// after half a second, so it vanishes before it arrives.
			iTween.ScaleTo(bat.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.1f, "easetype", iTween.EaseType.easeOutElastic));

			bat.position = pos;
			iTween.MoveTo(bat.gameObject, iTween.Hash("position", target, "time", 1f, "easetype", iTween.EaseType.easeOutExpo));
			iTween.ScaleTo(bat.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.2f, "delay", 0.5f));

			yield return new WaitForSeconds(0.1f);
		}
		Invoke("StartMatch", 2f);
	}

	void StartMatch()
	{
		SceneManager.LoadScene("Pool");
	}

	internal void ShowIcon()
	{
		CurrentUser.localScale = Vector3.one;
		OppUser.localScale = Vector3.one;

		UserName_Txt.text = PlayerPrefs.GetString("UserName").ToString();
		OppName_Txt.text = GameData.Inst.OppName;
	}

	void Update()
	{

	}

}
