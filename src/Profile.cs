/*
 * Start fills the name field from PlayerPrefs, builds one avatar cell per entry of GameData's user
 * pictures and shows either the avatar saved in UserProfile or the saved photo. Picking an avatar,
 * a gallery photo or saving a name writes PlayerPrefs and tells PoolEventManager, so other screens
 * follow. A photo arrives through AndroidNativeAccessor's event, which is subscribed only while
 * this screen is enabled. Close hands back to the dashboard and destroys this instance.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The profile screen: the player's name, one of the avatars, or on Android a photo from the
/// gallery or camera, kept in testTexture.png.
/// </summary>
public class Profile : MonoBehaviour {

	public static Profile Inst;

	public InputField NameInput;
	public IMGLoader ProfilePic;
	public RectTransform AvtarContent;

	void Awake()
	{
		// Inst always points at the profile screen that woke last; AvtarCell and other scripts
		// reach this screen through it.
		Inst = this;
	}

	void OnEnable()
	{
		AndroidNativeAccessor.OnPickPhotoFromGallery += OnPickPhoto;
	}

	void OnDisable()
	{
		AndroidNativeAccessor.OnPickPhotoFromGallery -= OnPickPhoto;
	}

	void Start()
	{
		NameInput.text = PlayerPrefs.GetString("UserName");
		for (int i = 0; i < GameData.Inst.User_ProfilePic.Count; i++)
		{
			// The prefab must carry an AvtarCell, or GetComponent gives null and the next line
			// throws; Menu adds one to it.
			var cell = Instantiate(UI_Header.Inst.Avtar_prefab).GetComponent<AvtarCell>();
			cell.transform.SetParent(AvtarContent, false);
			cell.GetComponent<Image>().sprite = GameData.Inst.User_ProfilePic[i];
			// The index is the cell's position in User_ProfilePic, the same number SelectAvtar
			// writes into the "Useravtar/" path.
			cell.Index = i;
			cell.name = i.ToString();
		}
		// Only the exact text "false" selects the Resources avatar; any other stored value makes
		// Start read the photo file.
		if (PlayerPrefs.GetString("IsPickFromGallery").Equals("false"))
			ProfilePic.LoadIMG(Resources.Load<Sprite>(PlayerPrefs.GetString("UserProfile")));
		else
			ProfilePic.LoadIMG(SavedPhoto());
	}

	Sprite SavedPhoto()
	{
		// The 8 by 8 size is only a start: LoadImage resizes the texture to the decoded picture,
		// so the Rect below uses the real width and height.
		Texture2D texture = new Texture2D(8, 8);
		texture.LoadImage(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "testTexture.png")));
		return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
	}

	void OnPickPhoto(string filePath)
	{
		// Overwrite is on, so each new pick replaces the one photo file that SavedPhoto reads.
		File.Copy(filePath, Path.Combine(Application.persistentDataPath, "testTexture.png"), true);
		PlayerPrefs.SetString("IsPickFromGallery", "true");
		Sprite photo = SavedPhoto();
		ProfilePic.LoadIMG(photo);
		PoolEventManager.UpdateUserIcon(photo);
	}

	internal void SelectAvtar(int index)
	{
		SoundManager.Inst.PlaySFX(0);
		PlayerPrefs.SetString("UserProfile", "Useravtar/" + index);
		PlayerPrefs.SetString("IsPickFromGallery", "false");
		ProfilePic.LoadIMG(GameData.Inst.User_ProfilePic[index]);
		PoolEventManager.UpdateProfile("Useravtar/" + index);
	}

	/// <summary>
	/// "save" keeps a name of 4 to 10 characters, "gallery" and "camera" open the device's picker
	/// (Android only), "close" goes back to the menu.
	/// </summary>
	public void OnButtonClick(string name)
	{
		SoundManager.Inst.PlaySFX(0);
		switch (name)
		{
			case "save":
				string userName = NameInput.text;
				// A name of 3 characters, or of 11, shows the alert and keeps the old name;
				// "Player" (6) is saved.
				if (userName.Length < 4 || userName.Length > 10)
				{
					UI_Header.Inst.ShowConformationMessage(AlertType.NameValidation);
					break;
				}
				PlayerPrefs.SetString("UserName", userName);
				GameData.Inst.UserName = userName;
				PoolEventManager.UpdateName(userName);
				break;
			case "gallery":
				AndroidNativeAccessor.Inst.OnGalleryOpen();
				break;
			case "camera":
				AndroidNativeAccessor.Inst.OnCameraOpen();
				break;
			case "close":
				UI_Header.Inst.SetHeader(1);
				DashBoard.Inst.LoadScreen();
				Destroy(gameObject);
				break;
		}
	}
}
