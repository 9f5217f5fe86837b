// The scenes that the example plays, built as the engine would load them (see Build.cs).
using System.Linq;
using UnityEngine;

public static class Scenes
{
    public static void Home()
    {
        Build.Camera();
        Build.Music();
        Build.Effects();

        var play = Build.Obj("BtPlay", 0, -1);
        Build.Renderer(play);
        Build.Box(play, 2, 1);
        play.AddComponent<AudioSource>().clip = Build.Clip("click", 0.2f);
        Build.Animator(play, false);
        play.AddComponent<BtPlay>().effect = Build.Hidden(Build.Obj("EffectPlay", 0, 0, play));

        var sound = Build.Obj("BtSound", 6, 4);
        var setting = sound.AddComponent<SoundSetting>();
        setting.sprite_music = Build.Sprite("music");
        setting.sprite_nomusic = Build.Sprite("nomusic");
        Build.Button(sound, sound, "Setting");

        Build.Obj("BoxExitControl").AddComponent<Home_BoxExit>();
    }

    /// <summary>The exit box that Home_BoxExit opens: Yes quits, No closes it.</summary>
    public static GameObject BoxExit()
    {
        var box = Build.Obj("BoxExit");
        Build.Renderer(box);
        var yes = Build.Obj("Yes", -1.5f, 0, box);
        Build.Box(yes);
        yes.AddComponent<Home_Button_Yes>();
        var no = Build.Obj("No", 1.5f, 0, box);
        Build.Box(no);
        no.AddComponent<Home_Button_No>().boxExit = box;
        return box;
    }

    /// <summary>The loading bar; its animation ends with the event ShowInterStitial.</summary>
    public static void Loading()
    {
        Build.Camera();
        var bar = Build.Obj("ThanhLoad", 0, -3);
        Build.Renderer(bar);
        Build.Animator(bar, false);
        bar.AddComponent<Loading>();
        bar.AddComponent<ThanhLoad>();
    }

    public static readonly string[] BuyerNames = { "Buyer1", "Buyer2", "Buyer3", "Buyer4", "Buyer5_1", "Buyer5_2" };

    /// <summary>The shop: scraps to clean with the vacuum, then the customers come in.</summary>
    public static void Select()
    {
        var cam = Build.Camera();
        Build.Music();
        var effects = Build.Effects();

        var shop = Build.Hidden(Build.Obj("GrShowBuyer"));
        var vacuum = Build.Obj("Mayhutbui", -5, -3);
        Build.Renderer(vacuum);
        Build.Box(vacuum);
        vacuum.AddComponent<DrapItem>();
        var m = vacuum.AddComponent<Mayhutbui>();
        m.SoundPlay = effects;
        m.effDone = Build.Hidden(Build.Obj("EffDone", 0, 0, vacuum));
        m.ShowBuyer = shop;
        m.audioeff = Build.Clip("vacuum", 2);
        var mouth = Build.Obj("BoxHutbui", 0, -0.6f, vacuum);
        Build.Box(mouth, 0.8f, 0.4f);
        mouth.AddComponent<CheckBoxHutbui>();
        foreach (var (x, y) in new[] { (-1f, -3f), (1f, -2.5f), (3f, -3.2f) })
        {
            var rac = Build.Obj("Rac", x, y);
            Build.Renderer(rac);
            Build.Box(rac, 0.5f, 0.5f);
            rac.AddComponent<RacClean>().Target = mouth.transform;
        }

        var show = shop.AddComponent<ShowBuyer>();
        shop.AddComponent<AudioSource>();
        show.audio_dooropen = Build.Clip("dooropen");
        show.audio_doorclose = Build.Clip("doorclose");
        var door = Build.Obj("Door", 7, 0, shop);
        Build.Animator(door);
        show.Door = door;

        var popups = Enumerable.Range(1, 5).Select(Popup).ToArray();
        var places = new[] { (-4f, -1f), (-1.5f, -1f), (1f, -1f), (3.5f, -1f), (-4f, -1f), (-1.5f, -1f) };
        var buyers = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            var b = buyers[i] = Build.Hidden(Build.Obj(BuyerNames[i], 7, -1, shop));
            b.AddComponent<AudioSource>();
            var id = i < 4 ? i + 1 : 5;
            var think = Think(b, popups[id - 1], popups.Where((p, k) => k != id - 1).ToArray(), id);
            var pos = Build.Obj(BuyerNames[i] + "Pos", places[i].Item1, places[i].Item2, shop).transform;
            var ani = Build.Obj("Skeleton", 0, 0, b).AddComponent<SkeletonAnimation>();
            if (i == 2)
            {
                var b3 = b.AddComponent<Buyer3>();
                (b3.Door, b3.ani, b3.NewPos, b3.time, b3.Think) = (door, ani, pos, 4, think);
                b3.NewPos2 = Build.Obj("Buyer3Pos2", 2, -1, shop).transform;
            }
            else if (i == 3)
            {
                var b4 = b.AddComponent<Buyer4>();
                (b4.Door, b4.anibt, b4.Think, b4.NewPos1) = (door, ani, think, pos);
                b4.aniquaylung = Build.Hidden(Build.Obj("SkeletonBack", 0, 0, b)).AddComponent<SkeletonAnimation>();
                b4.NewPos2 = Build.Obj("Buyer4Pos2", 4.5f, 0, shop).transform;
                b4.NewPos3 = Build.Obj("Buyer4Pos3", 4, -1, shop).transform;
                b4.NewPos4 = Build.Obj("Buyer4Pos4", 5, -1, shop).transform;
            }
            else
            {
                var b1 = b.AddComponent<Buyer>();
                (b1.Door, b1.ani, b1.NewPos, b1.time, b1.Think) = (door, ani, pos, 4, think);
            }
        }
        (show.Buyer1, show.Buyer2, show.Buyer3, show.Buyer4, show.Buyer5_1, show.Buyer5_2) =
            (buyers[0], buyers[1], buyers[2], buyers[3], buyers[4], buyers[5]);

        var chuquan = Build.Hidden(Build.Obj("ChuquanThink", -6, 2, shop));
        var st = chuquan.AddComponent<ShowThink>();
        st.Root = Build.Obj("Bubble", 0, 0.5f, chuquan, -1);
        st.renderIcon = Build.Renderer(st.Root);
        st.spriteIcon = Build.Sprites("think", 3);
        Build.Button(st.Root, chuquan, "LoadScreenDressChuquan");
        st.GrDressup = Build.Hidden(Build.Obj("GrDressup", 9, 0));
        st.GrSelect = shop;
        st.Campos = cam.transform;
        show.ChuquanThink = chuquan;
    }

    /// <summary>A customer's think bubble: tapped, it opens this customer's dress popup.</summary>
    static GameObject Think(GameObject buyer, GameObject popup, GameObject[] others, int id)
    {
        var think = Build.Hidden(Build.Obj("Think", 0, 1.5f, buyer, -1));
        var bt = think.AddComponent<BuyerThink>();
        bt.Root = Build.Obj("Bubble", 0, 0, think);
        bt.renderIcon = Build.Renderer(bt.Root);
        Build.Button(bt.Root, think, "LoadSelectDressForBuyer" + id);
        bt.spriteIcon = Build.Sprites("dress", 12);
        bt.spriteIconRandom = new Sprite[6];
        bt.PopupSelectDress = popup;
        bt.PopupSelectDressOther = others;
        return think;
    }

    /// <summary>Customer id's popup: six dress icons to pick from and a close button.</summary>
    static GameObject Popup(int id)
    {
        var popup = Build.Hidden(Build.Obj("PopupSelectDress" + id, 0, 0, null, -5));
        var p = popup.AddComponent<PopupSelectDress>();
        p.allimg = Build.Sprites("dress", 12);
        p.renderIcons = new SpriteRenderer[6];
        for (int k = 0; k < 6; k++)
        {
            var icon = Build.Obj("Icon" + (k + 1), -5 + 2 * k, 0, popup);
            Build.Button(icon, popup, "PressIcon" + (k + 1));
            p.renderIcons[k] = icon.GetComponent<SpriteRenderer>();
        }
        Build.Button(Build.Obj("Close", 6, 3, popup), popup, "Close");
        return popup;
    }
}
