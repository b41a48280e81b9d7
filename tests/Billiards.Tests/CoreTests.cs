/*
 * Exercises the app's shared infrastructure through TestApp and hand-built GameObjects. It covers
 * the window stack and its animations, modal dialogs, scene transitions, tooltips, vocabulary
 * text, sound, prefab spawning and pooling, and helpers such as hashing, timers and the JSON
 * class. Each test fills the fields a component needs by name with Set, drives time with Frames or
 * Seconds, and checks positions, active flags, texts and counts. Unity's overloaded equality
 * reports destroyed objects as null. Short thread sleeps step past the sound system's repeat
 * guard.
 */
using System.Reflection;
using Assets.Scripts.Billiards.App;
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.App.Helpers;
using Assets.Scripts.Billiards.App.ModalWindowsManager;
using Assets.Scripts.Billiards.App.ModalWindowsManager.Elements;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.SceneAnimationManager;
using Assets.Scripts.Billiards.App.Services;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.App.TextFormaters;
using Assets.Scripts.Billiards.App.Tooltip;
using Assets.Scripts.Billiards.App.WindowManager;
using Assets.Scripts.Billiards.App.WindowManager.Controllers;
using Assets.Scripts.Billiards.Modules.Preloader;
using Assets.Scripts.Billiards.Modules.Settings;
using Assets.Scripts.Common.Helpers;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Billiards.Tests.TestApp;

namespace Billiards.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// destroyable defaults to false; only the full-screen test asks for a window to be
        /// destroyed on close.
        /// </summary>
        private static void Show(TestApp app, GameObject go, bool fullScreen, Window type, bool destroyable = false)
        {
            app.Get<ShowWindowSignal>().Dispatch(new WindowContentVO(go, fullScreen, type, destroyable));
        }

        [Fact]
        public void WindowStackShowsAnimatesClosesAndReportsEmpty()
        {
            var app = TestApp.Start();
            var model = app.Get<WindowManagerModel>();
            var empty = 0;
            app.Get<AllWindowClosedSignal>().AddListener(() => empty++);
            var shop = new GameObject("shop", typeof(RectTransform));
            var rect = (RectTransform)shop.transform;
            rect.sizeDelta = new Vector2(300, 200);
            var slide = shop.AddComponent<SimpleWindowAnimations>();
            Set(slide, "Content", shop.AddComponent<GetContent>());

            // The shop is 300 wide, so it starts one width to the left, at −300, and slides to
            // zero within 0.5 seconds even though the modal is opened above it.
            Show(app, shop, false, Window.SHOP);
            Show(app, new GameObject("modal"), false, Window.MODAL);
            Assert.Equal(-300f, rect.anchoredPosition.x);
            app.Seconds(0.5f);
            Assert.Equal(Vector2.zero, rect.anchoredPosition);
            Assert.Equal(Window.MODAL, model.CurrentActiveWindow());

            // Closing the top makes the shop active again. Closing all slides it back to −300,
            // deactivates it and reports the empty stack once, not once per window.
            app.Get<CloseTopWindowSignal>().Dispatch();
            Assert.Equal(Window.SHOP, model.CurrentActiveWindow());
            app.Get<CloseAllWindowsSignal>().Dispatch();
            app.Seconds(0.5f);

            Assert.Equal(0, model.Count);
            Assert.Equal(-300f, rect.anchoredPosition.x);
            Assert.False(shop.activeSelf);
            Assert.Equal(1, empty);
        }

        [Fact]
        public void FullScreenWindowHidesTheOneBeneathAndDestroyableIsDestroyed()
        {
            var app = TestApp.Start();
            var below = new GameObject("below");
            below.AddComponent<TopBarUpdateController>();
            below.InjectAndSpawnSubPrefabs(app.Get<IInjector>());
            var top = new GameObject("top");

            Show(app, below, false, Window.SHOP);
            // A full-screen window deactivates the one beneath after its transition; showing the
            // same object a second time must leave it active.
            Show(app, top, true, Window.OTHER, true);
            app.Seconds(0.6f);
            Assert.False(below.activeSelf);
            Show(app, top, true, Window.OTHER, true);
            app.Seconds(0.6f);
            Assert.True(top.activeSelf);

            // Closing the destroyable top reactivates the window below, and one frame later the
            // top object is destroyed.
            app.Get<CloseTopWindowSignal>().Dispatch();
            app.Frames(1);

            Assert.True(below.activeSelf);
            Assert.True(top == null);
        }

        [Fact]
        public void ModalDialogButtonRunsItsActionAndClosesTheWindow()
        {
            var app = TestApp.Start();
            // Prefab creates objects under the resource paths the modal constructor and button
            // factory load; their fields are then filled by name.
            var frame = Prefab("Prefabs/Windows/ModalWindow", typeof(RectTransform), typeof(ModalWindowController));
            Set(frame.GetComponent<ModalWindowController>(), "DialogueWindow", frame.transform);
            var constructor = app.Get<ModalWindowConstructor>();
            Set(constructor, "ModalWindowPrefab", frame.transform);
            Set(constructor, "ExpandPanelPrefab", Prefab("Prefabs/Windows/ExpandPanel", typeof(RectTransform)).transform);
            ((GameObject)Resources.Load("Prefabs/Windows/AnswerPanel")).AddComponent<AnswerPanelController>();
            Prefab("Prefabs/Windows/Buttons/GREEN", typeof(Button), typeof(Text), typeof(VocabularyTextSetter));
            var clicks = 0;
            // The id IDS_OK should show as OK, and the counter proves the action runs.
            var button = ButtonFactory.GetButtonWithText(ModalButtonOption.GREEN, "IDS_OK", () => clicks++);

            // Two frames let the window build and the button text resolve before the assertions.
            constructor.CreateModalWindow(Window.MODAL, null, null, new AnswerButtonsDialogWindowElement(button));
            app.Frames(2);
            var model = app.Get<WindowManagerModel>();
            Assert.Equal(Window.MODAL, model.CurrentActiveWindow());
            Assert.Equal("OK", button.GetComponent<Text>().text);

            // One click runs the action once, closes the modal so no window is active, and
            // destroys the button with it.
            button.GetComponent<Button>().onClick.Invoke();
            app.Frames(1);

            Assert.Equal(1, clicks);
            Assert.Equal(Window.NONE, model.CurrentActiveWindow());
            Assert.True(button == null);
        }

        /// <summary>
        /// Builds an 800 by 600 scene whose transition lists are empty except for one content
        /// transform. The non-UI element type is looked up by full name; if that name no longer
        /// matches, GetType returns null and CreateInstance throws.
        /// </summary>
        private static GameObject Scene()
        {
            var scene = new GameObject("scene", typeof(RectTransform));
            ((RectTransform)scene.transform).sizeDelta = new Vector2(800, 600);
            var animation = scene.AddComponent<AnimationBetweenScene>();
            Set(animation, "nonUIElements", System.Array.CreateInstance(typeof(AnimationBetweenScene).Assembly.GetType("Assets.Scripts.Billiards.App.SceneAnimationManager.NonUiAnimatableContent"), 0));
            Set(animation, "Cameras", new Camera[0]);
            Set(animation, "RectTransforms", new[] { scene.AddComponent<GetContent>() });
            scene.AddComponent<ChangeContentController>();
            return scene;
        }

        [Fact]
        public void SceneChangeSlidesTheNewContentInAndDestroysTheOld()
        {
            var app = TestApp.Start();
            new GameObject("manager").AddComponent<SceneAnimationManager>();
            var lobby = Scene();
            // The first scene gets a frame to register before the second arrives. Three frames in,
            // the new scene is between −800 and −400: still off its final place, and not yet
            // halfway in.
            app.Frames(1);
            var table = Scene();
            app.Frames(3);
            Assert.InRange(((RectTransform)table.transform).anchoredPosition.x, -800f, -400f);

            // After 0.6 seconds the old scene is destroyed and the new one rests at zero.
            app.Seconds(0.6f);

            Assert.True(lobby == null);
            Assert.Equal(0f, ((RectTransform)table.transform).anchoredPosition.x, 3);
        }

        [Fact]
        public void TooltipShowsItsTextFadesInAndGoesAway()
        {
            var app = TestApp.Start();
            Prefab("Prefabs/Tooltip/TooltipText", typeof(RectTransform), typeof(Text), typeof(VocabularyTextSetter));
            var view = Prefab("Prefabs/Tooltip/TooltipView", typeof(RectTransform), typeof(CanvasGroup), typeof(Image), typeof(TooltipController));
            Set(view.GetComponent<TooltipController>(), "Background", view.GetComponent<Image>());
            var button = new GameObject("button", typeof(RectTransform)).AddComponent<ButtonTooltipController>();
            Set(button, "tooltipIds", "IDS_OK");
            Set(button, "anchroVertical", AnchorVertical.TOP);
            app.Frames(1);

            // A pivot of (0, 1) puts the tooltip's top-left corner at its anchor under TOP
            // anchoring. It fades to full alpha within 0.6 seconds, and within 5 it is destroyed
            // and TooltipVisible clears.
            button.ShowTooltip();
            app.Seconds(0.6f);
            var tooltip = button.GetComponentInChildren<TooltipController>();
            Assert.Equal(1f, tooltip.GetComponent<CanvasGroup>().alpha);
            Assert.Equal(new Vector2(0, 1), ((RectTransform)tooltip.transform).pivot);
            Assert.Equal("OK", tooltip.GetComponentInChildren<Text>().text);
            Assert.True(button.TooltipVisible);

            app.Seconds(5f);

            Assert.False(button.TooltipVisible);
            Assert.True(tooltip == null);
        }

        [Fact]
        public void TextSetterShowsFormattedVocabularyAndFollowsLanguageChange()
        {
            var app = TestApp.Start();
            new GameObject("changer").AddComponent<LanguageChanger>();
            var label = new GameObject("label").AddComponent<Text>();
            var setter = label.gameObject.AddComponent<VocabularyTextSetter>();
            var mesh = new GameObject("mesh").AddComponent<TextMesh>();
            var meshSetter = mesh.gameObject.AddComponent<VocabularyTextSetter>();
            app.Frames(1);
            // Setting IDS on a setter attached to a TextMesh writes the text at once, so the
            // setter also serves TextMesh.
            meshSetter.IDS = "IDS_PLAYERS_ONLINE";
            Assert.Equal("Players online:", mesh.text);

            // Formatters apply in order: appending with 42 gives "Players online: 42",
            // upper-casing gives "PLAYERS ONLINE: 42", and splitting puts a line break after
            // "PLAYERS ".
            setter.Set("IDS_PLAYERS_ONLINE", new CompositeTextFormater(
                new AppendTextFormater(string.Empty, " {0}", 42), new ToUpperFormater(), new SplitTextFormatter()));
            Assert.Equal("PLAYERS \nONLINE: 42", label.text);

            // The language switch is recorded, yet the expected label text stays the same.
            app.Get<ChangeLanguageSignal>().Dispatch("de");
            Assert.Equal("de", app.Get<IVocabularyService>().CurrentLanguage);
            Assert.Equal("PLAYERS \nONLINE: 42", label.text);
        }

        [Fact]
        public void VocabularyFallsBackToEnglish()
        {
            // An unknown locale still yields English text for a known id; an id missing from the
            // vocabulary comes back unchanged.
            var vocabulary = new VocabularyService();
            vocabulary.Initialize("xx_YY");

            Assert.True(vocabulary.HasIDS("IDS_CONNECTION_LOST"));
            Assert.Equal("Connection lost", vocabulary.GetIDS("IDS_CONNECTION_LOST"));
            Assert.Equal("IDS_NOT_THERE", vocabulary.GetIDS("IDS_NOT_THERE"));
        }

        /// <summary>
        /// Each listed name is registered both as a Unity AudioClip and as an Android native audio
        /// handle, then the sound system is initialized.
        /// </summary>
        private static SoundSystem Sound(TestApp app)
        {
            var assets = app.Get<BilliardsAssetManager>();
            foreach (var name in new[] { "ball_hits_ball", "ball_hits_ramp", "ball_sunk", "cue_hits_ball", "time_ticking", "players_turn",
                "victory", "defeat", "power_activate", "game_start", "click", "chat_pop" })
            {
                assets.AudioClipsDictionary[name] = Resources.Load<AudioClip>("Sounds/" + name);
                assets.AndroidAudioClipsDictionary[name] = AndroidNativeAudio.load("Sounds/" + name + ".mp3", false);
            }
            var sound = app.Get<SoundSystem>();
            sound.Init();
            return sound;
        }

        [Fact]
        public void SoundPlaysUnlessSwitchedOff()
        {
            var app = TestApp.Start();
            var sound = Sound(app);

            // The returned component is enabled while the sound plays and disabled again within
            // 0.2 seconds.
            var played = sound.PlaySound("victory");
            Assert.True(played.enabled);
            app.Seconds(0.2f);
            Assert.False(played.enabled);

            app.Get<SettingsModel>().SoundEnabled.Value = false;
            // The 60 ms sleep clears the repeat guard for victory, so the null result comes from
            // the sound setting alone.
            System.Threading.Thread.Sleep(60);
            Assert.Null(sound.PlaySound("victory"));
        }

        [Fact]
        public void SameSoundWithinFiftyMillisecondsIsDropped()
        {
            var sound = Sound(TestApp.Start());

            // A repeat of the same name within 50 ms returns null. Another name still plays, and
            // after 60 ms the first name plays again.
            Assert.NotNull(sound.PlaySound("click"));
            Assert.Null(sound.PlaySound("click"));
            Assert.NotNull(sound.PlaySound("chat_pop"));
            System.Threading.Thread.Sleep(60);
            Assert.NotNull(sound.PlaySound("click"));
        }

        [Fact]
        public void PrefabsAreInjectedSpawnedAndPooled()
        {
            var app = TestApp.Start();
            var injector = app.Get<IInjector>();
            // The spawner instantiates the prefab under itself and injects it, so the instance's
            // TopBarUpdateController gets its signal.
            var prefab = Prefab("Prefabs/Tests/Item", typeof(TopBarUpdateController));
            var spawner = new GameObject("spawner").AddComponent<PrefabSpawner>();
            spawner.Prefab = prefab;
            var gold = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero);
            var currency = spawner.gameObject.AddComponent<CurrencyValueController>();
            Set(currency, "goldSprite", gold);
            // The listed CurrencyValueController is recreated on the created instance with its
            // goldSprite. The Image is added before UseGold is set, and the sprite must then
            // appear on it.
            spawner.gameObject.AddComponent<RecreateBehavioursInitializer>().behaviours = new MonoBehaviour[] { currency };

            spawner.gameObject.InjectAndSpawnSubPrefabs(injector);
            Assert.Same(spawner.transform, spawner.CreatedInstance.transform.parent);
            Assert.NotNull(spawner.CreatedInstance.GetComponent<TopBarUpdateController>().UpdateTopBarStateSignal);
            spawner.CreatedInstance.AddComponent<Image>();
            spawner.CreatedInstance.GetComponent<CurrencyValueController>().UseGold = true;
            Assert.Same(gold, spawner.CreatedInstance.GetComponent<Image>().sprite);

            var first = new GameObject("first").AddComponent<PoolSpawnerNew>();
            first.PrefabToInstantiate = prefab;
            first.gameObject.InjectAndSpawnSubPrefabs(injector);
            var pooled = first.transform.GetChild(0).gameObject;
            // Only the first spawner component is destroyed; after one frame the second spawner
            // must get that same child object back from the pool.
            Object.Destroy(first);
            app.Frames(1);
            var second = new GameObject("second").AddComponent<PoolSpawnerNew>();
            second.PrefabToInstantiate = prefab;
            second.gameObject.InjectAndSpawnSubPrefabs(injector);

            Assert.Same(pooled, second.transform.GetChild(0).gameObject);
        }

        [Fact]
        public void UtilitiesComputeTheirResults()
        {
            // abc must give its known MD5 digest, and two generators with seed 7 must return the
            // same bounded value.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5.Md5Sum("abc"));
            Assert.Equal(new RandomSeed(7).nextMax(1000), new RandomSeed(7).nextMax(1000));
            var now = new System.DateTime(2020, 5, 1, 12, 0, 0, System.DateTimeKind.Utc);
            // The timestamp converts both ways; the round trip is compared in UTC.
            Assert.Equal(1588334400, DateTimeUtil.ToUnixTimestamp(now));
            Assert.Equal(now, DateTimeUtil.UnixTimeStampToDateTime(1588334400).ToUniversalTime());
            var value = new NotifiableValue<int>(1);
            var changes = 0;
            // Assigning the current value again raises no event, so only the change to 2 counts.
            value.ParametrizedValueChanged += v => changes++;
            value.Value = 1;
            value.Value = 2;
            Assert.Equal(1, changes);

            // FrameLoop is reset and stepped by hand. Five steps must finish the 0.05-second timer
            // exactly once and leave it stopped.
            FrameLoop.Reset();
            var timer = new Timer(0.05f);
            var finished = 0;
            timer.Finished += t => finished++;
            timer.Start();
            for (int i = 0; i < 5; i++)
            {
                FrameLoop.Step();
                timer.AdvanceTimer();
            }
            Assert.Equal(1, finished);
            Assert.False(timer.IsRunning);

            // Numbers parse to n, strings to str and booleans to b. TryGetField gives string.Empty
            // for the missing key e, and a key holding null still counts as present.
            var json = new JSON("{\"a\":[1,2.5,\"x\"],\"b\":true,\"c\":{\"d\":null}}");
            Assert.Equal(2.5, json["a"].list[1].n);
            Assert.Equal("x", json["a"].list[2].str);
            Assert.Equal(string.Empty, JSONUtils.TryGetField(json, "e"));
            Assert.True(json["b"].b);
            Assert.True(json["c"].HasField("d"));
        }

        [Fact]
        public void JsonPrintsWhatItParsesAndWhatIsAdded()
        {
            // The text covers escaped quotes, a newline, a negative fraction, true, null, and an
            // empty object and array; Print and ToString must both reproduce it exactly.
            const string text = "{\"name\":\"a \\\"b\\\"\\n\",\"list\":[1,-2.5,true,null,{}],\"sub\":{\"k\":[]}}";
            Assert.Equal(text, JSON.Create(text).Print());
            Assert.Equal(text, new JSON(text).ToString());

            var built = new JSON();
            built.AddField("n", 3);
            built.AddField("f", 0.1f);
            built.AddField("s", "v");
            // Whatever layout Print(true) gives, the reparsed copy in o must print compact, with 3
            // and 0.1f printed as 3 and 0.1.
            built.AddField("o", new JSON(built.Print(true)));
            Assert.Equal("{\"n\":3,\"f\":0.1,\"s\":\"v\",\"o\":{\"n\":3,\"f\":0.1,\"s\":\"v\"}}", built.ToString());
        }
    }
}
