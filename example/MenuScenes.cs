// The Splash and Menu scenes, as the engine's scene files would hold them: each script with the
// inspector fields it reads; screens, cells, the alert box and the stake coin under the inactive
// prefab root. Art and sound are blank placeholders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
    static void Splash()
    {
        var canvas = Kit.Rect("Canvas", null);
        var splash = Kit.Ui("Splash", canvas, typeof(global::Splash)).GetComponent<global::Splash>();
        var logo = Kit.Image("Logo", canvas);
        var icon = Kit.Image("LogoIcon", canvas);
        // The icon starts at scale zero, so Show, which skips objects whose world scale is zero,
        // leaves it out until something scales it up.
        icon.transform.localScale = Vector3.zero;
        Kit.Set(splash, "Logo", logo.transform);
        Kit.Set(splash, "LogoIcon", icon.transform);
        Kit.Set(splash, "target", Kit.Image("Background", canvas));
        Kit.Set(splash, "ImgLogo", logo);
        Kit.Set(splash, "ImgLogoIcon", icon);
        Kit.Set(splash, "div", Kit.Image("Div", canvas));

        // GameData keeps its object across loads, so GC and the SoundManager share it.
        var data = Kit.Go("GameData", null, typeof(SoundManager), typeof(GameData), typeof(GC));
        var sound = data.GetComponent<SoundManager>();
        foreach (var s in new[] { "BGAudio", "SFXAudio", "PlayingAudio", "CueAudio", "PotAudio", "BallsAudio" })
            Kit.Set(sound, s, Kit.Go(s, data.transform, typeof(AudioSource)).GetComponent<AudioSource>());
        // Each pair names a clip array field and its length: ("Playing", 5) loads Playing0 to
        // Playing4 into the field Playing.
        foreach (var c in new[] { ("BG", 1), ("SFX", 1), ("Playing", 5), ("Cue", 2), ("Balls", 1), ("Pot", 1) })
            Kit.Set(sound, c.Item1, Enumerable.Range(0, c.Item2).Select(i => Resources.Load<AudioClip>(c.Item1 + i)).ToArray());
        var gd = data.GetComponent<GameData>();
        // Profile builds one avatar cell per entry of User_ProfilePic, so this count of 20 sets
        // how many avatars the player can pick.
        gd.Opp_ProfilePic = Kit.Sprites("Useravtar/", 20).ToList();
        gd.User_ProfilePic = Kit.Sprites("Useravtar/", 20).ToList();
        gd.BetIcons_Sprite = Kit.Sprites("BetIcon", 6);
        gd.OppPic = Kit.Sprite("Useravtar/3");
        gd.UserPic = Kit.Sprite("Useravtar/2");
        // Notifications get a root object of their own, outside the canvas.
        Kit.Go("LocalNotificationController", null, typeof(LocalNotificationController));
    }

    /// <summary>
    /// Builds the menu: the dashboard and its header, the hidden exit box, then the screen prefabs
    /// the header opens and the root objects of the platform services.
    /// </summary>
    static void Menu()
    {
        Kit.NewScene();
        var canvas = Kit.Rect("Canvas", null);
        var dash = Kit.Ui("DashBoard", canvas, typeof(DashBoard)).GetComponent<DashBoard>();
        var header = Kit.Ui("Header", canvas, typeof(UI_Header)).GetComponent<UI_Header>();
        ((RectTransform)header.transform).anchoredPosition = new Vector2(0, -100);
        // Kit.Set fills the DashBoard field of that name; the avatar carries both an Image and an
        // IMGLoader, as Show reports pictures only for objects with an IMGLoader.
        Kit.Set(dash, "Header_profile", Kit.Ui("Avatar", header.transform, typeof(Image), typeof(IMGLoader)).GetComponent<IMGLoader>());
        Kit.Set(dash, "Header_CoinTxt", Kit.Text("Coins", header.transform));
        Kit.Set(dash, "Header_UserNameTxt", Kit.Text("UserName", header.transform));
        header.watchVideo_Btn = Kit.Button("WatchVideo", header.transform);
        dash.AlertBox = Kit.Rect("ExitBox", canvas);
        // At scale zero the exit box stays out of Show's output until something scales it up.
        dash.AlertBox.localScale = Vector3.zero;
        Kit.Text("Title", dash.AlertBox, "Exit");
        Kit.Text("Msg", dash.AlertBox, "Do you want to exit?");
        // The stake coin lives under Kit.Prefabs, the inactive prefab root, so it never shows
        // until copied.
        dash.BatPrefb = Kit.Rect("Coin", Kit.Prefabs, typeof(Image), typeof(Destroy_Self));

        // Screens lists the children of _rectCanvas, so screens placed under this canvas are the
        // ones the show command reports with their scale.
        header._rectCanvas = canvas;
        header._rectMenu = (RectTransform)dash.transform;
        // AlertLayer is a root of its own, apart from the menu canvas.
        header._rectUI = Kit.Rect("AlertLayer", null);
        header.BetCoin_PreFabe = BetScreen();
        header.Settings_PreFabe = SettingsScreen();
        header.Store_prefab = StoreScreen();
        header.ProfileScreen_prefab = ProfileScreen();
        header.Avtar_prefab = Kit.Button("AvtarCell", Kit.Prefabs).gameObject;
        // Profile.Start asks each copy of this prefab for an AvtarCell, so the component has to be
        // on the prefab itself.
        header.Avtar_prefab.AddComponent<AvtarCell>();
        header.HelpPrebf = Kit.Ui("Help", Kit.Prefabs, typeof(Help));
        header.BusyFrndAlertPrefb = AlertBox();
        BetCollection(canvas);
        Customization(canvas);
        // Each service is a root object named after its type, such as "InAppPurchase", with that
        // script on it.
        foreach (var t in new[] { typeof(RewardedVideoAds), typeof(InAppPurchase), typeof(AdMobAdsManager), typeof(AndroidNativeAccessor), typeof(LocalNotificationControllerAndroid), typeof(Test) })
            Kit.Go(t.Name, null, t);
    }

    static GameObject BetScreen()
    {
        // The stake cell's Tilt image starts disabled, so a copied cell shows no tilt until its
        // script enables it.
        var cell = Kit.Button("BetCell", Kit.Prefabs).gameObject.AddComponent<BetCoinCell>();
        cell.Icon = Kit.Image("Icon", cell.transform);
        cell.coinTxt = Kit.Text("Stake", cell.transform);
        cell.Tilt = Kit.Image("Tilt", cell.transform);
        cell.Tilt.enabled = false;
        var bet = Kit.Ui("BetCoin", Kit.Prefabs, typeof(BetCoin_Controller)).GetComponent<BetCoin_Controller>();
        bet._scrollRect = Kit.Ui("Scroll", bet.transform, typeof(ScrollRect)).GetComponent<ScrollRect>();
        // Both rows sit under the scroll rect, so the stake cells placed in them scroll together.
        bet.Row1 = Kit.Rect("Row1", bet._scrollRect.transform);
        bet.Row2 = Kit.Rect("Row2", bet._scrollRect.transform);
        bet.coinTxt = Kit.Text("Balance", bet.transform);
        bet.betCoinsCellPrefb = cell;
        return bet.gameObject;
    }

    static GameObject SettingsScreen()
    {
        var s = Kit.Ui("Settings", Kit.Prefabs, typeof(Settings)).GetComponent<Settings>();
        // Each of the two sprite fields gets two sprites from Kit.Sprites.
        s.SoundSprites = Kit.Sprites("Sound", 2);
        s.NotiSprites = Kit.Sprites("Notification", 2);
        s.btnSoundTxt = Kit.Text("Sound", s.transform);
        s.btnNotiTxt = Kit.Text("Notification", s.transform);
        s.SoundIcon = Kit.Image("SoundIcon", s.transform);
        s.NotificIcon = Kit.Image("NotificationIcon", s.transform);
        return s.gameObject;
    }

    static GameObject ProfileScreen()
    {
        var p = Kit.Ui("Profile", Kit.Prefabs, typeof(Profile)).GetComponent<Profile>();
        // The name field is the only InputField in the Profile prefab; the host's type command
        // writes into the first active InputField it finds.
        p.NameInput = Kit.Ui("Name", p.transform, typeof(InputField)).GetComponent<InputField>();
        p.ProfilePic = Kit.Ui("ProfilePic", p.transform, typeof(Image), typeof(IMGLoader)).GetComponent<IMGLoader>();
        // AvtarContent is the parent that Profile.Start puts each avatar cell under.
        p.AvtarContent = Kit.Rect("Avatars", p.transform);
        return p.gameObject;
    }

    static GameObject StoreScreen()
    {
        var store = Kit.Ui("Store", Kit.Prefabs, typeof(Store)).GetComponent<Store>();
        Kit.Set(store, "contentRect", Kit.Rect("Content", store.transform));
        // The lower and upper store cells are two separate prefabs built the same way, with an
        // icon, a coin value and a price text.
        Kit.Set(store, "StoreCellLower", StoreCellPrefab("StoreCellLower"));
        Kit.Set(store, "StoreCellUpper", StoreCellPrefab("StoreCellUpper"));
        Kit.Set(store, "BatIcons", Kit.Sprites("StoreIcon", 3));
        return store.gameObject;
    }

    static StoreCell StoreCellPrefab(string name)
    {
        var cell = Kit.Button(name, Kit.Prefabs).gameObject.AddComponent<StoreCell>();
        cell.Icon = Kit.Image("Icon", cell.transform);
        cell.ValTxt = Kit.Text("Coins", cell.transform);
        cell.PriseTxt = Kit.Text("Price", cell.transform);
        return cell;
    }

    static BusyAlertBox AlertBox()
    {
        // Show prints the box from Title, Msg and the active ones among OkBtn, CloseBtn and
        // BuyNow, so all five must be set.
        var box = Kit.Ui("AlertBox", Kit.Prefabs, typeof(BusyAlertBox)).GetComponent<BusyAlertBox>();
        box.Title = Kit.Text("Title", box.transform);
        box.Msg = Kit.Text("Msg", box.transform);
        box.OkBtn = Kit.Button("Ok", box.transform).gameObject;
        box.CloseBtn = Kit.Button("Close", box.transform).gameObject;
        box.BuyNow = Kit.Button("BuyNow", box.transform).gameObject;
        return box;
    }

    /// <summary>The versus screen, scaled to zero until a stake is picked.</summary>
    static void BetCollection(Transform canvas)
    {
        var bc = Kit.Ui("Bet_Collection", canvas, typeof(Bet_Collection)).GetComponent<Bet_Collection>();
        bc.transform.localScale = Vector3.zero;
        foreach (var side in new[] { "User", "Opp" })
        {
            // For "User" the rect is CurrentUser and the fields set are CurrentUser,
            // UserIconLoader, UserBatIcon, UserBatTxt and UserName_Txt; for "Opp" they are
            // OppUser, OppIconLoader and so on.
            var r = Kit.Rect(side == "User" ? "CurrentUser" : "OppUser", bc.transform);
            // Each side also starts at scale zero, inside a parent that is itself at zero.
            r.localScale = Vector3.zero;
            Kit.Set(bc, r.name, r);
            Kit.Set(bc, side + "IconLoader", Kit.Ui(side + "Icon", r, typeof(Image), typeof(IMGLoader)).GetComponent<IMGLoader>());
            Kit.Set(bc, side + "BatIcon", Kit.Image(side + "BatIcon", r));
            Kit.Set(bc, side + "BatTxt", Kit.Text(side + "Bat", r));
            Kit.Set(bc, side + "Name_Txt", Kit.Text(side + "Name", r));
        }
        // VSLbl takes the GameObject, not the Text component.
        Kit.Set(bc, "VSLbl", Kit.Text("VS", bc.transform, "VS").gameObject);
        Kit.Set(bc, "batCutAnimParent", Kit.Rect("CoinLayer", bc.transform));
    }

    /// <summary>The table and cue screen with its cell prefab and 3D preview, scaled to zero until
    /// opened.</summary>
    static void Customization(Transform canvas)
    {
        var cell = Kit.Button("PattenCell", Kit.Prefabs).gameObject.AddComponent<PattenCell>();
        // The Button that Kit.Button made is read back, so _button and the cell's click target are
        // the same component.
        cell._button = cell.GetComponent<Button>();
        cell.table_racketImage = Kit.Image("Image", cell.transform);
        cell.idSmall = Kit.Text("Code", cell.transform);
        cell.id = Kit.Text("Id", cell.transform);
        cell.PriseObj = Kit.Ui("PriceTag", cell.transform);
        cell.priseTxt = Kit.Text("Price", cell.PriseObj.transform);

        var pc = Kit.Ui("PlayerCustomization", canvas, typeof(PlayerCustomization)).GetComponent<PlayerCustomization>();
        pc.transform.localScale = Vector3.zero;
        // The same counts are used below for the sprites: 30 tables and 21 cues, so a material and
        // a sprite share each index from 0 up.
        pc.TableMaterial = Enumerable.Range(0, 30).Select(i => new Material { name = "Table" + i }).ToList();
        pc.StickMaterial = Enumerable.Range(0, 21).Select(i => new Material { name = "Cue" + i }).ToList();
        Kit.Set(pc, "tableimage", Kit.Sprites("Table", 30));
        Kit.Set(pc, "stickimage", Kit.Sprites("Cue", 21));
        Kit.Set(pc, "coinsTxt", Kit.Text("Balance", pc.transform));
        pc.tableBtn = Kit.Button("Tables", pc.transform);
        pc.stickBtn = Kit.Button("Cues", pc.transform);
        // Options holds the two tab images in order: tables first, cues second.
        Kit.Set(pc, "Options", new[] { pc.tableBtn.GetComponent<Image>(), pc.stickBtn.GetComponent<Image>() });
        pc.BuyBtn = Kit.Button("Buy", pc.transform);
        pc.SaveBtn = Kit.Button("Save", pc.transform);
        pc.CloseBtn = Kit.Button("Close", pc.transform);
        pc.scroll_rect = Kit.Ui("Scroll", pc.transform, typeof(ScrollRect)).GetComponent<ScrollRect>();
        // The scroll content gets a GridLayoutGroup, and that same content rect is set as both
        // layoutvalue and parent, so copied cells are laid out by that grid.
        pc.scroll_rect.content = Kit.Rect("Content", pc.scroll_rect.transform, typeof(GridLayoutGroup));
        Kit.Set(pc, "layoutvalue", pc.scroll_rect.content.GetComponent<GridLayoutGroup>());
        Kit.Set(pc, "parent", pc.scroll_rect.content);
        Kit.Set(pc, "_patternCell", cell);
        // The seven preview objects are children of PlayerCustomization, which is what makes Show
        // list their materials as preview lines.
        foreach (var m in new[] { "Table_Mat", "Grill_Mat", "Stick1_Mat", "Stick2_Mat", "Stick3_Mat", "Stick4_Mat", "Stick5_Mat" })
            Kit.Set(pc, m, Kit.Go(m, pc.transform, typeof(MeshRenderer)));
    }

    /// <summary>The screens under the menu's canvas.</summary>
    internal static IEnumerable<GameObject> Screens()
    {
        // Before Menu has built the header, as in the Splash scene, there are no screens to list.
        if (UI_Header.Inst == null) yield break;
        // Only direct children count: in Menu these are DashBoard, Header, ExitBox, Bet_Collection
        // and PlayerCustomization.
        foreach (Transform t in UI_Header.Inst._rectCanvas) yield return t.gameObject;
    }
}
