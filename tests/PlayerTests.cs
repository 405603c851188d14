/*
 * Checks walking, jumping, camera follow, fireball shooting and player damage by setting Input
 * state, stepping 0.1-second frames and asserting positions, velocities, played sounds and shared
 * Vars values. Most scenes are built with the SceneTest helpers, and contact callbacks are fired
 * directly through Engine.Contact with a callback name and two objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : SceneTest
{
    static GameObject Walker()
    {
        return Make("Player", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(PlayerMove));
    }

    [Fact]
    public void Player_WalksWithTheAxis_FacesTheWayItWalks_AndJumpsWithW()
    {
        var player = Walker();
        // At 0.1 s a frame, two frames move x from 0 to -1, so the walk speed works out to 5 units
        // a second along the axis.
        Input.axes["Horizontal"] = -1f;
        Frames(2);
        Assert.Equal(-1f, player.transform.position.x, 3);
        Assert.True(player.GetComponent<SpriteRenderer>().flipX);

        Input.axes["Horizontal"] = 1f;
        Input.keysDown.Add(KeyCode.W);
        Frames(1);
        // One frame at +1 adds 0.5, taking x from -1 to -0.5, and the W press in that frame sets
        // vertical velocity to 10 from rest.
        Assert.Equal(-0.5f, player.transform.position.x, 3);
        Assert.False(player.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(10f, player.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Fact]
    public void Player_JumpsOnlyWhileVerticalSpeedIsAboutZero()
    {
        var body = Walker().GetComponent<Rigidbody2D>();
        // A vertical speed of -0.1 is outside the jump window, so W leaves it unchanged. A speed
        // of 0.04 is inside, and the jump adds 10, giving 10.04.
        body.velocity = new Vector2(0f, -0.1f);
        Input.keysDown.Add(KeyCode.W);
        Frames(1);
        Assert.Equal(-0.1f, body.velocity.y);

        body.velocity = new Vector2(0f, 0.04f);
        Input.keysDown.Add(KeyCode.W);
        Frames(1);
        Assert.Equal(10.04f, body.velocity.y, 3);
    }

    [Fact]
    public void Camera_FollowsThePlayerWithSmoothing_AndTracksItsDirection()
    {
        var player = Make("Player");
        var camera = new GameObject("Camera", typeof(CameraController));
        camera.transform.position = new Vector3(5f, 5f, -10f);
        Frames(1);
        // After one frame the camera sits two units above the player at the player's x, keeping
        // its own z of -10.
        Assert.Equal(new Vector3(0f, 2f, -10f), camera.transform.position);

        player.transform.position = new Vector3(-3f, 0f, 0f);
        Frames(1);
        Assert.True(camera.GetComponent<CameraController>().isLeft);
        // With the player at x -3, one frame moves the camera only to -0.6 rather than all the
        // way, and isLeft turns on. It turns off again with the player back at 0.
        Assert.Equal(-0.6f, camera.transform.position.x, 3);

        player.transform.position = new Vector3(0f, 0f, 0f);
        Frames(1);
        Assert.False(camera.GetComponent<CameraController>().isLeft);
    }

    /// <summary>
    /// A player whose staff fires 10-unit-a-second fireballs, with the mouse straight above it.
    /// </summary>
    static FireBall Staff()
    {
        new GameObject("Camera", typeof(Camera)) { tag = "MainCamera" };
        var staff = Make("Player", typeof(AudioSource), typeof(FireBall)).GetComponent<FireBall>();
        staff.ballFire = new AudioClip();
        staff.shotDir = staff.transform;
        // Engine.Prefab makes this object the template the staff spawns, with its speed set to 10
        // before any shot.
        staff.ball = Engine.Prefab(Make("Fireball", typeof(Fire), typeof(DestryFireball)));
        staff.ball.GetComponent<Fire>().speed = 10f;
        Input.mousePosition = new Vector3(400f, 500f, 0f);
        return staff;
    }

    [Fact]
    public void Player_ShootsAFireballAlongTheAim_ThatHitsABot()
    {
        var staff = Staff();
        Input.mouseButtonsDown.Add(0);
        Frames(1);
        Assert.Equal(new[] { staff.ballFire }, staff.GetComponent<AudioSource>().played);

        var fireball = Object.FindObjectOfType<Fire>().gameObject;
        Frames(1);
        // At 10 units a second, one frame carries the fireball from the origin to y 1, and x stays
        // 0 because the mouse is straight above.
        Assert.Equal(0f, fireball.transform.position.x, 3);
        Assert.Equal(1f, fireball.transform.position.y, 3);

        var bot = Make("Bot");
        Engine.Contact("OnCollisionEnter2D", fireball, bot);
        Frames(1);
        // One hit takes DragHP from 5 to 4, removes the fireball and leaves the bot in place.
        Assert.Equal(4, Vars.DragHP);
        Assert.False(fireball);
        Assert.True(bot);
    }

    [Fact]
    public void Fireball_FiresAtMostOnceASecond_AndLivesHalfASecond()
    {
        var sounds = Staff().GetComponent<AudioSource>().played;
        Input.mouseButtonsDown.Add(0);
        Frames(1);
        var fireball = Object.FindObjectOfType<Fire>().gameObject;
        Frames(5);
        Assert.True(fireball);

        Input.mouseButtonsDown.Add(0);
        Frames(2);
        // The second click comes 0.6 s after the first shot and plays no sound, and by then the
        // fireball is gone.
        Assert.Single(sounds);
        Assert.False(fireball);

        // Four more frames put the next click 1.2 s after the first shot, so it fires and adds a
        // second sound.
        Frames(4);
        Input.mouseButtonsDown.Add(0);
        Frames(1);
        Assert.Equal(2, sounds.Count);
    }

    /// <summary>
    /// The player with KillFirePlayer, a "Bot" with KillPlayer, and the labels both update.
    /// </summary>
    static (GameObject player, GameObject bot, Text hp, Text money) Hurtable()
    {
        var player = Make("Player", typeof(AudioSource), typeof(KillFirePlayer));
        var bot = Make("Bot", typeof(AudioSource), typeof(KillPlayer));
        Text hp = Label(), money = Label();
        var byFire = player.GetComponent<KillFirePlayer>();
        var byTouch = bot.GetComponent<KillPlayer>();
        // Both damage components share one health label, one coin label and one clip, so either
        // source updates the same text.
        byFire.HP = byTouch.HP = hp;
        byFire.money = byTouch.money = money;
        byFire.minusHP = byTouch.minusHP = new AudioClip();
        Frames(1);
        return (player, bot, hp, money);
    }

    [Fact]
    public void Player_IsHurtByAnEnemysTouch_AndByFire()
    {
        var (player, bot, hp, _) = Hurtable();
        Engine.Contact("OnTriggerEnter2D", bot, player);
        // Each hit costs 15 health, whether from touch or from an object tagged fire. The touch
        // sound plays on the bot's source and the fire sound on the player's.
        Assert.Equal(85, Vars.HPPlayer);
        Assert.Equal("Здоровье: 85", hp.text);
        Assert.Single(bot.GetComponent<AudioSource>().played);

        Engine.Contact("OnTriggerEnter2D", Make("fire"), player);
        Assert.Equal(70, Vars.HPPlayer);
        Assert.Equal("Здоровье: 70", hp.text);
        Assert.Single(player.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void Player_SurvivesSixHits_AndTheSeventhResetsHealthAndCoins_AndReloadsTheLevel()
    {
        var (player, bot, _, money) = Hurtable();
        // The seventh hit of the first round restores health to 100, so the second attacker starts
        // from full health.
        foreach (var attacker in new[] { bot, Make("fire") })
        {
            Vars.CountMoney = 3;
            // Setting -1 first means any scene load shows up as a change.
            SceneManager.requested = -1;
            for (int hit = 0; hit < 6; hit++)
            {
                Engine.Contact("OnTriggerEnter2D", attacker, player);
            }
            Assert.Equal(10, Vars.HPPlayer);
            Assert.Equal(-1, SceneManager.requested);

            // Six hits of 15 leave 10 health, so this hit would go below zero. Instead health
            // returns to 100, coins and their label go to 0, and scene 1 is requested.
            Engine.Contact("OnTriggerEnter2D", attacker, player);
            Assert.Equal(100, Vars.HPPlayer);
            Assert.Equal(0, Vars.CountMoney);
            Assert.Equal("Сундуков найдено: 0", money.text);
            Assert.Equal(1, SceneManager.requested);
        }
    }
}
