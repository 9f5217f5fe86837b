// The scenes that the example plays, built as the engine would load them (see Build.cs).
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The camera, the "BG" music and the "BGScreen" effects are built first. CatDo, QuanAo and
    /// Money start with the same three objects.
    /// </summary>
    public static void Home()
    {
        Build.Camera();
        Build.Music();
        Build.Effects();

        var play = Build.Obj("BtPlay", 0, -1);
        Build.Renderer(play);
        Build.Box(play, 2, 1);
        // BtPlay gets its own AudioSource loaded with a 0.2 s click clip, and an Animator that
        // starts disabled.
        play.AddComponent<AudioSource>().clip = Build.Clip("click", 0.2f);
        Build.Animator(play, false);
        // The "EffectPlay" child is built hidden, and that same object is handed to BtPlay as its
        // effect.
        play.AddComponent<BtPlay>().effect = Build.Hidden(Build.Obj("EffectPlay", 0, 0, play));

        // BtSound carries SoundSetting and is its own button target, so the "Setting" message from
        // its TweenPress reaches SoundSetting on the same object. The renderer that Build.Button
        // adds starts with a sprite named "BtSound", which is neither the music sprite nor the
        // nomusic sprite.
        var sound = Build.Obj("BtSound", 6, 4);
        var setting = sound.AddComponent<SoundSetting>();
        setting.sprite_music = Build.Sprite("music");
        setting.sprite_nomusic = Build.Sprite("nomusic");
        Build.Button(sound, sound, "Setting");

        // Only the controller is built here. The box itself comes from the "BoxExit" prefab that
        // Build.RegisterScenes makes with BoxExit().
        Build.Obj("BoxExitControl").AddComponent<Home_BoxExit>();
    }

    /// <summary>The exit box that Home_BoxExit opens: Yes quits, No closes it.</summary>
    public static GameObject BoxExit()
    {
        // This is built once, at registration. Yes sits 1.5 left of the box's centre and No 1.5
        // right of it, each with a 1 by 1 collider.
        var box = Build.Obj("BoxExit");
        Build.Renderer(box);
        var yes = Build.Obj("Yes", -1.5f, 0, box);
        Build.Box(yes);
        yes.AddComponent<Home_Button_Yes>();
        var no = Build.Obj("No", 1.5f, 0, box);
        Build.Box(no);
        // No is given the box root, so it has the object to close.
        no.AddComponent<Home_Button_No>().boxExit = box;
        return box;
    }

    /// <summary>The loading bar; its animation ends with the event ShowInterStitial.</summary>
    public static void Loading()
    {
        // Loading and ThanhLoad sit on the same object as the disabled Animator. A SendMessage to
        // "ThanhLoad" therefore reaches both components.
        Build.Camera();
        var bar = Build.Obj("ThanhLoad", 0, -3);
        Build.Renderer(bar);
        Build.Animator(bar, false);
        bar.AddComponent<Loading>();
        bar.AddComponent<ThanhLoad>();
    }

    /// <summary>
    /// Index i of this array is customer i in Shop. Index 2 gets Buyer3, index 3 gets Buyer4, and
    /// the rest get Buyer. Buyer5_1 and Buyer5_2 share popup id 5.
    /// </summary>
    public static readonly string[] BuyerNames = { "Buyer1", "Buyer2", "Buyer3", "Buyer4", "Buyer5_1", "Buyer5_2" };

    /// <summary>The shop: scraps to clean with the vacuum, then the customers come in.</summary>
    public static void Select() { Shop(false); }

    /// <summary>The shop after the money screen: the customers stand, the served one leaves.</summary>
    public static void SelectDone() { Shop(true); }

    /// <summary>
    /// done picks the screen. With false it builds the vacuum and scraps and hides the shop group.
    /// With true the customers stand in place, and the leaving and newly arriving customers are
    /// added.
    /// </summary>
    static void Shop(bool done)
    {
        var cam = Build.Camera();
        var music = Build.Music();
        var effects = Build.Effects();
        GameSounds();

        var shop = Build.Obj("GrShowBuyer");
        var show = shop.AddComponent<ShowBuyer>();
        // The same flag is also passed to ShowBuyer as IsSelect2.
        show.IsSelect2 = done;
        shop.AddComponent<AudioSource>();
        show.audio_dooropen = Build.Clip("dooropen");
        show.audio_doorclose = Build.Clip("doorclose");
        // The door stands at x 7, the same x at which every customer is created.
        var door = Build.Obj("Door", 7, 0, shop);
        Build.Animator(door);
        show.Door = door;
        // Hidden is applied to the shop root. The door, and every customer later parented under
        // it, stay inactive in the hierarchy until GrShowBuyer is activated. The vacuum is built
        // at scene root, so it stays active.
        if (!done) Vacuum(Build.Hidden(shop), effects);

        // popups[id - 1] is the popup for customer id, because Popup is called with 1 to 5.
        var popups = Enumerable.Range(1, 5).Select(Popup).ToArray();
        GameObject Customer(int i, string name, bool standing)
        {
            // Entry i is the slot for customer i. The fifth and sixth entries repeat the first two
            // places, so Buyer5_1 and Buyer5_2 stand where Buyer1 and Buyer2 do.
            var places = new[] { (-4f, -1f), (-1.5f, -1f), (1f, -1f), (3.5f, -1f), (-4f, -1f), (-1.5f, -1f) };
            var b = Build.Hidden(Build.Obj(name, 7, -1, shop));
            b.AddComponent<AudioSource>();
            var (open, close) = (Build.Clip("dooropen"), Build.Clip("doorclose"));
            // Worked ids: i = 0 to 3 give 1 to 4, and both i = 4 and i = 5 give 5.
            var id = i < 4 ? i + 1 : 5;
            // Each bubble gets its own popup and the four others. For example, id 2 gets
            // popups[1], with popups 0, 2, 3 and 4 as the others.
            var think = Think(b, popups[id - 1], popups.Where((p, k) => k != id - 1).ToArray(), id);
            // The slot marker is a child of the shop at place i, named after the customer, e.g.
            // "Buyer3Pos" at (1, -1).
            var pos = Build.Obj(name + "Pos", places[i].Item1, places[i].Item2, shop).transform;
            var ani = Build.Obj("Skeleton", 0, 0, b).AddComponent<SkeletonAnimation>();
            // Standing customers are moved straight to their slot's world position instead of
            // starting at the door.
            if (standing) b.transform.position = pos.position;
            if (i == 2)
            {
                // Buyer3 gets the same settings as Buyer, plus a second position at (2, -1).
                var b3 = b.AddComponent<Buyer3>();
                (b3.Door, b3.ani, b3.NewPos, b3.time, b3.Think, b3.IsAtScreenSelect2) = (door, ani, pos, 4, think, standing);
                (b3.audio_dooropen, b3.audio_doorclose) = (open, close);
                b3.NewPos2 = Build.Obj(name + "Pos2", 2, -1, shop).transform;
            }
            else if (i == 3)
            {
                var b4 = b.AddComponent<Buyer4>();
                (b4.Door, b4.anibt, b4.Think, b4.NewPos1, b4.IsAtScreenSelect2) = (door, ani, think, pos, standing);
                (b4.audio_dooropen, b4.audio_doorclose) = (open, close);
                // Buyer4 has a second skeleton, "SkeletonBack", built hidden, and three more
                // positions besides its slot.
                b4.aniquaylung = Build.Hidden(Build.Obj("SkeletonBack", 0, 0, b)).AddComponent<SkeletonAnimation>();
                b4.NewPos2 = Build.Obj(name + "Pos2", 4.5f, 0, shop).transform;
                b4.NewPos3 = Build.Obj(name + "Pos3", 4, -1, shop).transform;
                b4.NewPos4 = Build.Obj(name + "Pos4", 5, -1, shop).transform;
            }
            else
            {
                var b1 = b.AddComponent<Buyer>();
                (b1.Door, b1.ani, b1.NewPos, b1.time, b1.Think, b1.IsAtScreenSelect2) = (door, ani, pos, 4, think, standing);
                (b1.audio_dooropen, b1.audio_doorclose) = (open, close);
            }
            return b;
        }
        // When done is true, the six regular customers are built already standing.
        var buyers = Enumerable.Range(0, 6).Select(i => Customer(i, BuyerNames[i], done)).ToArray();
        (show.Buyer1, show.Buyer2, show.Buyer3, show.Buyer4, show.Buyer5_1, show.Buyer5_2) =
            (buyers[0], buyers[1], buyers[2], buyers[3], buyers[4], buyers[5]);
        if (done)
        {
            // BuyerDone1 to BuyerDone4 stand at x -4 + 2.5(k - 1), that is -4, -1.5, 1 and 3.5,
            // the first four slots. k = 5 is set to -4 explicitly, the slot Buyer5_1 uses. Each
            // one plays "di".
            var leaving = Enumerable.Range(1, 5).Select(k =>
            {
                var d = Build.Hidden(Build.Obj("BuyerDone" + k, k == 5 ? -4 : -4 + 2.5f * (k - 1), -1, shop));
                Build.Obj("Skeleton", 0, 0, d).AddComponent<SkeletonAnimation>().AnimationName = "di";
                return d;
            }).ToArray();
            (show.BuyerDone1, show.BuyerDone2, show.BuyerDone3, show.BuyerDone4, show.BuyerDone5) =
                (leaving[0], leaving[1], leaving[2], leaving[3], leaving[4]);
            // The incoming set reuses the customer builder with "Buyer" replaced, so "Buyer5_1"
            // becomes "BuyerNew5_1". These customers are not standing, and they share the same
            // five popups.
            var coming = Enumerable.Range(0, 6).Select(i => Customer(i, BuyerNames[i].Replace("Buyer", "BuyerNew"), false)).ToArray();
            (show.BuyerNew1, show.BuyerNew2, show.BuyerNew3, show.BuyerNew4, show.BuyerNew5_1, show.BuyerNew5_2) =
                (coming[0], coming[1], coming[2], coming[3], coming[4], coming[5]);
        }

        // This is the shopkeeper's bubble, hidden at (-6, 2) in the shop. Its Bubble is a button
        // that sends LoadScreenDressChuquan to ChuquanThink, where ShowThink sits. ShowThink gets
        // the dress-up group, the shop group and the camera transform.
        var chuquan = Build.Hidden(Build.Obj("ChuquanThink", -6, 2, shop));
        var st = chuquan.AddComponent<ShowThink>();
        st.Root = Build.Obj("Bubble", 0, 0.5f, chuquan, -1);
        st.renderIcon = Build.Renderer(st.Root);
        st.spriteIcon = Build.Sprites("think", 3);
        Build.Button(st.Root, chuquan, "LoadScreenDressChuquan");
        st.GrDressup = DressUp(shop, cam);
        st.GrSelect = shop;
        st.Campos = cam.transform;
        show.ChuquanThink = chuquan;
    }

    /// <summary>
    /// The vacuum is built at scene root, outside the hidden shop, and is given the shop as its
    /// ShowBuyer object.
    /// </summary>
    static void Vacuum(GameObject shop, SoundEffect effects)
    {
        var vacuum = Build.Obj("Mayhutbui", -5, -3);
        Build.Renderer(vacuum);
        Build.Box(vacuum);
        vacuum.AddComponent<DrapItem>();
        var m = vacuum.AddComponent<Mayhutbui>();
        m.SoundPlay = effects;
        m.effDone = Build.Hidden(Build.Obj("EffDone", 0, 0, vacuum));
        m.ShowBuyer = shop;
        m.audioeff = Build.Clip("vacuum", 2);
        // The mouth sits 0.6 below the vacuum with a 0.8 by 0.4 collider, and every scrap gets the
        // mouth's transform as its target.
        var mouth = Build.Obj("BoxHutbui", 0, -0.6f, vacuum);
        Build.Box(mouth, 0.8f, 0.4f);
        mouth.AddComponent<CheckBoxHutbui>();
        // All three scraps are named "Rac", so GameObject.Find("Rac") returns null only once none
        // of them is active.
        foreach (var (x, y) in new[] { (-1f, -3f), (1f, -2.5f), (3f, -3.2f) })
        {
            var rac = Build.Obj("Rac", x, y);
            Build.Renderer(rac);
            Build.Box(rac, 0.5f, 0.5f);
            rac.AddComponent<RacClean>().Target = mouth.transform;
        }
    }

    /// <summary>The game sounds (ConTrollerSound) and the tailor they make laugh.</summary>
    static void GameSounds()
    {
        var go = Build.Obj("SoundGame");
        // One object holds three separate AudioSources, one each for the laugh, talk and game
        // clips. The tailor is a child with an enabled Animator.
        var s = go.AddComponent<ConTrollerSound>();
        (s.cuoi, s.noi, s.game) = (go.AddComponent<AudioSource>(), go.AddComponent<AudioSource>(), go.AddComponent<AudioSource>());
        (s.clipCuoi, s.clipNoi, s.SoundGame) = (Build.Clips("laugh", 2), Build.Clips("talk", 2), Build.Clips("game", 6));
        s.thoMay = Build.Obj("ThoMayAnimator", 0, 0, go);
        Build.Animator(s.thoMay);
    }

    /// <summary>The shopkeeper's dress-up group, at x 9: her outfit and the pickers that change it.</summary>
    static GameObject DressUp(GameObject shop, Camera cam)
    {
        // The group is hidden and sits at x 9, apart from the shop.
        var gr = Build.Hidden(Build.Obj("GrDressup", 9, 0));
        // A single effect object, passed through Engine.Prefab, is shared by every picker below.
        var effect = Engine.Prefab(Build.Obj("EffectChon"));
        var tho = Build.Obj("ThoMay", 0, 0, gr);
        GameObject[] Pieces(string kind, int n) => Enumerable.Range(0, n).Select(k => Build.Obj(kind + k, 0, 0, tho)).ToArray();
        // Pieces are children of ThoMay named kind plus index, e.g. Vay0 to Vay7.
        // ControllerSaveTrangPhuc holds all five lists, and the pickers are handed those same
        // arrays.
        var save = tho.AddComponent<ControllerSaveTrangPhuc>();
        (save.ListMu, save.ListAo, save.ListVay, save.ListQuan, save.ListCamTay) =
            (Pieces("Mu", 6), Pieces("Ao", 6), Pieces("Vay", 8), Pieces("Quan", 6), Pieces("CamTay", 6));
        var vay = tho.AddComponent<ThayVay>();
        (vay.vay, vay.effect) = (save.ListVay, effect);
        var mu = Build.Obj("ThayMu", 0, 0, gr).AddComponent<SelectMu>();
        (mu.trangPhuc, mu.effect) = (save.ListMu, effect);
        // ThayAo's DoMacDinh is the second ListQuan piece, not a piece from its own list.
        var ao = Build.Obj("ThayAo", 0, 0, gr).AddComponent<ThayAo>();
        (ao.trangPhuc, ao.DoMacDinh, ao.effect) = (save.ListAo, save.ListQuan[1], effect);
        // ThayQuan's DoMacDinh is the second ListAo piece, and macQuan starts true.
        var quan = Build.Obj("ThayQuan", 0, 0, gr).AddComponent<ThayQuan>();
        (quan.trangPhuc, quan.DoMacDinh, quan.effect, quan.macQuan) = (save.ListQuan, save.ListAo[1], effect, true);
        var tay = Build.Obj("CamTay", 0, 0, gr).AddComponent<SelectCamTay>();
        (tay.trangPhuc, tay.effect) = (save.ListCamTay, effect);
        // BtRanDom at (3, 3) gets the tailor and the four picker objects, and its button sends
        // BtClick to itself.
        var random = Build.Obj("BtRanDom", 3, 3, gr);
        var r = random.AddComponent<BtRanDom>();
        (r.ThoMay, r.thaymu, r.thayao, r.thayquan, r.camtay) = (tho, mu.gameObject, ao.gameObject, quan.gameObject, tay.gameObject);
        Build.Button(random, random, "BtClick");

        // Three panels run down the left at y 2, 0 and -2, with their x and z scale starting at 0.
        var panels = Enumerable.Range(0, 3).Select(k => Build.Obj("Panel" + k, -3, 2 - 2 * k, gr)).ToArray();
        foreach (var p in panels) p.transform.localScale = new Vector3(0, 1, 0);
        Build.Obj("MenuBadRoom", 0, 0, gr).AddComponent<MenuBadRoom>().chon = panels;
        // Two menus sit at x 5, each with a TweenManager that targets (2, 0, 0) over 0.5 s.
        // CheckShowGR gets menus[0] as gr_active and menus[1] inside gr_disactive.
        var menus = Enumerable.Range(0, 2).Select(k =>
        {
            var g = Build.Obj("GrMenu" + k, 5, 0, gr);
            var t = g.AddComponent<TweenManager>();
            (t.posNew, t.TimeMove) = (new Vector3(2, 0, 0), 0.5f);
            return g;
        }).ToArray();
        var show = Build.Obj("CheckShowGR", 0, 0, gr).AddComponent<CheckShowGR>();
        (show.gr_active, show.gr_disactive) = (menus[0], new[] { menus[1] });
        // BtX's button sends "Click" to the BtX object. Its BtX component is added after the
        // button.
        var x = Build.Obj("BtX", 6, 3, gr);
        Build.Button(x, x, "Click");
        x.AddComponent<BtX>();

        // The back button is handed the shop, this group, the outfit saver and the camera, and it
        // sends BackGrSelect to itself.
        var back = Build.Obj("BtBack", -3, 3, gr);
        var b = back.AddComponent<btbackGrDressup>();
        (b.GrSelect, b.GrDressup, b.ControlTrangphuc, b.Campos) = (shop, gr, save, cam.transform);
        Build.Button(back, back, "BackGrSelect");
        return gr;
    }

    /// <summary>A customer's think bubble: tapped, it opens this customer's dress popup.</summary>
    static GameObject Think(GameObject buyer, GameObject popup, GameObject[] others, int id)
    {
        // The bubble is the buyer's first child, built hidden 1.5 above it at z -1. Program reads
        // it as GetChild(0).
        var think = Build.Hidden(Build.Obj("Think", 0, 1.5f, buyer, -1));
        var bt = think.AddComponent<BuyerThink>();
        bt.Root = Build.Obj("Bubble", 0, 0, think);
        bt.renderIcon = Build.Renderer(bt.Root);
        // Tapping sends LoadSelectDressForBuyer plus the id to the Think object, where BuyerThink
        // sits. Both Buyer5 customers therefore send LoadSelectDressForBuyer5.
        Build.Button(bt.Root, think, "LoadSelectDressForBuyer" + id);
        bt.spriteIcon = Build.Sprites("dress", 12);
        // The random icon array has six slots, all null when it is built.
        bt.spriteIconRandom = new Sprite[6];
        bt.PopupSelectDress = popup;
        bt.PopupSelectDressOther = others;
        return think;
    }

    /// <summary>Customer id's popup: six dress icons to pick from and a close button.</summary>
    static GameObject Popup(int id)
    {
        // The popup is built hidden at scene root at z -5, not under any customer, so customers
        // with the same id share it.
        var popup = Build.Hidden(Build.Obj("PopupSelectDress" + id, 0, 0, null, -5));
        var p = popup.AddComponent<PopupSelectDress>();
        p.allimg = Build.Sprites("dress", 12);
        p.renderIcons = new SpriteRenderer[6];
        // Six icons run from x -5 to 5 in steps of 2 and send PressIcon1 to PressIcon6 to the
        // popup. renderIcons[k] is the renderer that Build.Button added to icon k + 1.
        for (int k = 0; k < 6; k++)
        {
            var icon = Build.Obj("Icon" + (k + 1), -5 + 2 * k, 0, popup);
            Build.Button(icon, popup, "PressIcon" + (k + 1));
            p.renderIcons[k] = icon.GetComponent<SpriteRenderer>();
        }
        // Close sits at (6, 3) and sends "Close" to the popup.
        Build.Button(Build.Obj("Close", 6, 3, popup), popup, "Close");
        return popup;
    }

    /// <summary>Cutting the cloth: fabric swatches for the table, the ruler, the scissors and the cut line.</summary>
    public static void CatDo()
    {
        Build.Camera();
        Build.Music();
        Build.Effects();
        GameSounds();
        // One effect object, passed through Engine.Prefab, goes to both ChonMauVai and DuongLine.
        var effect = Engine.Prefab(Build.Obj("EffectCat"));

        var table = Build.Obj("Ban", 0, 0);
        Build.Renderer(table);
        Build.Box(table, 4, 3);
        var chon = table.AddComponent<ChonMauVai>();
        (chon.vai, chon.effect, chon.HdKeoVai) = (Build.Sprites("vai", 12), effect, Build.Hidden(Build.Obj("HdKeoVai", 0, 0, table)));
        // Twelve swatches form a row at y -4 from x -7.2 to 7.1 (k = 11 gives -7.2 + 14.3). Each
        // is tagged "mauvai" and has idVai equal to its index, matching the 12 fabric sprites.
        for (int k = 0; k < 12; k++)
        {
            var swatch = Build.Obj("Vai" + k, -7.2f + 1.3f * k, -4);
            swatch.tag = "mauvai";
            Build.Renderer(swatch);
            Build.Box(swatch);
            swatch.AddComponent<ItemsVai>().idVai = k;
        }

        // The tool starts with its collider, Animator and Keobt all disabled, plus a hidden hint
        // child named "Hd" and the tool's name. The calls in CatDo use this local Tool, not the
        // static Tool method below.
        GameObject Tool(string name, float x, float y)
        {
            var go = Build.Obj(name, x, y);
            Build.Renderer(go);
            Build.Box(go).enabled = false;
            Build.Animator(go, false);
            var keo = go.AddComponent<Keobt>();
            keo.enabled = false;
            keo.HdKeoVat = Build.Hidden(Build.Obj("Hd" + name, 0, 1, go));
            return go;
        }
        chon.thuoc = Tool("BtThuoc", 6, 2);
        var scissors = Tool("Keo", 6, -2);

        // The ruler is hidden at (0, 3) and carries the UI Slider that DuongLine reads.
        var ruler = Build.Hidden(Build.Obj("ThuocDo", 0, 3));
        ruler.AddComponent<UnityEngine.UI.Slider>();
        var thuoc = ruler.AddComponent<ThuocDo>();
        thuoc.Bg = Build.Obj("BgThuoc", 0, 0, ruler).AddComponent<UnityEngine.UI.Image>();
        (thuoc.HdDo, thuoc.keoCat, thuoc.hdlayke0) = (Build.Hidden(Build.Obj("HdDo", 0, 0, ruler)), scissors, Build.Hidden(Build.Obj("HdLayKeo", 0, 0, ruler)));
        // Nine hidden markers sit at x -4 to 4, one unit apart. The handle BtCayKeo starts at -4,
        // over the first marker.
        thuoc.duongLine = Enumerable.Range(0, 9).Select(k => Build.Hidden(Build.Obj("Line" + k, -4 + k, 0, ruler))).ToArray();
        var handle = Build.Obj("BtCayKeo", -4, 0, ruler);
        Build.Box(handle, 0.5f, 0.5f);
        handle.AddComponent<BtcayKeo>().thuocDo = ruler;
        chon.thuocDo = ruler;

        // The cut line has a 3 by 0.3 collider and a disabled Animator. It is given the scissors,
        // the effect and the ruler's Slider.
        var line = Build.Obj("DuongLine", 0, -0.5f);
        Build.Box(line, 3, 0.3f);
        Build.Animator(line, false);
        var d = line.AddComponent<DuongLine>();
        (d.keocat, d.effect, d.thuocDo) = (scissors, effect, ruler.GetComponent<UnityEngine.UI.Slider>());
    }

    /// <summary>
    /// These are six colours in the order GetColorUse receives them; new Color(0, 1, 0) is full
    /// green.
    /// </summary>
    public static readonly Color[] Colors = { Color.white, Color.red, Color.yellow, Color.blue, Color.black, new Color(0, 1, 0) };

    /// <summary>Making the garment: the ordered model, coloured and patterned as chosen.</summary>
    public static void QuanAo()
    {
        // This one builder serves all twelve QuanAo scenes registered in Build.RegisterScenes.
        Build.Camera();
        Build.Music();
        Build.Effects();
        GameSounds();
        // The models are Ao1 to Ao12 in order. Render and PaternRender are built from this array,
        // so index k in each refers to model k + 1.
        var models = Enumerable.Range(1, 12).Select(k => Build.Obj("Ao" + k)).ToArray();
        var garment = Build.Obj("ControllerQuanLiAo");
        garment.AddComponent<ControllerQuanLiAo>().listAo = models;
        var color = garment.AddComponent<GetColorUse>();
        (color.ColorCustom, color.Render) = (Colors, models.Select(m => Build.Renderer(m)).ToArray());
        var pattern = garment.AddComponent<GetPaternUse>();
        pattern.PaternSprite = Build.Sprites("patern", 3);
        pattern.PaternRender = models.Select(m => { var mask = Build.Obj("Patern", 0, 0, m); mask.AddComponent<SpriteMask>(); return mask; }).ToArray();
        // The shirt "CSAo" is a child of "ControllerAo" at (0, -5), tagged "Ao" with its collider
        // off. Finishing later passes that parent to ChuyenMan as controllerAo.
        var shirt = Build.Obj("CSAo", 0, 0, Build.Obj("ControllerAo", 0, -5));
        shirt.tag = "Ao";
        Build.Renderer(shirt);
        Build.Box(shirt, 3, 3).enabled = false;
        shirt.AddComponent<CSAo>().mauao = Build.Sprites("mauao", 12);

        // These are three extra SoundEffect objects, each with two clips named after it, e.g.
        // SoundDone0 and SoundDone1.
        foreach (var name in new[] { "SoundDone", "SoundSmile", "SoundError" })
            Build.Obj(name).AddComponent<SoundEffect>().audio_DoneAction = Build.Clips(name, 2);
        // The cloth's 4 by 4 collider is the target that both the chalk box and the scissors box
        // are given.
        var cloth = Build.Obj("Vai", 0, 0);
        var target = Build.Box(cloth, 4, 4);
        var gui = Build.Obj("GuiControl").AddComponent<GuiControl>();
        gui.BtNext = Build.Hidden(Build.Obj("BtNext", 6, 0));
        // The call order matters. Thread finds BtNext, made just above. Finishing finds GrVet,
        // made in Buttons. Photo finds BtChupAnh, made in Finishing. Each is looked up with
        // Engine.Find, so it must already exist.
        Chalk(gui, target);
        Cut(gui, target);
        Sew(Thread());
        Buttons();
        Finishing(shirt);
        Photo();
    }

    /// <summary>A tool that ThanhMenu brings in, draggable once it turns it on.</summary>
    static GameObject Tool(string name, float x, float y)
    {
        // These tools start hidden at z -1 with the collider and KeoVayHoanThien off but the
        // Animator enabled.
        var go = Build.Hidden(Build.Obj(name, x, y, null, -1));
        Build.Renderer(go);
        Build.Box(go, 0.8f, 0.8f).enabled = false;
        Build.Animator(go);
        go.AddComponent<KeoVayHoanThien>().enabled = false;
        return go;
    }

    /// <summary>The buttons' bar (BtCuc), the slots on the garment and the menu they open (ThanhMenu).</summary>
    static void Buttons()
    {
        Build.Obj("KimChi", 0, 0).tag = "par";
        var group = Build.Obj("GrBtCuc");
        var button = Build.Obj("BtCuc", 6, -3.5f, group, -1);
        Build.Renderer(button);
        Build.Box(button);
        Build.Animator(button);
        // The pick hint hdLayCuc carries the same "mauvai" tag as the fabric swatches in CatDo.
        var bt = button.AddComponent<BtCuc>();
        bt.posIns = Build.Obj("PosIns", 3, -3.5f, group).transform;
        bt.hdbam = Build.Hidden(Build.Obj("HdBam", 0, 1, button));
        bt.hdLayCuc = Build.Hidden(Build.Obj("HdLayCuc", 0, 1, group));
        bt.hdLayCuc.tag = "mauvai";
        var bar = Build.Obj("ThanhChonCuc");
        // Three CucDinh pieces sit at x -1, 0 and 1 with Index 0 to 2. The whole bar is then
        // passed through Engine.Prefab and given to BtCuc.
        for (int k = 0; k < 3; k++)
        {
            var cuc = Build.Obj("CucDinh" + k, -1 + k, 0, bar, -1);
            cuc.tag = "CucDinh";
            Build.Renderer(cuc);
            Build.Box(cuc, 0.5f, 0.5f);
            Build.Animator(cuc);
            cuc.AddComponent<KeoCucDinh>().Index = k;
        }
        bt.thanhChonCuc = Engine.Prefab(bar);
        // Three slots sit on the garment at y -1.5, each with numberCuc 3.
        for (int k = 0; k < 3; k++)
        {
            var slot = Build.Obj("DiemCuc" + k, -1 + k, -1.5f);
            Build.Renderer(slot);
            Build.Box(slot, 0.4f, 0.4f);
            slot.AddComponent<DiemDatCucHoanThien>().numberCuc = 3;
        }

        var menu = Build.Obj("ThanhMenu");
        var m = menu.AddComponent<ThanhMenu>();
        // ThanhMenu starts disabled.
        m.enabled = false;
        (m.banla, m.maygiat, m.ins) = (Tool("BanLa", -6, 0), Tool("MayGiat", -6, -2), group);
        // vatHien holds the hidden GrVet group, which Finishing fills with the crease and the
        // stain.
        m.vatHien = new[] { Build.Hidden(Build.Obj("GrVet")) };
        // vatxoa holds two old tools, DungCu0 and DungCu1, at (-6, 2) and (-6, 3).
        m.vatxoa = Enumerable.Range(0, 2).Select(k =>
        {
            var old = Build.Obj("DungCu" + k, -6, 2 + k);
            Build.Box(old);
            Build.Animator(old);
            return old;
        }).ToArray();
    }

    /// <summary>The crease to iron, the stain to wash, and ChuyenMan, which then brings the print table.</summary>
    static void Finishing(GameObject shirt)
    {
        // GrVet is hidden, so it is fetched with Engine.Find.
        var marks = Engine.Find("GrVet");
        var effect = Engine.Prefab(Build.Obj("EffectVet"));
        var crease = Build.Obj("NepNhan", -1.5f, 1, marks);
        Build.Renderer(crease);
        Build.Box(crease);
        // The crease and the stain are built the same way: a hidden smoke child, a hidden tool
        // image under GrVet, a visible hint child and the shared effect.
        var la = crease.AddComponent<LaAo>();
        (la.smoke, la.ImgBanLa, la.hd, la.effect) = (Build.Hidden(Build.Obj("KhoiLa", 0, 0, crease)), Build.Hidden(Build.Obj("ImgBanLa", 0, 0, marks)), Build.Obj("HdLa", 0, 1, crease), effect);
        var stain = Build.Obj("VetBan", 1.5f, 1, marks);
        Build.Renderer(stain);
        Build.Box(stain);
        var giat = stain.AddComponent<VetNhan>();
        (giat.smoke, giat.ImgBanLa, giat.hd, giat.effect) = (Build.Hidden(Build.Obj("KhoiGiat", 0, 0, stain)), Build.Hidden(Build.Obj("ImgMayGiat", 0, 0, marks)), Build.Obj("HdGiat", 0, 1, stain), effect);

        var go = Build.Obj("ChuyenMan");
        Build.Animator(go, false);
        // ChuyenMan gets the shirt's parent "ControllerAo" and a one-element array holding the
        // shirt. BgDinhCuc starts visible and BgInHoa starts hidden.
        var chuyen = go.AddComponent<ChuyenMan>();
        (chuyen.effect, chuyen.bgDinhCuc, chuyen.bgInHoa) = (effect, Build.Obj("BgDinhCuc"), Build.Hidden(Build.Obj("BgInHoa")));
        (chuyen.controllerAo, chuyen.ao) = (shirt.transform.parent.gameObject, new[] { shirt });
        // GrInHoa is hidden, and CanhTu and BtDown are built inside it.
        chuyen.thanhMenu = Build.Hidden(Build.Obj("GrInHoa"));

        var tu = Build.Obj("CanhTu", 5, 3, chuyen.thanhMenu);
        var canh = tu.AddComponent<CanhTu>();
        // BtChupAnh is built hidden at scene root, not inside GrInHoa, and Photo turns it into the
        // capture button.
        canh.btChupAnh = Build.Hidden(Build.Obj("BtChupAnh", 6, -2));
        Build.Button(Build.Obj("BtDown", 6, 1.5f, chuyen.thanhMenu), tu, "BtDown");
        var bar = Build.Obj("ThanhIn");
        for (int k = 0; k < 3; k++)
        {
            var print = Build.Obj("HinhIn" + k, -1 + k, 0, bar);
            print.tag = "hinhIn";
            Build.Renderer(print);
            Build.Box(print, 0.5f, 0.5f);
            print.AddComponent<KeoHinhIn>();
        }
        // The three prints, tagged "hinhIn", are made into one prefab bar for CanhTu.
        canh.thanhChon = new[] { Engine.Prefab(bar) };
    }

    /// <summary>The photo: the preview group with save and close, the finish popups and the way on.</summary>
    static void Photo()
    {
        var go = Build.Obj("Capture");
        // Camera.main finds the camera because Build.Camera tags it "MainCamera". The render
        // texture is 64 by 48 with a 24-bit depth buffer.
        var capture = go.AddComponent<Capture>();
        (capture.camera, capture.renderTexture) = (Camera.main, new RenderTexture(64, 48, 24));
        // BtChupAnh sends CaptureScreen to the Capture object.
        Build.Button(Engine.Find("BtChupAnh"), go, "CaptureScreen");
        capture.GrBT1 = Build.Obj("GrBT1");
        capture.GrBT2 = Build.Obj("GrBT2");
        // The preview starts hidden at z -4. BtSave sends "save" to Capture, while BtClose sends
        // RunAniClose to the preview itself, where CloseCapture is added afterwards.
        var preview = capture.GrCapture = Build.Hidden(Build.Obj("GrCapture", 0, 0, null, -4));
        Build.Animator(preview);
        capture.imgKhunghinh = Build.Renderer(Build.Obj("KhungHinh", 0, 0, preview));
        Build.Button(Build.Obj("BtSave", -2, -3, preview), go, "save");
        Build.Button(Build.Obj("BtClose", 2, -3, preview), preview, "RunAniClose");
        var close = preview.AddComponent<CloseCapture>();
        (close.gr, close.gr_button1, close.gr_button2) = (preview, capture.GrBT1, capture.GrBT2);

        // BtNextMoney sits under GrBT1 with NextScreen "Money", and BtBackHome sits under GrBT2.
        // Both buttons send LoadScreen to themselves.
        var next = Build.Obj("BtNextMoney", 6, 4, capture.GrBT1);
        next.AddComponent<btNext>().NextScreen = "Money";
        Build.Button(next, next, "LoadScreen");
        var home = Build.Obj("BtBackHome", -6, 4, capture.GrBT2);
        home.AddComponent<btBackHome>();
        Build.Button(home, home, "LoadScreen");

        // FinishScreen gets the same next button. Both popups are hidden at scene root at z -5.
        var finish = capture.finishsc = Build.Obj("FinishScreen").AddComponent<FinishScreen>();
        finish.btNext = next;
        finish.PopupFinish = Build.Hidden(Build.Obj("PopupFinish", 0, 0, null, -5));
        finish.PopupFinish.AddComponent<loadsang>();
        // BtLoadScene has a renderer and a collider but no TweenPress, only the LoadScene
        // component.
        var money = Build.Obj("BtLoadScene", 0, -2, finish.PopupFinish);
        Build.Renderer(money);
        Build.Box(money);
        money.AddComponent<LoadScene>();
        finish.PopupChecklist = Build.Hidden(Build.Obj("PopupChecklist", 0, 0, null, -5));
        // The checklist button sends Call_ShowPopupFinish to the FinishScreen object.
        Build.Button(Build.Obj("BtChecklist", 0, -2, finish.PopupChecklist), finish.gameObject, "Call_ShowPopupFinish");
    }

    /// <summary>An item to drag: sprite, collider, animator and DrapItem (with ActiveToPlay).</summary>
    static GameObject Item(string name, float x, float y, bool playable, GameObject parent = null)
    {
        // Items sit at z -1. The collider and Animator are enabled only when playable is true.
        var go = Build.Obj(name, x, y, parent, -1);
        Build.Renderer(go);
        Build.Box(go, 0.6f, 0.6f).enabled = playable;
        Build.Animator(go, playable);
        go.AddComponent<DrapItem>();
        return go;
    }

    /// <summary>
    /// The cursor is a hidden "Cusor" child of the help object, at z -2.
    /// </summary>
    static GameObject Cursor(GameObject help) => Build.Hidden(Build.Obj("Cusor", 0, 0, help, -2));

    /// <summary>The chalk box goes onto the cloth; then the chalk traces the points in order.</summary>
    static void Chalk(GuiControl gui, Collider2D cloth)
    {
        var box = Item("PhanHop", -6, -3, false);
        gui.PhanActive = box.GetComponent<ActiveToPlay>();
        // The chalk starts hidden but playable, with its collider and Animator on.
        var chalk = Build.Hidden(Item("Phan", -5, 2, true));
        var toShow = box.AddComponent<DragPhanVePhacthao>();
        (toShow.Target, toShow.Phan) = (cloth, chalk);

        var guides = Build.Obj("GrPhacthao");
        guides.AddComponent<FadeManager>();
        // These are the four corners of a 4 by 4 square in the order the points are named: Diem0
        // top left, then clockwise.
        var corners = new[] { (-2f, 2f), (2f, 2f), (2f, -2f), (-2f, -2f) };
        var points = corners.Select((c, k) => Build.Obj("Diem" + k, c.Item1, c.Item2, guides)).ToArray();
        foreach (var p in points) { Build.Renderer(p); Build.Box(p, 0.3f, 0.3f); }
        var help = Build.Hidden(Build.Obj("HelpPhan"));
        var line = help.AddComponent<HelpLine>();
        (line.Cusor, line.PointNote) = (Cursor(help), points.Select(p => p.transform).ToArray());

        var tip = Build.Hidden(Build.Obj("BoxDraw", 0, 0, chalk));
        Build.Box(tip, 0.3f, 0.3f);
        var draw = tip.AddComponent<Vephacthao>();
        (draw.MyDrag, draw.HelpControl, draw.TimeHelp, draw.ColorBookmark) = (chalk.GetComponent<DrapItem>(), help, new[] { 1f, 1f, 1f }, Color.red);
        // PointTarget keeps the same corner order as the points.
        draw.PointTarget = points.Select(p => (Collider2D)p.GetComponent<BoxCollider2D>()).ToArray();
        // Each number label sits 0.4 above its corner.
        draw.NumberPoint = corners.Select((c, k) => { var n = Build.Obj("So" + k, c.Item1, c.Item2 + 0.4f, guides); Build.Renderer(n); return n; }).ToArray();
        // Index 0 is null and indices 1 to 3 hold Duong1 to Duong3, so the array has one entry per
        // point.
        draw.Duongphacthao = new GameObject[] { null }.Concat(Enumerable.Range(1, 3).Select(k =>
        {
            var d = Build.Hidden(Build.Obj("Duong" + k, 0, 0, guides));
            Build.Renderer(d);
            return d;
        })).ToArray();

        var phan = chalk.AddComponent<PhanDrag>();
        (phan.BoxDraw, phan.HelpControl, phan.Control, phan.GrNeedFade) = (tip, help, gui, new[] { guides });
        phan.ParticleEffDone = Build.Hidden(Build.Obj("EffPhanDone"));
    }

    /// <summary>The scissors box goes onto the cloth; then the scissors cut each piece along its points.</summary>
    static void Cut(GuiControl gui, Collider2D cloth)
    {
        // The scissors box mirrors the chalk box, on the right at (6, -3). The scissors start
        // hidden at (5, 2).
        var box = Item("KeoHop", 6, -3, false);
        gui.KeoActive = box.GetComponent<ActiveToPlay>();
        var scissors = Build.Hidden(Item("KeoCat", 5, 2, true));
        var toShow = box.AddComponent<DrapToShowAction>();
        (toShow.Target, toShow.MyAction) = (cloth, scissors);

        gui.GrDuongchicat = Build.Hidden(Build.Obj("GrDuongchicat"));
        gui.GrPointNote = Build.Hidden(Build.Obj("GrPointNote"));
        var help = Build.Hidden(Build.Obj("HelpCat"));
        var helpCut = help.AddComponent<HelpLineCut>();
        (helpCut.Cusor, helpCut.TimeDelay) = (Cursor(help), 1);

        var tip = Build.Hidden(Build.Obj("BoxCut", 0, 0, scissors));
        Build.Box(tip, 0.3f, 0.3f);
        var cut = tip.AddComponent<CatVai>();
        (cut.MyDrag, cut.HelpControl, cut.ColorBookmark) = (scissors.GetComponent<DrapItem>(), help, Color.red);
        // There are two pieces: k = 0 at y 1 and k = 1 at y -1.
        cut.Component = Enumerable.Range(0, 2).Select(k =>
        {
            float y = k == 0 ? 1 : -1;
            // Row places n objects at x -2 + 2j: three go at -2, 0 and 2, and two go at -2 and 0.
            // Names carry the piece and the index, e.g. "DiemCat1_2".
            GameObject[] Row(string name, GameObject root, int n, bool box) => Enumerable.Range(0, n).Select(j =>
            {
                var go = Build.Obj(name + k + "_" + j, -2 + 2 * j, y, root);
                Build.Renderer(go);
                if (box) Build.Box(go, 0.3f, 0.3f);
                return go;
            }).ToArray();
            var piece = new VaiComponet
            {
                VaiMieng = Build.Obj("Mieng" + k, 0, y, Build.Obj("GrMieng" + k)),
                RootDuongchicat = Build.Obj("RootDuong" + k, 0, 0, gui.GrDuongchicat),
                RootPointNote = Build.Obj("RootDiemCat" + k, 0, 0, gui.GrPointNote),
                RootPointNoteHelp = Build.Obj("RootHelpCat" + k),
            };
            piece.Duongchicat = Row("Chi", piece.RootDuongchicat, 2, false);
            // Only the cut points get 0.3 colliders; the thread lines and the help points have
            // none.
            piece.PointNote = Row("DiemCat", piece.RootPointNote, 3, true);
            piece.PointNoteHelp = Row("HelpCat", piece.RootPointNoteHelp, 3, false);
            // Only the first piece's lines and points start visible. The second piece's two roots
            // are hidden, but its help root stays active at scene root.
            if (k > 0) { piece.RootDuongchicat.SetActive(false); piece.RootPointNote.SetActive(false); }
            return piece;
        }).ToArray();

        var drag = scissors.AddComponent<DragKeoCatvai>();
        (drag.BoxCut, drag.Control, drag.ParticleEffDone) = (tip, gui, Build.Hidden(Build.Obj("EffCatDone")));
    }

    /// <summary>
    /// Yellow, red and blue, in the same order as Vang, Do and Xanh in Thread.
    /// </summary>
    public static readonly Color[] ThreadColors = { Color.yellow, Color.red, Color.blue };

    /// <summary>The thread dialog, the three needles and threads, the needle box; returns the sewing group.</summary>
    static ControlChonKimkhau Thread()
    {
        var go = Build.Obj("ControlKim");
        go.AddComponent<AudioSource>();
        var control = go.AddComponent<ControlChonKimkhau>();
        control.GuiChonKimkhau = Build.Hidden(Build.Obj("GuiChonKimkhau", 0, 0, null, -3));
        // The hidden BtNext from QuanAo becomes the button that opens the thread dialog.
        Build.Button(Engine.Find("BtNext"), go, "ShowGuiChonKimkhau");
        control.BlackBG = Build.Hidden(Build.Obj("BlackBG"));
        (control.audioScaleIn, control.audioScaleOut, control.audiomove) = (Build.Clip("scalein"), Build.Clip("scaleout"), Build.Clip("move"));
        // BoxKim at (4, 0) is tagged "BoxKim" and has a 1 by 1 collider.
        var box = Build.Obj("BoxKim", 4, 0);
        box.tag = "BoxKim";
        Build.Box(box);

        var colours = new[] { "Vang", "Do", "Xanh" };
        var sets = colours.Select((c, k) =>
        {
            // Buttons at x -2, 0 and 2 inside the dialog send ChooseKimVang, ChooseKimDo and
            // ChooseKimXanh to ControlKim.
            Build.Button(Build.Obj("Bt" + c, -2 + 2 * k, 0, control.GuiChonKimkhau), go, "ChooseKim" + c);
            var needle = Build.Hidden(Build.Obj("Kim" + c, -4, 2, null, -2));
            // The thread is an item built not playable and hidden. Its TweenManager targets (-3,
            // 0, -1) over 1 s.
            var thread = Build.Hidden(Item("Chi" + c, -6, 2, false));
            var move = thread.AddComponent<TweenManager>();
            (move.posNew, move.TimeMove) = (new Vector3(-3, 0, -1), 1);
            // DauChi sits 0.5 right of the thread with a 0.2 collider. It carries the check, which
            // knows the thread, the control, the needle and a hidden needle sprite placed at (-4,
            // -3).
            var end = Build.Obj("DauChi", 0.5f, 0, thread);
            Build.Box(end, 0.2f, 0.2f);
            var check = end.AddComponent<CheckDragChiToiKimkhau>();
            (check.Parent, check.Control, check.KimkhauEff) = (thread, control, needle);
            check.KimkhauTrenmay = Build.Hidden(Build.Obj("KimTrenMay" + c, -4, -3));
            Build.Renderer(check.KimkhauTrenmay);
            return (needle, thread, help: Build.Hidden(Build.Obj("HelpKim" + c)));
        }).ToArray();
        (control.KimVang, control.KimDo, control.KimXanh) = (sets[0].needle, sets[1].needle, sets[2].needle);
        (control.ChiVang, control.ChiDo, control.ChiXanh) = (sets[0].thread, sets[1].thread, sets[2].thread);
        (control.HelpKimVang, control.HelpKimDo, control.HelpKimXanh) = (sets[0].help, sets[1].help, sets[2].help);

        var lines = Build.Obj("GrLine");
        // GrLine's LineColor takes the three thread colours, and Sew parents every stitch piece
        // under this object.
        lines.AddComponent<LineColor>().mycolor = ThreadColors;
        control.LineColorControl = lines.GetComponent<LineColor>();
        // GrMaykhau is hidden and becomes the group that Sew builds into.
        control.VaiDrag = Build.Hidden(Build.Obj("GrMaykhau"));
        return control;
    }

    /// <summary>Each stitch line's drag direction and length, in the order the machine sews them.</summary>
    public static readonly Vector3[] Stitches =
    {
        new Vector3(0, 1.2f), new Vector3(-1.2f, 1.2f), new Vector3(0, 1.2f), new Vector3(1.2f, 0), new Vector3(0, 1.2f),
        new Vector3(-1.2f, 0), new Vector3(0, 1.2f), new Vector3(1.2f, 1.2f), new Vector3(0, 1.2f),
    };

    /// <summary>The sewing machine: its needle reaches the points one by one, each line dragged its own way.</summary>
    static void Sew(ControlChonKimkhau thread)
    {
        // group is GrMaykhau from Thread, so everything parented here starts inactive along with
        // it.
        var group = thread.VaiDrag;
        var machine = Build.Obj("MayKhau", -4, -4, group, -1);
        Build.Box(machine, 1.5f, 1.5f).enabled = false;
        machine.AddComponent<AudioSource>();
        var sew = machine.AddComponent<DragVaiCanmay>();
        (sew.MinCheckLength, sew.ValueMove, sew.audioMaykhau, sew.GrMaykhau) = (0.05f, 6, Build.Clip("maykhau", 2), group);
        sew.Maykhau = Build.Obj("MayKhauAni", 0, 0, machine);
        Build.Animator(sew.Maykhau);
        sew.GrQuanAoHoanthien = Build.Hidden(Build.Obj("GrQuanAoHoanthien"));
        sew.HelpDir = Enumerable.Range(0, 9).Select(k => Build.Hidden(Build.Obj("HelpDir" + k, 0, 0, group))).ToArray();
        // There are nine lines of three pieces each, named like "Mui4_2", under the GrLine object.
        // pieces[k] becomes Line(k + 1).
        var pieces = Enumerable.Range(0, 9).Select(k => Enumerable.Range(0, 3).Select(j =>
        {
            var piece = Build.Hidden(Build.Obj("Mui" + k + "_" + j, 0, 0, thread.LineColorControl.gameObject));
            Build.Renderer(piece);
            return piece;
        }).ToArray()).ToArray();
        (sew.Line1, sew.Line2, sew.Line3, sew.Line4, sew.Line5, sew.Line6, sew.Line7, sew.Line8, sew.Line9) =
            (pieces[0], pieces[1], pieces[2], pieces[3], pieces[4], pieces[5], pieces[6], pieces[7], pieces[8]);

        // The machine's local position is in GrMaykhau's space, the same space as the points built
        // beside it, so point 0 lands at the machine's (-4, -4).
        var at = machine.transform.localPosition;
        var points = new Collider2D[10];
        // There are ten points for nine stitches, each adding the next Stitches offset. Point 1 is
        // (-4, -2.8), point 2 is (-5.2, -1.6), and point 9 is (-4, 4.4). The last point adds
        // nothing.
        for (int k = 0; k < 10; k++)
        {
            points[k] = Build.Box(Build.Obj("DiemMay" + k, at.x, at.y, group), 0.3f, 0.3f);
            if (k < 9) at += Stitches[k];
        }
        var needle = Build.Obj("KimMay", 0, 0, machine);
        Build.Box(needle, 0.3f, 0.3f);
        // The needle is a child of the machine and is given all ten points and the sewing control.
        var check = needle.AddComponent<CheckMaykhauWithPoint>();
        (check.Point, check.Control) = (points, sew);
    }

    /// <summary>The money: the price on the till, the notes and coins to pay, the ordering customer.</summary>
    public static void Money()
    {
        Build.Camera();
        Build.Music();
        Build.Effects();
        GameSounds();
        var effect = Engine.Prefab(Build.Obj("EffectTien"));

        // Payment's collider and KeoVatThanhToan are on only when ready. Its pick hint is a child,
        // but its drop hint, "HdDat" plus the name, sits at scene root at (0, 2).
        GameObject Payment(string name, float x, float y, bool ready)
        {
            var go = Build.Obj(name, x, y, null, -1);
            Build.Renderer(go);
            Build.Box(go, 0.8f, 0.8f).enabled = ready;
            var pay = go.AddComponent<KeoVatThanhToan>();
            pay.enabled = ready;
            (pay.HdLayVat, pay.HdDat) = (Build.Hidden(Build.Obj("HdLay" + name, 0, 1, go)), Build.Hidden(Build.Obj("HdDat" + name, 0, 2)));
            return go;
        }
        // Three receivers sit at y 0 and x -6, -4.5 and -3. Each note "Tien" k is built straight
        // below its receiver at y -4, e.g. Tien2 at (-3, -4).
        for (int k = 0; k < 3; k++)
        {
            var place = Build.Obj("NhanTien" + k, -6 + 1.5f * k, 0);
            Build.Box(place);
            var take = place.AddComponent<NhanTien>();
            (take.tien, take.ShowTien, take.effect) = (Payment("Tien" + k, -6 + 1.5f * k, -4, true), Build.Hidden(Build.Obj("ShowTien" + k, 0, 1, place)), effect);
        }
        // Two coins sit at x -1.5 and 0, ready to drag. The coin receiver NhanXu sits at (-1.5, 0)
        // with two hidden show objects.
        Payment("XuVangTra", -1.5f, -4, true);
        Payment("XuVangTra2", 0, -4, true);
        var coins = Build.Obj("NhanXu", -1.5f, 0);
        Build.Box(coins);
        var xu = coins.AddComponent<NhanTienXuVang>();
        (xu.ShowTien, xu.ShowTien1, xu.effect) = (Build.Hidden(Build.Obj("ShowXu", 0, 1, coins)), Build.Hidden(Build.Obj("ShowXu2", 0, 1.5f, coins)), effect);

        var customer = Build.Obj("Khack", 5, 0);
        // The customer's collider starts disabled, and p1 is a separate point at scene root at (4,
        // 2).
        Build.Box(customer, 2, 3).enabled = false;
        var khack = customer.AddComponent<Khack>();
        (khack.effect, khack.p1) = (effect, Build.Obj("P1", 4, 2).transform);
        khack.khachList = Enumerable.Range(1, 5).Select(k => Build.Obj("Khach" + k, 0, 0, customer)).ToArray();
        // The bag, and the ticket further down, are payments that start not ready and are tagged
        // "Player".
        khack.TuiXach = Payment("TuiXach", 3, -3, false);
        khack.TuiXach.tag = "Player";

        var till = Build.Obj("MayTinhTien", 0, 2.5f);
        Build.Animator(till, false);
        var may = till.AddComponent<MayTinhTien>();
        (may.mayDong, may.effect, may.khack) = (Build.Obj("MayDong", 0, 0, till), effect, customer);
        may.Phieu = Payment("Phieu", 1.5f, 2.5f, false);
        may.Phieu.tag = "Player";
        // The ticket starts at zero scale.
        may.Phieu.transform.localScale = Vector3.zero;
        may.showMoney = Build.Hidden(Build.Obj("ShowMoney", 0, 1, till)).AddComponent<UnityEngine.UI.Text>();
        // Twelve hidden Bo objects sit at (2, 0), named Bo1 to Bo12.
        may.bo = Enumerable.Range(1, 12).Select(k => Build.Hidden(Build.Obj("Bo" + k, 2, 0))).ToArray();

        var next = Build.Obj("BtFinishMoney", 6, 4);
        // This btNext gets no NextScreen here, and its button sends FishScreenMoney to itself.
        next.AddComponent<btNext>();
        Build.Button(next, next, "FishScreenMoney");
    }
}
