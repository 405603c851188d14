/*
 * Plays the main menu and then the first level in the console, with no scene files. It builds each
 * scene's objects from the real scripts, fills their inspector fields, and drives frames through
 * Engine.Step. The host supplies the input itself and delivers contacts by distance. The level
 * starts only if the Start click asked for build index 1. It then runs until build index 2 is
 * asked for or 200 frames pass, and the exit code records which one happened. Watch and Show share
 * the labels, sources and seen collections, so only changes are printed, stamped with Time.time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Does the engine's part for the main menu and the first level: creates the objects a scene would
/// hold with the real scripts, sets the input, steps frames and delivers contacts when objects
/// meet. The scripts do the rest; it prints each change that a player would see.
/// </summary>
public static class Program
{
    const float Frame = 0.1f;
    static readonly List<Text> labels = new List<Text>();
    static readonly List<AudioSource> sources = new List<AudioSource>();
    static readonly Dictionary<string, string> seen = new Dictionary<string, string>();
    /// <summary>
    /// Ordered pairs now in contact. A pair enters once and must part before it can meet again, and
    /// (a, b) is a separate entry from (b, a).
    /// </summary>
    static readonly HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

    public static int Main()
    {
        Console.WriteLine("Main menu (build index 0)");
        var button = new GameObject("Start button", typeof(AudioSource), typeof(StartPlay), typeof(btnFX));
        var fx = button.GetComponent<btnFX>();
        fx.myFx = Source(button);
        fx.hoverFx = Clip("hover");
        fx.quitFx = Clip("quit");
        var cursor = new GameObject("Cursor", typeof(CustomCoursor));
        cursor.GetComponent<CustomCoursor>().mouseCursor = new Texture2D { name = "custom cursor" };
        // One frame runs Start and Update on the new scripts, so the cursor script has already set
        // Cursor.texture when Watch first prints it.
        Engine.Step(Frame);
        Watch();
        Console.WriteLine("The mouse hovers Start and clicks it.");
        fx.HoverSound();
        button.GetComponent<StartPlay>().StartGame();
        Watch();
        if (SceneManager.requested == 1)
        {
            // Destroy only queues these two. They leave the scene at the end of the level's first
            // Step, so their scripts still get that frame's Update.
            Object.Destroy(button);
            Object.Destroy(cursor);
            PlayFirstLevel();
        }
        // The exit code is 0 only when the level asked for build index 2, the index its exit
        // requests. Running out of frames gives 1.
        return SceneManager.requested == 2 ? 0 : 1;
    }

    static void PlayFirstLevel()
    {
        Console.WriteLine("First level (build index 1)");
        Text hp = Label("Health", "Здоровье: 100"), money = Label("Coins", "Монеты: 0");
        var panel = new GameObject("Dialog panel", typeof(Text));
        labels.Add(panel.GetComponent<Text>());

        var player = Make("Player", 0f, 0f, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(AudioSource),
            typeof(PlayerMove), typeof(FireBall), typeof(KillFirePlayer), typeof(StartMonolog));
        var staff = player.GetComponent<FireBall>();
        // Prefab takes the template out of the scene. Only copies made from it get frames or are
        // found by FindObjectOfType in the loop.
        staff.ball = Engine.Prefab(Make("Fireball", 0f, 0f, typeof(Fire), typeof(DestryFireball)));
        staff.ball.GetComponent<Fire>().speed = 10f;
        staff.shotDir = player.transform;
        staff.ballFire = Clip("fireball");
        var hurt = player.GetComponent<KillFirePlayer>();
        hurt.HP = hp;
        hurt.money = money;
        hurt.minusHP = Clip("hurt");
        player.GetComponent<StartMonolog>().panelDialog = panel;
        player.GetComponent<StartMonolog>().dialog = panel.GetComponent<Text>();
        Source(player);

        var camera = new GameObject("Main Camera", typeof(Camera), typeof(CameraController)) { tag = "MainCamera" };
        camera.transform.position = new Vector3(0f, 0f, -10f);

        var spot = Make("object", 2f, 0f);
        var coin = Make("money", 4f, 0f, typeof(GiveMoney));
        coin.GetComponent<GiveMoney>().text = money;

        var shooter = Make("Shooter", 18f, 0f, typeof(Enemy));
        Engine.SetField(shooter.GetComponent<Enemy>(), "bullet", Engine.Prefab(Make("fire", 0f, 0f, typeof(Rigidbody2D), typeof(BulletBot))));

        // While the bot keeps y 2.5, it is more than a unit from a grounded player. Meet can bring
        // the two together only while the player is in the air.
        var bot = Make("Bot", 9f, 2.5f, typeof(AudioSource), typeof(BotMove), typeof(KillPlayer));
        var touch = bot.GetComponent<KillPlayer>();
        touch.HP = hp;
        touch.money = money;
        touch.minusHP = hurt.minusHP;
        Source(bot);
        bot.GetComponent<BotMove>().speed = 1f;
        bot.GetComponent<BotMove>().maxDistance = 1f;
        var botHealth = Label("Bot health", "");
        // HPDestroy writes the bot pool's health into this label. At zero it turns off the object
        // held in its Text field, which Watch then prints as (hidden).
        var botLabel = botHealth.gameObject.AddComponent<HPDestroy>();
        botLabel.Text = botHealth.gameObject;
        botLabel.Health = botHealth;

        var kit = Make("Kit", 13f, 0f, typeof(AddHealth));
        kit.GetComponent<AddHealth>().HP = hp;
        var exit = Make("Exit", 14.5f, 0f, typeof(NextLVL));

        var body = player.GetComponent<Rigidbody2D>();
        bool jumped = false;
        // The level ends after 200 frames, or as soon as a script asks for anything but the index
        // 1 the menu left requested.
        for (int frame = 0; frame < 200 && SceneManager.requested == 1; frame++)
        {
            // The host aims while the player has lost health and the bot pool is still full at 5.
            // It then stands still and clicks on the bot; otherwise it holds right.
            bool aiming = Vars.HPPlayer < 100 && Vars.DragHP == 5;
            Input.axes["Horizontal"] = aiming ? 0f : 1f;
            if (aiming)
            {
                Input.mousePosition = ScreenPoint(bot.transform.position);
                // Step clears pressed buttons and keys, so the click is added again on each aiming
                // frame.
                Input.mouseButtonsDown.Add(0);
            }
            // A single W press once the bot pool drops below 5; jumped keeps it to one.
            if (Vars.DragHP < 5 && !jumped)
            {
                Input.keysDown.Add(KeyCode.W);
                jumped = true;
            }
            // The engine's gravity and ground, for the player alone.
            if (body.transform.position.y > 0f)
            {
                // The velocity is set before Step so this frame's move already uses it. Each
                // airborne frame takes 2 units/s off the vertical speed.
                body.velocity += new Vector2(0f, -20f) * Frame;
            }
            Engine.Step(Frame);
            if (body.transform.position.y < 0f)
            {
                // A body that sank below the ground is put back at y 0 and fully stopped, so the
                // next frame finds it grounded and skips gravity.
                body.transform.position = new Vector3(body.transform.position.x, 0f, 0f);
                body.velocity = new Vector2(0f, 0f);
            }

            Meet("OnTriggerEnter2D", player, spot);
            Meet("OnCollisionEnter2D", player, coin);
            // Only the first live bullet or fireball is checked each frame. With none, the null
            // reaches Meet, which returns.
            Meet("OnTriggerEnter2D", Object.FindObjectOfType<BulletBot>()?.gameObject, player);
            Meet("OnCollisionEnter2D", Object.FindObjectOfType<Fire>()?.gameObject, bot);
            Meet("OnTriggerEnter2D", bot, player);
            Meet("OnCollisionEnter2D", player, kit);
            Meet("OnTriggerEnter2D", player, exit);
            Show("Player", body.transform.position.y > 0f ? "in the air" : "on the ground");
            Watch();
        }
    }

    /// <summary>
    /// The name doubles as the tag that scripts compare on contact. The added Collider2D is what a
    /// trigger contact hands to the other side.
    /// </summary>
    static GameObject Make(string tag, float x, float y, params Type[] components)
    {
        var gameObject = new GameObject(tag, components) { tag = tag };
        gameObject.AddComponent<Collider2D>();
        gameObject.transform.position = new Vector3(x, y, 0f);
        return gameObject;
    }

    static Text Label(string name, string text)
    {
        var label = new GameObject(name, typeof(Text)).GetComponent<Text>();
        label.text = text;
        labels.Add(label);
        return label;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    static AudioSource Source(GameObject gameObject)
    {
        // The object must already hold an AudioSource; every caller here creates it with one.
        var source = gameObject.GetComponent<AudioSource>();
        sources.Add(source);
        return source;
    }

    /// <summary>
    /// The screen point over a world position, for the main camera's mapping.
    /// </summary>
    static Vector3 ScreenPoint(Vector3 world)
    {
        var camera = Camera.main;
        // With the camera at the origin, size 5 and 800 by 600 pixels, one unit is 60 pixels. The
        // bot at (9, 2.5) then maps to (940, 450).
        float pixelsPerUnit = camera.pixelHeight / (2f * camera.orthographicSize);
        return new Vector3((world.x - camera.transform.position.x) * pixelsPerUnit + camera.pixelWidth / 2f,
            (world.y - camera.transform.position.y) * pixelsPerUnit + camera.pixelHeight / 2f, 0f);
    }

    /// <summary>
    /// Delivers a contact when two live objects come within a unit of each other, and a trigger's
    /// exit when they part, as Unity's physics would.
    /// </summary>
    static void Meet(string message, GameObject a, GameObject b)
    {
        // The bool test is false for null and for destroyed objects, so a pair with a vanished
        // object gets no more contacts.
        if (!a || !b)
        {
            return;
        }
        // Only x and y count; a distance under 1 is contact.
        bool near = Vector2.Distance(a.transform.position, b.transform.position) < 1f;
        if (near && touching.Add((a, b)))
        {
            Engine.Contact(message, a, b);
        }
        else if (!near && touching.Remove((a, b)) && message == "OnTriggerEnter2D")
        {
            Engine.Contact("OnTriggerExit2D", a, b);
        }
    }

    /// <summary>
    /// Prints what changed since the last look: labels, the dialog panel, sounds, the cursor and
    /// the build index asked for.
    /// </summary>
    static void Watch()
    {
        Show("cursor", Cursor.texture ? Cursor.texture.name : "system");
        foreach (var label in labels)
        {
            Show(label.gameObject.name, label.gameObject.activeSelf ? label.text : "(hidden)");
        }
        foreach (var source in sources)
        {
            source.played.ForEach(clip => Console.WriteLine($"{Time.time,5:0.0}s  sound: {clip.name}"));
            source.played.Clear();
        }
        if (SceneManager.requested >= 0)
        {
            Show("build index asked for", SceneManager.requested.ToString());
        }
    }

    static void Show(string what, string now)
    {
        // A name seen for the first time is always printed.
        if (!seen.TryGetValue(what, out var before) || before != now)
        {
            seen[what] = now;
            Console.WriteLine($"{Time.time,5:0.0}s  {what}: {now}");
        }
    }
}
