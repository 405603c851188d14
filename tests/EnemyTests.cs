/*
 * Checks the enemy scripts through the SceneTest helpers Make and Frames. It covers the enemy
 * health labels and the two health pools kept in Vars, the shooter's aimed bullets, and how long
 * enemy fire lasts. It also covers the bot that walks back and forth and the patrol bot's three
 * modes. Hits arrive through Engine.Contact at once, but destroys show only after a frame has run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : SceneTest
{
    [Fact]
    public void EnemyHealthLabels_ShowEachKindsHealth_AndHideAtZero()
    {
        var bot = new GameObject("BotHP", typeof(Text), typeof(HPDestroy));
        var fireBot = new GameObject("FireBotHP", typeof(Text), typeof(HPDestroyFireBot));
        bot.GetComponent<HPDestroy>().Text = bot;
        bot.GetComponent<HPDestroy>().Health = bot.GetComponent<Text>();
        fireBot.GetComponent<HPDestroyFireBot>().Text = fireBot;
        fireBot.GetComponent<HPDestroyFireBot>().Health = fireBot.GetComponent<Text>();
        // One frame writes both labels: 5 for the bot pool, 8 for the fire bot pool.
        Frames(1);
        Assert.Equal("HP: 5", bot.GetComponent<Text>().text);
        Assert.Equal("HP: 8", fireBot.GetComponent<Text>().text);

        // Emptying the bot pool hides only the bot label, since the fire bot has its own pool.
        Vars.DragHP = 0;
        Frames(1);
        Assert.False(bot.activeSelf);
        Assert.True(fireBot.activeSelf);

        Vars.DragHPFire = 0;
        Frames(1);
        Assert.False(fireBot.activeSelf);
    }

    /// <summary>
    /// A fresh fireball object for each hit, with the collision delivered to both sides at once.
    /// </summary>
    static void Hit(GameObject enemy)
    {
        Engine.Contact("OnCollisionEnter2D", Make("Fireball", typeof(DestryFireball)), enemy);
    }

    [Fact]
    public void EnemyHealthPools_AreSharedByEveryEnemyOfAKind_AndDestroyTheOneHitAtZero()
    {
        GameObject bot = Make("Bot"), other = Make("Bot"), fireBot = Make("BotFire");
        // Four hits on one bot and a fifth on another take the shared pool from 5 to 0. Only the
        // bot hit last is destroyed, and the fire bot's pool drops from 8 to 7.
        for (int i = 0; i < 4; i++)
        {
            Hit(bot);
        }
        Hit(fireBot);
        Hit(other);
        Frames(1);
        Assert.Equal(0, Vars.DragHP);
        Assert.Equal(7, Vars.DragHPFire);
        Assert.True(bot);
        Assert.False(other);
        Assert.True(fireBot);

        Vars.DragHPFire = 1;
        Hit(fireBot);
        Frames(1);
        Assert.False(fireBot);
    }

    [Fact]
    public void Shooter_FiresEveryTwoSecondsAtWhereThePlayerWas_AndEnemyFireVanishes()
    {
        var player = Make("Player", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(PlayerMove));
        player.transform.position = new Vector3(3f, 4f, 0f);
        var bulletPrefab = Engine.Prefab(Make("fire", typeof(Rigidbody2D), typeof(BulletBot)));
        Engine.SetField(Make("Enemy", typeof(Enemy)).GetComponent<Enemy>(), "bullet", bulletPrefab);
        Frames(2);
        var bullet = Object.FindObjectOfType<BulletBot>().gameObject;
        Frames(1);
        // The shooter's velocity (4.2, 5.6) is 7 units/s along (0.6, 0.8), the direction from the
        // origin to the player at (3, 4).
        Assert.Equal(4.2f, bullet.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(5.6f, bullet.GetComponent<Rigidbody2D>().velocity.y, 3);

        Engine.Contact("OnTriggerEnter2D", bullet, player);
        Frames(1);
        Assert.False(bullet);
        // After the first bullet hits, no bullet exists for 17 frames, and 2 frames later a new
        // one has been fired.
        Frames(17);
        Assert.Null(Object.FindObjectOfType<BulletBot>());
        Frames(2);
        bullet = Object.FindObjectOfType<BulletBot>().gameObject;
        Frames(27);
        Assert.True(bullet);
        Frames(6);
        Assert.False(bullet);

        // Enemy fire touching the ground is gone a frame later. Fire with no contact outlasts that
        // but is gone 10 frames on.
        GameObject fire = Make("fire", typeof(DestroyFireBot)), lasting = Make("fire", typeof(DestroyFireBot));
        Frames(1);
        Engine.Contact("OnCollisionEnter2D", fire, Make("Ground"));
        Frames(1);
        Assert.False(fire);
        Assert.True(lasting);
        Frames(10);
        Assert.False(lasting);
    }

    [Fact]
    public void Bot_WalksBackAndForth_MirroringItsSprite()
    {
        var bot = Make("Bot", typeof(BotMove));
        bot.GetComponent<BotMove>().speed = 2f;
        bot.GetComponent<BotMove>().maxDistance = 0.1f;
        Frames(2);
        Assert.Equal(0.2f, bot.transform.position.x, 3);
        // This bot has no SpriteRenderer; its facing is read from the sign of localScale.x, 3 or
        // -3.
        Assert.Equal(3f, bot.transform.localScale.x);

        Frames(2);
        Assert.Equal(0.1f, bot.transform.position.x, 3);
        Assert.Equal(-3f, bot.transform.localScale.x);
    }

    static PatrolBot Patrol(float x, float pointX)
    {
        var bot = Make("Bot", typeof(SpriteRenderer), typeof(PatrolBot)).GetComponent<PatrolBot>();
        bot.transform.position = new Vector3(x, 0f, 0f);
        bot.point = new GameObject("Point").transform;
        bot.point.position = new Vector3(pointX, 0f, 0f);
        bot.speed = 1f;
        bot.positionOfPatrolBot = 2;
        bot.stoppingDistance = 3f;
        return bot;
    }

    [Fact]
    public void PatrolBot_PatrolsNearItsPoint_ChasesANearPlayer_AndOtherwiseWalksBack()
    {
        Transform player = Make("Player").transform;
        // A bot at 50 starts on its point and patrols. A bot at 1 is near the player and chases,
        // taking speed 3. A bot at 30 is 10 from its point and far from the player, so it walks
        // back.
        PatrolBot patrolling = Patrol(50f, 50f), chasing = Patrol(1f, -50f), returning = Patrol(30f, 20f);
        Frames(1);
        Assert.Equal(49.9f, patrolling.transform.position.x, 3);
        Assert.Equal(0.9f, chasing.transform.position.x, 3);
        Assert.Equal(3f, chasing.speed);
        Assert.Equal(29.9f, returning.transform.position.x, 3);

        // After a chase and the walk back at 1, patrol goes on at the configured speed.
        PatrolBot bot = Patrol(4f, 0f);
        bot.speed = 2f;
        player.position = new Vector3(5f, 0f, 0f);
        Frames(1);
        player.position = new Vector3(100f, 0f, 0f);
        Frames(30);
        float x = bot.transform.position.x;
        Frames(1);
        // The first frame moved a speed-1 bot 0.1. A 0.2 step therefore means speed 2 again, not
        // the chase's 3 (0.3) or the walk-back's 1 (0.1).
        Assert.Equal(0.2f, System.Math.Abs(bot.transform.position.x - x), 3);
    }
}
