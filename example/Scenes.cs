// The scenes, built in code with the names and components the scripts look up; art and sounds are named placeholders.
using UnityEngine;

public static class Scenes
{
    const int GameLayer = 15;

    /// <summary>
    /// Returns true after building the named scene, and false without building anything for any
    /// other name. EnCardTest and EnCard give the same card scene. G1, G2 and G3 all go to Game,
    /// which uses the name to choose its controller and its links to the other two games.
    /// </summary>
    public static bool Build(string name)
    {
        switch (name)
        {
            case "Tweens":
                Tweens();
                return true;
            case "EnCardTest":
            case "EnCard":
                CardScene();
                return true;
            case "G1":
            case "G2":
            case "G3":
                Game(name);
                return true;
        }
        return false;
    }

    /// <summary>
    /// The parent is set before the position, so x, y and z are local to the parent. With a null
    /// parent the object is a root and they are world coordinates.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, float z)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Make(string name, GameObject parent) { return Make(name, parent, 0, 0, 0); }

    // A visible object; under a card it stays hidden until the card is seen.
    static GameObject Shown(string name, GameObject parent, float x, float y, float z, bool enabled)
    {
        GameObject go = Make(name, parent, x, y, z);
        // The texture goes through the renderer's material, so the renderer has to be added first.
        // Each object's texture carries the object's own name.
        go.AddComponent<Renderer>().enabled = enabled;
        go.renderer.material.mainTexture = Texture(name);
        return go;
    }

    /// <summary>
    /// The size is in the object's own space, so the box turns and scales with the object. Every
    /// object made touchable here goes on GameLayer, and a disabled box cannot be hit until
    /// something enables it.
    /// </summary>
    static BoxCollider Touchable(GameObject go, float x, float y, float z, bool enabled)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.enabled = enabled;
        go.layer = GameLayer;
        return box;
    }

    /// <summary>
    /// Each call makes a new texture, so two textures with the same name are still different
    /// objects.
    /// </summary>
    static Texture2D Texture(string name) { return new Texture2D(2, 2) { name = name }; }

    static Texture2D[] Textures(params string[] names) { return System.Array.ConvertAll(names, Texture); }

    static AudioClip Clip(string name, float length) { return new AudioClip { name = name, length = length }; }

    static AudioSource Sound(GameObject go, string clip, float length)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = Clip(clip, length);
        return source;
    }

    /// <summary>
    /// The camera is made at the root, so x, y and z are world coordinates. The size is half the
    /// visible height in world units: on a 600-pixel-high screen, size 5 gives 600 / 10 = 60 pixels
    /// per unit.
    /// </summary>
    static Camera MakeCamera(string name, float x, float y, float z, Quaternion rotation, float size)
    {
        GameObject go = Make(name, null, x, y, z);
        go.transform.localRotation = rotation;
        Camera camera = go.AddComponent<Camera>();
        camera.orthographicSize = size;
        return camera;
    }

    static void Tweens()
    {
        // At z -10 with no rotation the camera looks along +z, so Quan at z -1 lies in front of
        // the plane at z 0.
        Camera camera = MakeCamera("Main Camera", 0, 0, -10, Quaternion.identity, 5);
        TweenSence tween = camera.gameObject.AddComponent<TweenSence>();
        tween.plane = Shown("Plane", null, 0, 0, 0, true);
        tween.loadingTex = Textures("loading 0", "loading 1");
        Shown("Quan", null, 0, -3, -1, true).AddComponent<LoadQuan>();
    }

    // The AR camera looks down on the cards, which lie at the middle of the screen.
    static void CardScene()
    {
        // Euler(90, 0, 0) turns the forward axis from +z to -y, so from y 50 the camera looks
        // straight down on the cards at y 0. A size of 10 shows 20 units from the bottom of the
        // screen to the top.
        GameObject camera = MakeCamera("ARCamera", 0, 50, 0, Quaternion.Euler(90, 0, 0), 10).gameObject;
        // ControlGloble.Awake finds this object by the name LightMask.
        Shown("LightMask", null, 0, -1, 0, true);
        camera.AddComponent<ControlGloble>();
        camera.AddComponent<VELVOVIO_MainGUI>();

        GameObject fish = Card<ControlImageTarget>("fish2");
        Model(fish, "particle");
        GameObject light = Card<ControlImageTarget>("light");
        Model(light, "particle");

        GameObject bus = Card<ControlImageTargetbus>("bus");
        GameObject busModel = Model(bus, "particle");
        Shown("lumian", Make("pasted__group4", Make("group", busModel)), 0, 0, 0, false);
        GameObject taxi = Card<ControlImageTargettaxi>("taxi");
        Shown("dimian_dimain", Model(taxi, "particle"), 0, 0, 0, false);

        GameObject car = Card<ControlImageTargetcar>("car");
        GameObject carModel = Model(car, "particle");
        // Four hidden objects sit at the corners x = ±1.2, z = ±1 of the car model, 0.5 up.
        Shown("frw", carModel, 1.2f, 0.5f, -1, false);
        Shown("flw", carModel, 1.2f, 0.5f, 1, false);
        Shown("brw", carModel, -1.2f, 0.5f, -1, false);
        Shown("blw", carModel, -1.2f, 0.5f, 1, false);
        // A thin 60 by 60 box hangs under the card itself, not under the model, and stays disabled
        // until the card is found. Touchable puts it on GameLayer.
        Touchable(Make("Ground", car), 60, 0.1f, 60, false);

        GameObject clock = Card<ControlImageTargetclock>("clock");
        // The three clock objects sit under clock_body/group4, 2.1 above the model's origin, and
        // are stacked 0.01 apart in y.
        GameObject face = Make("group4", Make("clock_body", Model(clock, "particle")), 0, 2.1f, 0);
        Shown("shi", face, 0, 0, 0, false);
        Shown("fen", face, 0, 0.01f, 0, false);
        Shown("miao", face, 0, 0.02f, 0, false);

        GameObject q1 = Card<ControlImageTargetQ>("Q1");
        Model(q1, "Q1_particle");
        // Find("audio") relies on the audio child that Model has just made, so these lines must
        // come after Model.
        Sound(Make("hdc 0", q1.transform.Find("audio").gameObject), "Q1 hdc 0", 1.5f);
        Sound(Make("hdc 1", q1.transform.Find("audio").gameObject), "Q1 hdc 1", 1.5f);

        foreach (string game in new[] { "G1", "G2", "G3" })
            Shown(game + "_prefab", Card<ControlImageTargetGame>(game), 0, 0, 0, false);

        Game3Card();
        GameBfCard();
    }

    /// <summary>
    /// DefaultTrackableEventHandler.Start fetches the TrackableBehaviour and the
    /// ControlImageTargetIn component from this same object, so each card carries the tracker, its
    /// controller T and the handler together.
    /// </summary>
    static GameObject Card<T>(string name) where T : Component, new()
    {
        GameObject card = Make(name, null);
        card.AddComponent<TrackableBehaviour>();
        card.AddComponent<T>();
        card.AddComponent<DefaultTrackableEventHandler>();
        return card;
    }

    /// <summary>
    /// Model uses these names three ways: as animation clips, as audio children and as particle
    /// children.
    /// </summary>
    static readonly string[] ModelClips = { "cc 0", "dj 0", "dj 1", "hd 0", "hd 1" };

    // NAME_prefab with its clips and collider, its sounds under "audio" and its particles.
    static GameObject Model(GameObject card, string particles)
    {
        string name = card.name;
        GameObject model = Shown(name + "_prefab", card, 0, 0, 0, false);
        // A 4 by 2 by 4 box centred at y 1 spans y 0 to 2 above the card. Touchable has just put
        // the model on GameLayer, and the next line sets it back to layer 0, so a ray cast masked
        // to GameLayer alone misses it.
        Touchable(model, 4, 2, 4, false).center = new Vector3(0, 1, 0);
        model.layer = 0;
        Animation animation = model.AddComponent<Animation>();
        GameObject audio = Make("audio", card);
        Sound(Make("cn", audio), name + " cn", 1);
        Sound(Make("en", audio), name + " en", 1);
        foreach (string clip in ModelClips)
        {
            // The clips hd 0 and hd 1 last 1.5 seconds; cc 0, dj 0 and dj 1 last 2.
            animation.AddClip(new AnimationClip { length = clip.StartsWith("hd") ? 1.5f : 2 }, clip);
            // Sound lengths differ from clip lengths: cc 0 lasts 2 seconds and the other four 1.5.
            // For the card fish2, the hd 0 sound is named "fish2 hd 0".
            Sound(Make(clip, audio), name + " " + clip, clip == "cc 0" ? 2 : 1.5f);
        }
        GameObject particle = Make(particles, card);
        // There is one ParticleSystem per clip name, under a child named by particles: "particle",
        // or "Q1_particle" for Q1.
        foreach (string effect in ModelClips)
            Make(effect, particle).AddComponent<ParticleSystem>();
        return model;
    }

    static readonly string[] Game3Words = { "apple", "banana", "bear", "bird", "cat", "dog", "duck", "egg", "fish", "hat", "pig", "rabbit" };

    static void Game3Card()
    {
        GameObject card = Card<Game3>("Game3");
        Game3 game = card.GetComponent<Game3>();
        game.GameAudioEN = new AudioSource[Game3Words.Length];
        game.GameAudioCN = new AudioSource[Game3Words.Length];
        for (int i = 0; i < Game3Words.Length; i++)
        {
            // The things sit four to a row, 4 apart. x = -6 + 4 * (i % 4) gives -6, -2, 2 and 6,
            // and z = 4 - 4 * (i / 4) gives rows at 4, 0 and -4. So dog, at i = 5, sits at x -2, z
            // 0.
            GameObject thing = Shown(Game3Words[i], card, -6 + 4 * (i % 4), 0.5f, 4 - 4 * (i / 4), false);
            Touchable(thing, 3, 1, 3, false);
            // GameAudioEN[i] and GameAudioCN[i] both sit on the object for Game3Words[i], so the
            // index ties the word, the object and its sounds together.
            game.GameAudioEN[i] = Sound(thing, Game3Words[i] + " en", 1);
            game.GameAudioCN[i] = Sound(thing, Game3Words[i] + " cn", 1);
        }
        GameObject audio = Make("audio", card);
        game.ascc = new[] { Sound(Make("begin cn", audio), "Game3 begin cn", 2), Sound(Make("begin en", audio), "Game3 begin en", 2) };
    }

    static void GameBfCard()
    {
        GameObject card = Card<GameBf>("GameBf");
        string[] things = { "ball", "kite", "boat" };
        for (int i = 0; i < things.Length; i++)
            Touchable(Shown(things[i], card, -5 + 5 * i, 0.5f, 0, false), 3, 1, 3, false);
    }

    // A listening game: the start panel at x=-5000, the game at x=0, the score screen at x=5000.
    static void Game(string name)
    {
        // The camera starts over the start panel at x -5000. It carries two audio sources with no
        // clip.
        Camera camera = MakeCamera("Main Camera", -5000, 0, -10, Quaternion.identity, 5);
        camera.gameObject.AddComponent<AudioSource>();
        camera.gameObject.AddComponent<AudioSource>();
        Shown("Bg", null, -5000, 0, 1, true);
        GameObject start = Make("Bin", null, -5000, 0, 0);
        Button("BinOk", start, 2, -2);
        Button("BinClose", start, -2, -2);

        GameObject menu = Make("Menu", null);
        Button("Close", menu, -7.5f, 4);
        Button("Reset", menu, -6.3f, 4);
        Button("Miusic", menu, -5.1f, 4);
        float linkY = 4;
        // Only links to the other two games are made, stacked down from y 4 in steps of 1.5. For
        // G2 that puts ToG1 at 4 and ToG3 at 2.5.
        foreach (string other in new[] { "G1", "G2", "G3" })
        {
            if (other == name) continue;
            Button("To" + other, menu, 7.5f, linkY);
            linkY -= 1.5f;
        }

        GameObject[] quan = new GameObject[5];
        for (int i = 0; i < quan.Length; i++)
        {
            // Five rings sit at x -3, -1.5, 0, 1.5 and 3, each with a hidden mark 0.1 nearer the
            // camera.
            quan[i] = Shown("Quan" + (i + 1), null, -3 + 1.5f * i, 4.2f, 0, true);
            Shown("mark", quan[i], 0, 0, -0.1f, true).SetActive(false);
        }
        GameObject resault = Shown("Resault", null, 6, -3.5f, 0, true);
        resault.SetActive(false);
        GameObject timer = Shown("Timer", null, 6, 2.5f, 0, true);
        timer.SetActive(false);

        GameObject score = Make("JiFen", null, 5000, 0, 0);
        ControlScoring scoring = score.AddComponent<ControlScoring>();
        scoring.StarTexOpen = Textures("star open 1", "star open 2", "star open 3");
        scoring.StarTexClose = Textures("star close 1", "star close 2", "star close 3");
        Shown("Star1", score, -2.5f, 1.5f, 0, true).transform.localScale = Vector3.zero;
        Shown("Star2", score, 0, 2, 0, true).transform.localScale = Vector3.zero;
        Shown("Star3", score, 2.5f, 1.5f, 0, true).transform.localScale = Vector3.zero;
        Shown("Main", score, 0, 0, 0.5f, true).transform.localScale = Vector3.zero;
        Shown("MainQaun", score, 0, 0, 0.6f, true);
        Button("JiFClose", score, -2, -3).SetActive(false);
        Button("JiFReset", score, 2, -3).SetActive(false);

        GameObject control = Make("MainControl", null);
        string[] words;
        // Fields set through dynamic are bound at run time, so a name that one controller lacks
        // raises a RuntimeBinderException only when that game is built.
        dynamic game;
        if (name == "G1")
        {
            G1Control g1 = control.AddComponent<G1Control>();
            game = g1;
            words = new string[10];
            // The words are kp 0 to kp 9, ten in all, the same count and order as the KpImage
            // textures 0 to 9.
            for (int i = 0; i < words.Length; i++) words[i] = "kp " + i;
            g1.KpImage = Textures("0", "1", "2", "3", "4", "5", "6", "7", "8", "9");
            g1.Box = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                GameObject box = Shown("Box" + (i + 1), null, -4 + 4 * i, -0.5f, 0, true);
                // The 90-degree turn about x makes the box's local y point along world z. As the
                // camera sees it, the 3 by 0.1 by 3 collider is then 3 wide, 3 high and 0.1 deep.
                box.transform.localRotation = Quaternion.Euler(90, 0, 0);
                Touchable(box, 3, 0.1f, 3, true);
                Shown("face", box, 0, 0.05f, 0, true);
                g1.Box[i] = box;
            }
            g1.BoxMask = Shown("BoxMask", null, 0, -0.5f, -0.5f, true);
            g1.BoxMask.SetActive(false);
        }
        else if (name == "G2")
        {
            G2Control g2 = control.AddComponent<G2Control>();
            game = g2;
            words = new[] { "ear", "eye", "face", "foot", "hair", "hand", "nose", "tummy" };
            g2.MainObj = Character(new[] { "dj 0" }, words);
            g2.MainObj.AddComponent<UVAnimation>();
            for (int i = 0; i < words.Length; i++)
                Touchable(Make(words[i], g2.MainObj, -3 + 2 * (i % 4), 1 - 2.5f * (i / 4), -0.5f), 1.5f, 1.5f, 0.1f, true);
        }
        else
        {
            G3Control g3 = control.AddComponent<G3Control>();
            game = g3;
            words = new[] { "biscuit", "bread", "cake", "candy", "chicken", "egg", "fish", "icecream", "meat", "noodles", "rice", "soup" };
            // All three clips go in as idle ones, so each lasts 2 seconds. G3 passes no part
            // clips.
            g3.MainObj = Character(new[] { "dj 0", "hd 0", "hd 1" }, new string[0]);
            g3.MainObj.transform.localPosition = new Vector3(-5, 1, 0);
            g3.ShiWu = new GameObject[words.Length];
            for (int i = 0; i < words.Length; i++)
            {
                // The foods sit six to a row, 1.7 apart: x runs from -1.5 to 7, and y is 1.5 for
                // the first row and -1 for the second. Icecream, at i = 7, sits at x 0.2, y -1.
                GameObject food = Shown(words[i], null, -1.5f + 1.7f * (i % 6), 1.5f - 2.5f * (i / 6), 0, true);
                Touchable(food, 1.5f, 1.5f, 0.1f, true);
                Shown("light", food, 0, 0, -0.1f, true);
                g3.ShiWu[i] = food;
            }
        }
        // The fields the three game controls share, under the same names.
        game.AudKpCN = Clips(words, " cn");
        game.AudKpEN = Clips(words, " en");
        game.AudRight = Clips(new[] { "right 0", "right 1", "right 2" }, " en");
        game.AudRightCn = Clips(new[] { "right 0", "right 1", "right 2" }, " cn");
        game.AudWorng = Clips(new[] { "wrong 0", "wrong 1", "wrong 2" }, " en");
        game.AudWorngCn = Clips(new[] { "wrong 0", "wrong 1", "wrong 2" }, " cn");
        // There is one intro clip per language, named after the game, such as "G1 intro cn", each
        // 2 seconds long.
        game.AudCN = Clips(new[] { name + " intro" }, " cn", 2);
        game.AudEN = Clips(new[] { name + " intro" }, " en", 2);
        game.RightEf = Clip("right effect", 0.5f);
        game.WorngEf = Clip("wrong effect", 0.5f);
        game.ResaultTex = Textures("right", "wrong");
        game.QuanRW = Textures("0", "1");
        game.TimeTex = Textures("time 0", "time 1", "time 2", "time 3", "time 4");
        game.Quan = quan;
        game.Resault = resault;
        game.TimerObj = timer;
        game.csi = scoring;
        control.AddComponent<UIEventControl>();
    }

    static GameObject Button(string name, GameObject parent, float x, float y)
    {
        GameObject button = Shown(name, parent, x, y, 0, true);
        Touchable(button, 1.2f, 1.2f, 0.1f, true);
        return button;
    }

    static AudioClip[] Clips(string[] names, string language, float length = 1)
    {
        // The suffix is appended as given, so "right 0" with " en" becomes "right 0 en".
        return System.Array.ConvertAll(names, n => Clip(n + language, length));
    }

    static GameObject Character(string[] idle, string[] parts)
    {
        GameObject character = Shown("MainObj", null, 0, 0, 0.2f, true);
        Animation animation = character.AddComponent<Animation>();
        foreach (string clip in idle) animation.AddClip(new AnimationClip { length = 2 }, clip);
        // Idle clips last 2 seconds and part clips 1.5. G2 passes its words as parts, so each
        // touch area has a clip of the same name.
        foreach (string clip in parts) animation.AddClip(new AnimationClip { length = 1.5f }, clip);
        return character;
    }
}
