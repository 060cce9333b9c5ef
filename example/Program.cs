// The host's part of the game, which Unity plays on the phone: it builds the one scene that the scripts
// expect, as the game's Unity scene holds it (blank sprites named after the field they fill), runs the
// stand-in engine's frames and reads the player's typed commands, one a line:
//   wait S | key K | hold K | release K (K: left, right, down)
//   click O | press O | lift O (O: newgame, support, buy, close, left, right, down)
//   leaderboards | achievements
// After each command it prints one line of key=value pairs. A first argument seeds Random.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the scene that the game's scripts look up, then turns each line of standard input into
/// engine calls and prints the resulting state. Main wires the scripts to their sprites, renderers,
/// colliders and the shared camera transform through the small helpers Obj, Sprites, Renderer,
/// Renderers, Segment, Flash and Lightning. The obstacle segments are marked as prefabs, which the
/// engine does not run; only copies of them run. The command loop drives Engine: frames advance
/// Time and run the scripts, while key and mouse calls feed Input and the OnMouse handlers. The
/// printed line reads static fields of mechanic and cameramove, renderer states held in locals, and
/// PlayerPrefs.
/// </summary>
public static class Program
{
    /// <summary>
    /// Horizontal offset of the side lanes from the middle lane at x = 0, so obstacles sit at
    /// -0.37, 0 or 0.37.
    /// </summary>
    const float lane = 0.37f;

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var g = new GameObject(name);
        // The parent is set before the position, so x and y are world coordinates; with the stub's
        // Transform, the object keeps them as an offset from its parent.
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>
    /// Gives sprites named name0 to name(count-1), e.g. Sprites("gfx", 4) gives gfx0, gfx1, gfx2
    /// and gfx3.
    /// </summary>
    static Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite(name + i)).ToArray();

    static SpriteRenderer Renderer(GameObject g, string sprite, bool enabled = true)
    {
        SpriteRenderer r = g.AddComponent<SpriteRenderer>();
        r.sprite = new Sprite(sprite);
        r.enabled = enabled;
        return r;
    }

    /// <summary>
    /// Each renderer sits on a child object of its own, and that object and its sprite share the
    /// name, e.g. bodenblood0 to bodenblood4.
    /// </summary>
    static SpriteRenderer[] Renderers(string name, int count, GameObject parent, bool enabled) =>
        Enumerable.Range(0, count).Select(i => Renderer(Obj(name + i, parent), name + i, enabled)).ToArray();

    // A segment prefab with an obstacle in each of the lanes given.
    static Transform Segment(string name, params float[] lanes)
    {
        // Marked as a prefab, the segment and all its children stay out of the frame loop and out
        // of GameObject.Find until the scripts copy it.
        GameObject segment = Engine.Prefab(Obj(name));
        segment.AddComponent<bodenblood>().bloods = Renderers("bodenblood", 5, segment, false);
        // Each lane value gives one obstacle at that x, so s1, z1 and ohne, which get no lanes,
        // have none.
        foreach (float x in lanes)
        {
            GameObject obstacle = Obj("obstacle", segment, x);
            hit h = obstacle.AddComponent<hit>();
            h.org = Renderers("org", 2, obstacle, true);
            h.blood = Renderers("blood", 3, obstacle, false);
            h.particlesys = obstacle.AddComponent<ParticleSystem>();
            obstacle.AddComponent<AudioSource>();
            // A 0.2 by 0.2 box, the same size as the stuntman's, so a hit needs the two centres
            // less than 0.2 apart on both axes.
            obstacle.AddComponent<Collider2D>().size = new Vector3(0.2f, 0.2f, 0);
        }
        return segment.transform;
    }

    // whiteflash to whiteflash4 and redflash are alike, each a class of its own with the same fields.
    static SpriteRenderer Flash<T>(string name, Transform cammain) where T : MonoBehaviour, new()
    {
        GameObject g = Obj(name);
        T flash = g.AddComponent<T>();
        SpriteRenderer white = Renderer(g, "white");
        // The fields are found by name through reflection: a T without a public field "white" or
        // "cammain" makes GetField return null and this line throw.
        typeof(T).GetField("white").SetValue(flash, white);
        typeof(T).GetField("cammain").SetValue(flash, cammain);
        // The white renderer is returned so that the status line can report this flash while it is
        // enabled.
        return white;
    }

    // So are createflash to createflash3, the lightning.
    static SpriteRenderer Lightning<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject g = Obj(name);
        g.AddComponent<AudioSource>();
        T flash = g.AddComponent<T>();
        SpriteRenderer sprite = Renderer(g, "lightning0");
        // The lightning gets three sprites, lightning0 to lightning2, and starts showing
        // lightning0.
        typeof(T).GetField("gfx").SetValue(flash, Sprites("lightning", 3));
        typeof(T).GetField("sprite").SetValue(flash, sprite);
        return sprite;
    }

    public static void Main(string[] args)
    {
        // The same seed gives the same sequence of Random values and so a repeatable run; an
        // argument that is not an integer makes int.Parse throw before any scene is built.
        if (args.Length > 0) UnityEngine.Random.InitState(int.Parse(args[0]));

        GameObject camera = Obj("Main Camera");
        Transform cammain = camera.transform;
        camera.AddComponent<cameramove>();
        camera.AddComponent<camshake>().cammain = cammain;

        GameObject stuntman = Obj("stuntman", null, 0, 0.5f);
        // Tagged "character", the tag the obstacles' scripts can use to tell the stuntman from
        // other colliders.
        stuntman.tag = "character";
        controller player = stuntman.AddComponent<controller>();
        player.gfx = Sprites("gfx", 4);
        player.gfxspecial = Sprites("gfxspecial", 4);
        player.sprrend = Renderer(stuntman, "gfx0");
        player.cammain = cammain;
        player.particlesys = stuntman.AddComponent<ParticleSystem>();
        stuntman.AddComponent<Collider2D>().size = new Vector3(0.2f, 0.2f, 0);

        GameObject world = Obj("world");
        buildworld builder = world.AddComponent<buildworld>();
        builder.intro = Obj("intro").transform;
        builder.s1 = Segment("s1");
        builder.z1 = Segment("z1");
        // Each pattern array holds one segment; linksmitte has obstacles at -lane and 0,
        // rechtsmitte at lane and 0, linksrechts at both side lanes.
        builder.ohne = new[] { Segment("ohne") };
        builder.links = new[] { Segment("links", -lane) };
        builder.rechts = new[] { Segment("rechts", lane) };
        builder.linksmitte = new[] { Segment("linksmitte", -lane, 0) };
        builder.rechtsmitte = new[] { Segment("rechtsmitte", lane, 0) };
        builder.linksrechts = new[] { Segment("linksrechts", -lane, lane) };
        builder.particlesys = world.AddComponent<ParticleSystem>();
        world.AddComponent<gewitter>();

        GameObject controls = Obj("controls");
        GameObject left = Obj("left", controls), right = Obj("right", controls), down = Obj("down", controls);
        left.AddComponent<TouchControlLeft>();
        right.AddComponent<TouchControlRight>();
        down.AddComponent<TouchControlDown>();
        Obj("mechanic").AddComponent<mechanic>().playerControlls = controls;

        GameObject score = Obj("score");
        score_gui gui = score.AddComponent<score_gui>();
        // Nine places of ten disabled renderers each, s0_0 to s8_9; the status line reads a
        // place's digit as the index of its first enabled renderer.
        SpriteRenderer[][] places = Enumerable.Range(0, 9).Select(p => Renderers("s" + p + "_", 10, score, false)).ToArray();
        (gui.s0, gui.s1, gui.s2, gui.s3, gui.s4, gui.s5, gui.s6, gui.s7, gui.s8) =
            (places[0], places[1], places[2], places[3], places[4], places[5], places[6], places[7], places[8]);
        gui.cammain = cammain;
        gui.bonus = Renderers("bonus", 5, score, false);
        gui.highscoreBadge = Obj("highscoreBadge", score);

        GameObject menuObject = Obj("menu");
        menu board = menuObject.AddComponent<menu>();
        board.gfx = Sprites("menu", 3);
        board.sprite = Renderer(menuObject, "menu0");
        board.cammain = cammain;
        GameObject newgame = Obj("newgame", menuObject);
        newgame.AddComponent<newgame_button>();
        // The newgame button starts inactive, so "click newgame" does nothing until a script
        // activates it through board.button.
        newgame.SetActive(false);
        board.button = newgame;
        board.replayButton = Obj("replay", menuObject);
        board.buy = new Sprite("buy");
        board.buyNotAvailable = new Sprite("buyNotAvailable");
        board.badreturn = new Sprite("badreturn");
        board.goodreturn = new Sprite("goodreturn");
        board.shopwaiting = new Sprite("shopwaiting");
        board.shop = Obj("shop", menuObject);
        GameObject buy = Obj("buy", board.shop);
        buy.AddComponent<buy_button>();
        // The close object is both the menu's closeButtonForFeedback and the target of the "close"
        // command.
        GameObject close = board.closeButtonForFeedback = Obj("close", menuObject);
        close.AddComponent<CloseDonationFeedback>();
        GameObject support = Obj("support", menuObject);
        support.AddComponent<support_button>();

        GameObject background = Obj("background");
        bgmove layers = background.AddComponent<bgmove>();
        (layers.e11, layers.e12, layers.e21, layers.e22, layers.e31, layers.e32, layers.e41) = (Obj("e11", background).transform,
            Obj("e12", background).transform, Obj("e21", background).transform, Obj("e22", background).transform,
            Obj("e31", background).transform, Obj("e32", background).transform, Obj("e41", background).transform);
        layers.cammain = cammain;
        layers.sun = Obj("sun", background).transform;
        layers.sunshaft = Obj("sunshaft", background).transform;

        GameObject rainObject = Obj("rain");
        rain drops = rainObject.AddComponent<rain>();
        drops.cammain = cammain;
        drops.particlesys = rainObject.AddComponent<ParticleSystem>();
        Obj("followcam").AddComponent<followcam>().cammain = cammain;
        GameObject animationObject = Obj("animation");
        animation frames = animationObject.AddComponent<animation>();
        frames.gfx = Sprites("animation", 4);
        frames.sprite = Renderer(animationObject, "animation0");
        Obj("cloud", null, 0, -2).AddComponent<moveX>();
        GameObject bubbles = Obj("sprechblasen");
        sprechlase talk = bubbles.AddComponent<sprechlase>();
        talk.sprechblase1 = Renderers("sprechblase1_", 3, bubbles, true);
        talk.sprechblase2 = Renderers("sprechblase2_", 3, bubbles, true);

        // The flash= field lists these in this order, by the renderer's name, which is the name of
        // its object.
        SpriteRenderer[] flashes =
        {
            Flash<whiteflash>("whiteflash", cammain), Flash<whiteflash2>("whiteflash2", cammain),
            Flash<whiteflash3>("whiteflash3", cammain), Flash<whiteflash4>("whiteflash4", cammain),
            Flash<redflash>("redflash", cammain),
            Lightning<createflash>("createflash"), Lightning<createflash2>("createflash2"), Lightning<createflash3>("createflash3"),
        };

        GameObject instructions = Obj("instructions");
        // The returned renderers are not kept; ControlInstructions reaches them through the
        // instructions object.
        Renderers("instruction", 2, instructions, true);
        ControlInstructions slowMo = Obj("ControlInstructions").AddComponent<ControlInstructions>();
        slowMo.instructions = instructions;
        slowMo.durationOfInstructions = 1.5f;

        Obj("__Social__").AddComponent<GameCircle>();
        Obj("StuntmanSocialJS").AddComponent<StuntmanSocialJS>();

        string[] keys = { "left", "right", "down" };
        var buttons = new Dictionary<string, GameObject>
        {
            ["newgame"] = newgame, ["support"] = support, ["buy"] = buy, ["close"] = close,
            ["left"] = left, ["right"] = right, ["down"] = down,
        };
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces count as one separator, and blank lines and lines starting with # are
            // skipped without output.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            // An argument is taken only when the line has exactly two words, so "wait 1 2" gets ""
            // and falls through to unknown command.
            string name = words.Length == 2 ? words[1] : "";
            // Null for any name that is not a button, which makes the click, press and lift cases
            // refuse it.
            GameObject button = buttons.GetValueOrDefault(name);
            switch (words[0])
            {
                case "wait" when float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                    // Seconds become 60 frames each, rounded, e.g. "wait 0.5" runs 30 frames and
                    // "wait 0.01" runs 1 (0.6 rounds up); zero or a negative number runs none but
                    // still prints the state.
                    for (int frame = (int)Math.Round(seconds * 60); frame > 0; frame--) Engine.Frame();
                    break;
                case "key" when keys.Contains(name):
                    // The key is down for exactly one frame; the release is queued after that
                    // frame, so scripts see GetKeyUp in the next frame run.
                    Engine.Press(name);
                    Engine.Frame();
                    Engine.Release(name);
                    break;
                case "hold" when keys.Contains(name):
                    // No frame runs here; the press is seen by the next frame that a later command
                    // runs.
                    Engine.Press(name);
                    break;
                case "release" when keys.Contains(name):
                    Engine.Release(name);
                    break;
                case "click" when button != null:
                    // Both handlers run at once, outside any frame, then one frame lets the
                    // scripts react.
                    Engine.MouseDown(button);
                    Engine.MouseUp(button);
                    Engine.Frame();
                    break;
                case "press" when button != null:
                    Engine.MouseDown(button);
                    break;
                case "lift" when button != null:
                    Engine.MouseUp(button);
                    break;
                case "leaderboards" when words.Length == 1:
                    StuntmanSocialJS.showLeaderboards();
                    break;
                case "achievements" when words.Length == 1:
                    StuntmanSocialJS.showArchievements();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    // continue skips the status line, so an unknown command prints only its error.
                    continue;
            }

            // Up to two decimals with a dot, e.g. 1.5 prints "1.5", 2 prints "2" and 0.016667
            // prints "0.02".
            string f(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);
            // The index of the first enabled renderer, or "-" when none is enabled.
            string shown(SpriteRenderer[] r) => Array.FindIndex(r, s => s.enabled) is int i && i >= 0 ? i.ToString() : "-";
            string on(bool b) => b ? "true" : "false";
            string[] flashing = flashes.Where(r => r.enabled).Select(r => r.name).ToArray();
            // Digits are written from place s8 down to s0, e.g. s1 showing 2, s0 showing 3 and the
            // rest hidden give "-------23"; the menu sprite counts as shown only while it is
            // enabled and movey is above -3.
            Console.WriteLine(string.Join(" ", "t=" + f(Time.time), "score=" + mechanic.score,
                "digits=" + string.Concat(places.Reverse().Select(shown)), "x=" + f(stuntman.transform.position.x),
                "speed=" + f(cameramove.gamespeed), "bonus=" + f(mechanic.multiplikator), "bonussprite=" + shown(gui.bonus),
                "gameover=" + on(mechanic.gameover), "endscreen=" + on(mechanic.endscreen),
                "menu=" + (board.sprite.enabled && board.movey > -3 ? board.sprite.sprite.name : "-"),
                "newgame=" + on(newgame.active), "replay=" + on(board.replayButton.active), "shop=" + on(board.shop.active),
                "close=" + on(close.active), "badge=" + on(gui.highscoreBadge.active),
                "highscore=" + PlayerPrefs.GetInt("highscore", 0), "flash=" + (flashing.Length > 0 ? string.Join(",", flashing) : "-")));
        }
    }
}
