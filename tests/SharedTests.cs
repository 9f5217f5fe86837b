/*
 * Covers parts used across scenes: ItemManager with a child item and ChangeModelWithIndex, the
 * CharControl character with its mouth and eyes, and the MollyTalk popup. It also covers the sound
 * scripts and several moving decorations. Parts builds one scene with the character, a hat with a
 * back child, shoes and a change button, and LoadParts registers it as "Parts". Receiver counts
 * Ping messages to show that a callback arrived. Tests advance time with Engine.Run and compare
 * sprites, animator integers, positions and PlayerPrefs keys named after the items.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SharedTests : EngineTest
{
    /// <summary>Counts the messages that a part sends it.</summary>
    class Receiver : MonoBehaviour
    {
        public int count;
        void Ping() { count++; }
    }

    Receiver receiver;
    CharControl character;

    /// <summary>A scene with the character, an item with its child, and the button that changes it.</summary>
    void Parts()
    {
        Build.Camera();
        var effects = Build.Effects();
        receiver = Build.Obj("Receiver").AddComponent<Receiver>();
        var go = Build.Obj("Char");
        Build.Animator(go);
        go.AddComponent<AudioSource>();
        character = go.AddComponent<CharControl>();
        (character.audio_smile, character.audio_waiting) = (Build.Clips("smile", 2), Build.Clips("wait", 2));
        (character.audio_eat, character.audio_dink, character.audio_sad) = (Build.Clip("eat"), Build.Clip("drink"), Build.Clip("sad"));
        character.mouthCtrl = Build.Obj("Mouth", 0, -0.5f, go);
        Build.Animator(character.mouthCtrl);
        var mouth = character.mouthCtrl.AddComponent<Mouth>();
        (mouth.stateVuive, mouth.stateBuon, mouth.stateCuoi, mouth.stateNoichuyen, mouth.stateAnuong) = (1, 2, 3, 4, 5);
        Build.Obj("Eye", 0, 0, go).AddComponent<EyeController>();

        // Sparkle is the prefab the done effect spawns, seen later as "Sparkle(Clone)".
        var sparkle = Engine.Prefab(Build.Obj("Sparkle"));
        var eff = Build.Obj("EffDone").AddComponent<EffDoneAction>();
        eff.effs = new[] { sparkle };
        ItemManager Item(string name, Sprite[] imgs, GameObject parent = null)
        {
            var item = Build.Obj(name, 0, 2, parent);
            Build.Renderer(item, "none");
            var m = item.AddComponent<ItemManager>();
            (m.imgs, m.SoundEff, m.EffManager, m.charcontrol, m.CheckSpriteAwake) = (imgs, effects, eff, character, true);
            return m;
        }
        var hat = Item("Hat", Build.Sprites("hat", 3));
        hat.ChildOJ = Item("HatBack", Build.Sprites("hatback", 3), hat.gameObject);
        // The child gets no character, so only the parent's change can make the character react.
        hat.ChildOJ.charcontrol = null;
        // Shoes index 0 has no sprite, which drives the no-effect case below.
        Item("Shoes", new[] { null, Build.Sprite("shoes1") });

        var bt = Build.Obj("BtHat", 5, -3);
        var change = bt.AddComponent<ChangeModelWithIndex>();
        (change.Model, change.index, change.IsSendMessWhenDone, change.OJReceiveMess, change.mess) = (new[] { hat }, 2, true, receiver.gameObject, "Ping");
        Build.Button(bt, bt, "ChangeModel");
    }

    void LoadParts()
    {
        Engine.RegisterScene("Parts", Parts);
        Load("Parts");
    }

    /// <summary>
    /// The null-conditional gives null for a renderer with no sprite instead of throwing.
    /// </summary>
    static string Sprite(string name) => Find(name).GetComponent<SpriteRenderer>().sprite?.name;
    static ItemManager Item(string name) => Find(name).GetComponent<ItemManager>();
    static AudioSource Effects => Find("BGScreen").GetComponent<AudioSource>();

    [Fact]
    public void ChangingAnItemChangesItsChildSavesItPlaysTheDoneEffectAndSendsTheMessage()
    {
        LoadParts();
        Engine.Run(1.1f);
        Engine.Tap(At("BtHat"));
        Engine.Run(0.4f);
        Assert.Equal(("hat2", "hatback2"), (Sprite("Hat"), Sprite("HatBack")));
        Assert.Equal(2, PlayerPrefs.GetInt("Hat"));
        Assert.StartsWith("done", Effects.clip.name);
        Assert.NotNull(GameObject.Find("Sparkle(Clone)"));
        Assert.Equal(1, receiver.count);

        int smiles = 0;
        for (int i = 0; i < 20; i++)
        {
            var before = character.GetComponent<AudioSource>().playCount;
            Item("Hat").ChangeItem(i % 3);
            smiles += character.GetComponent<AudioSource>().playCount - before;
        }
        // Over 20 changes the character's sound count must lie between 3 and 17, so it reacts on
        // some changes but not on all or none.
        Assert.InRange(smiles, 3, 17);
    }

    [Fact]
    public void AutoChangeWrapsToTheFirstItem()
    {
        LoadParts();
        var change = Find("BtHat").GetComponent<ChangeModelWithIndex>();
        change.IsAutoChange = true;
        Item("Hat").ChangeItem(2);
        change.ChangeModel();
        // With IsAutoChange, ChangeModel moves to the next index and wraps from the last, 2, back
        // to 0, then saves 1.
        Assert.Equal(("hat0", "hatback0"), (Sprite("Hat"), Sprite("HatBack")));
        change.ChangeModel();
        Assert.Equal(1, PlayerPrefs.GetInt("Hat"));
    }

    [Fact]
    public void ASavedChoiceComesBackAtAwake()
    {
        PlayerPrefs.SetInt("Hat", 1);
        LoadParts();
        Assert.Equal(("hat1", "hatback1"), (Sprite("Hat"), Sprite("HatBack")));
        // Shoes has no saved key, so it keeps its "none" sprite.
        Assert.Equal("none", Sprite("Shoes"));
    }

    [Fact]
    public void AnItemWithoutASpriteGivesNoEffectOrSoundAndStoppedTimeIgnoresAChange()
    {
        LoadParts();
        Effects.Stop();
        Item("Shoes").ChangeItem(0);
        Assert.Null(GameObject.Find("Sparkle(Clone)"));
        Assert.False(Effects.isPlaying);
        // Picking the spriteless index still saves 0 under "Shoes", but gives no sparkle and no
        // sound.
        Assert.Equal(0, PlayerPrefs.GetInt("Shoes"));
        Assert.True(PlayerPrefs.HasKey("Shoes"));

        Time.timeScale = 0;
        Find("BtHat").SendMessage("ChangeModel");
        // With timeScale 0 the hat keeps its sprite, yet the message is still sent and the count
        // becomes 1.
        Assert.Equal("none", Sprite("Hat"));
        Assert.Equal(1, receiver.count);
    }

    [Fact]
    public void TheCharactersMoodsSetItsAnimatorAndMouthAndItsEyesFollowThePointer()
    {
        LoadParts();
        var body = Find("Char").GetComponent<Animator>();
        var mouth = Find("Mouth").GetComponent<Animator>();
        Assert.Equal(2, mouth.GetInteger("state"));
        character.Smile();
        // Smile sets body 1 and mouth 3. After 2 seconds they return to body 0 and mouth 1.
        Assert.Equal((1, 3), (body.GetInteger("state"), mouth.GetInteger("state")));
        Engine.Run(2.1f);
        Assert.Equal((0, 1), (body.GetInteger("state"), mouth.GetInteger("state")));
        character.Speak();
        Assert.Equal(4, mouth.GetInteger("state"));
        character.Eat();
        Assert.Equal((5, "eat", true), (mouth.GetInteger("state"), character.GetComponent<AudioSource>().clip.name, character.GetComponent<AudioSource>().loop));
        character.Drink();
        Assert.Equal((2, 4), (body.GetInteger("state"), mouth.GetInteger("state")));
        character.Sad();
        Assert.Equal((0, 2), (body.GetInteger("state"), mouth.GetInteger("state")));

        character.GetComponent<AudioSource>().Stop();
        Engine.Run(4.5f);
        // With the source stopped, 4.5 idle seconds bring one of the waiting clips.
        Assert.StartsWith("wait", character.GetComponent<AudioSource>().clip.name);

        Engine.Move(new Vector3(5, 0));
        // The eye shifts 0.015 toward the pointer along the axis it lies on. Moving the character
        // past the pointer flips the sign.
        Assert.Equal(new Vector3(0.015f, 0, 0), Find("Eye").transform.localPosition);
        Engine.Move(new Vector3(0, -5));
        Assert.Equal(new Vector3(0, -0.015f, 0), Find("Eye").transform.localPosition);
        Find("Char").transform.position = new Vector3(10, 0);
        Engine.Move(new Vector3(5, 0));
        Assert.Equal(new Vector3(-0.015f, 0, 0), Find("Eye").transform.localPosition);
    }

    MollyTalk Popup(AudioClip talk)
    {
        Build.Camera();
        receiver = Build.Obj("Receiver").AddComponent<Receiver>();
        var go = Build.Obj("Molly");
        go.AddComponent<AudioSource>();
        var molly = go.AddComponent<MollyTalk>();
        molly.root = Build.Obj("Root", 0, 0, go);
        molly.CharMolly = Build.Animator(Build.Obj("MollyChar", 0, 0, molly.root));
        (molly.audiopopup, molly.audiopopup_phongto, molly.audiopopup_thunho) = (talk, Build.Clip("grow"), Build.Clip("shrink"));
        (molly.ReceiveMessOJ, molly.mess) = (receiver.gameObject, "Ping");
        Engine.Step();
        return molly;
    }

    [Theory]
    [InlineData(2f, 2.5f)]
    [InlineData(0f, 3f)]
    public void TheTalkPopupGrowsTalksForTheClipThenShrinksSendsItsMessageAndIsGone(float clip, float open)
    {
        // A 2-second clip keeps the popup talking for 2.5 seconds, while a null clip keeps it
        // talking for 3.
        var molly = Popup(clip > 0 ? Build.Clip("talk", clip) : null);
        var root = molly.root.transform;
        Assert.True(root.localScale.x < 0.1f);
        Engine.Run(1.05f);
        // After 1.05 seconds of growth the root sits at scale 1.2 and Molly is in talking state 1.
        Assert.Equal(new Vector3(1.2f, 1.2f, 1), root.localScale);
        Assert.Equal(1, molly.CharMolly.GetInteger("state"));
        Engine.Run(open - 0.1f);
        Assert.Equal(1, molly.CharMolly.GetInteger("state"));
        Engine.Run(0.2f);
        Assert.Equal(0, molly.CharMolly.GetInteger("state"));
        Assert.Equal(0, receiver.count);
        Engine.Run(0.8f);
        // The message arrives during the shrink, within 0.8 seconds after talking ends, and the
        // popup object is then destroyed.
        Assert.Equal(1, receiver.count);
        Assert.Null(Find("Molly"));
    }

    [Fact]
    public void TheSceneSoundsPlayTheirClipsAndNoneWithSoundOff()
    {
        Build.Camera();
        var fx = Build.Effects(true);
        Engine.Step();
        // On its first frame the effects object shows the banner and plays "start".
        Assert.True(MyAdsManager.Instance.BannerShown);
        Assert.Equal("start", Effects.clip.name);
        fx.PlayAudioCap();
        Assert.Equal("cap", Effects.clip.name);
        fx.PlayAudioShowChecklist();
        Assert.Equal("checklist", Effects.clip.name);
        fx.PlayAudioStep(Build.Clip("step"), true);
        Assert.True(Effects.loop && Effects.clip.name == "step");
        fx.StopAudioEffect();
        Assert.False(Effects.isPlaying);

        Engine.LoadScene("Select");
        Engine.Step();
        var game = Find("SoundGame").GetComponent<ConTrollerSound>();
        game.CallSoundGame(3);
        Assert.Equal("game3", game.game.clip.name);
        Assert.True(game.game.isPlaying);

        // A stored 1 mutes, so a new effects object starts silent and its play calls play nothing.
        PlayerPrefs.SetInt("IsSound", 1);
        var mute = Build.Effects();
        Engine.Step();
        Assert.False(mute.GetComponent<AudioSource>().isPlaying);
        mute.PlayAudioFinishScreen();
        mute.PlayAudioFinishAction();
        mute.PlayAudioCapSucess();
        Assert.Equal(0, mute.GetComponent<AudioSource>().playCount);
    }

    [Fact]
    public void TheDecorationsMoveAsTheirScriptsSay()
    {
        Build.Camera();
        var walker = Build.Obj("Walker");
        var move = walker.AddComponent<MoveEffHome>();
        (move.Pos1, move.Pos2, move.time) = (Build.Obj("P1", -2, 0).transform, Build.Obj("P2", 2, 0).transform, 2);
        var scroll = Build.Obj("Scroll").AddComponent<TweenScrollEff>();
        (scroll.Target, scroll.TimeSroll) = (Build.Obj("ScrollTo", 0, 3).transform, 1);
        var fade = Build.Obj("Fade").AddComponent<FadeManager>();
        Build.Renderer(Build.Obj("Fading", 0, 0, fade.gameObject));
        var spin = Build.Obj("Spin").AddComponent<SpriteMaskExample06Rotator>();
        (spin.clockwise, spin.counterclockwise) = (new[] { Build.Obj("Cw").transform }, new[] { Build.Obj("Ccw").transform });
        Build.Obj("Squash").AddComponent<SpriteMaskExample06Scaller>().target = Build.Obj("Squashed").transform;
        var slide = Build.Obj("Slide").AddComponent<SpriteMaskExample06Translator>();
        (slide.target, slide.min, slide.max) = (Build.Obj("Slid", 1, 1).transform, new Vector2(0, 0), new Vector2(1, 2));
        var blood = Build.Obj("Blood").AddComponent<SpriteMaskExample07DestroyBlood>();
        blood.sr = Build.Renderer(blood.gameObject);
        Engine.Step();
        scroll.Scroll();
        fade.Lammo();

        Engine.Run(1.5f);
        Assert.Equal(new Vector3(0, 3, 0), At("Scroll"));
        // The rotators turn 10 degrees per second, one each way, checked to one place.
        Assert.Equal(10 * Time.time, Find("Cw").transform.eulerAngles.z, 1);
        Assert.Equal(360 - 10 * Time.time, Find("Ccw").transform.eulerAngles.z, 1);
        float n = Mathf.Sin(Time.time);
        // Both the squash and the slide follow the sine of Time.time.
        Assert.Equal(new Vector3(1 - 0.2f * n, 1 + 0.2f * n, 0), Find("Squashed").transform.localScale);
        Assert.Equal(new Vector3(1 + n, 1 + 2 * n, 0), Find("Slid").transform.localPosition);
        // The blood alpha falls by one third per second, measured one frame behind. The fade alpha
        // falls 0.007 per frame, so 90 frames give 0.37.
        Assert.Equal(1 - (Time.time - Engine.FrameTime) / 3, Find("Blood").GetComponent<SpriteRenderer>().color.a, 2);
        Assert.Equal(1 - 0.007f * 90, Find("Fading").GetComponent<SpriteRenderer>().color.a, 2);

        Engine.Run(0.52f);
        // The walker reaches P2 after about 2 seconds and faces back with scale -1. By about 4
        // seconds it is at P1 with scale 1.
        Assert.InRange(At("Walker").x, 1.9f, 2);
        Assert.Equal(-1, Find("Walker").transform.localScale.x);
        Engine.Run(2);
        Assert.InRange(At("Walker").x, -2, -1.9f);
        Assert.Equal(1, Find("Walker").transform.localScale.x);
        Assert.Null(Find("Blood"));
        Assert.Null(Find("Fading"));
    }
}
