/*
 * Checks the menu and level scripts one at a time through the SceneTest helpers. Each test builds
 * the few objects a script needs and fills its fields. It then steps frames, calls Engine.Contact,
 * or calls a button method directly. The asserts check Vars, label texts, played clips, Cursor,
 * Application and SceneManager. Contacts take effect without a frame, so scene requests and label
 * texts are checked at once, while destroys show only after Frames.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void MainMenu_SetsTheCursor_PlaysButtonSounds_StartsTheFirstLevel_AndQuitsOnEscape()
    {
        var menu = Make("Menu", typeof(AudioSource), typeof(btnFX), typeof(StartPlay), typeof(CustomCoursor), typeof(Quit));
        var buttons = menu.GetComponent<btnFX>();
        buttons.myFx = menu.GetComponent<AudioSource>();
        buttons.hoverFx = new AudioClip();
        buttons.quitFx = new AudioClip();
        var cursor = menu.GetComponent<CustomCoursor>().mouseCursor = new Texture2D();
        // The cursor texture is in place after the first frame.
        Frames(1);
        Assert.Same(cursor, Cursor.texture);

        buttons.HoverSound();
        buttons.QuitSound();
        // Clips are recorded on the one source in the order played: hover, then quit.
        Assert.Equal(new[] { buttons.hoverFx, buttons.quitFx }, buttons.myFx.played);

        menu.GetComponent<StartPlay>().StartGame();
        Assert.Equal(1, SceneManager.requested);
        Assert.False(Application.quitRequested);
        // Escape goes into the held-key set, which Step never clears, so the next frame's quit
        // check sees it.
        Input.keys.Add(KeyCode.Escape);
        Frames(1);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void MainMenu_QuitButton_AsksTheApplicationToQuit()
    {
        Make("Menu", typeof(StartPlay)).GetComponent<StartPlay>().QuitGame();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void GameOverZone_ResetsHealthCoinsAndStory_AndReloadsTheFirstLevel()
    {
        Vars.HPPlayer = 40;
        Vars.CountMoney = 3;
        Vars.indexMonolog = 5;
        // Touching the zone resets every value without a frame and asks for the first level again.
        Engine.Contact("OnTriggerEnter2D", Make("Player"), Make("Zone", typeof(GameOver)));
        Assert.Equal(100, Vars.HPPlayer);
        Assert.Equal(0, Vars.CountMoney);
        Assert.Equal(0, Vars.indexMonolog);
        Assert.Equal(1, SceneManager.requested);
    }

    [Fact]
    public void Coin_IsCountedShownAndRemoved_WithItsSounds_AndTheEndingShowsTheTotal()
    {
        var player = Make("Player", typeof(AudioSource), typeof(SoundPredmet), typeof(AudioMusic));
        var coinSound = player.GetComponent<SoundPredmet>().moneyFx = new AudioClip();
        var music = player.GetComponent<AudioMusic>().moneyGive = new AudioClip();
        var coin = Make("money", typeof(GiveMoney));
        var coins = coin.GetComponent<GiveMoney>().text = Label();
        // Only one coin exists here, yet the ending reads 1/7.
        var total = new GameObject("Ending", typeof(EndCountInfo)).GetComponent<EndCountInfo>().money = Label();
        Frames(1);
        Engine.Contact("OnCollisionEnter2D", coin, player);
        // The frame after the contact lets the coin's queued destroy take effect.
        Frames(1);
        Assert.Equal(1, Vars.CountMoney);
        Assert.Equal("Монеты: 1", coins.text);
        Assert.False(coin);
        Assert.Equal(new[] { coinSound, music }, player.GetComponent<AudioSource>().played);
        Assert.Equal("Собрано монет: 1/7", total.text);
    }

    [Fact]
    public void HealthKit_SetsHealthBackTo100_AndRemovesItself()
    {
        var kit = Make("Kit", typeof(AddHealth));
        var hp = kit.GetComponent<AddHealth>().HP = Label();
        Vars.HPPlayer = 55;
        Engine.Contact("OnCollisionEnter2D", Make("Player"), kit);
        Frames(1);
        Assert.Equal(100, Vars.HPPlayer);
        Assert.Equal("Здоровье: 100", hp.text);
        Assert.False(kit);
    }

    [Fact]
    public void StatsTrigger_RefreshesTheHealthAndCoinLabels()
    {
        var stats = Make("Stats", typeof(StatsView)).GetComponent<StatsView>();
        stats.hp = Label();
        stats.money = Label();
        Vars.HPPlayer = 70;
        Vars.CountMoney = 2;
        Engine.Contact("OnTriggerEnter2D", Make("Player"), stats.gameObject);
        Assert.Equal("Здоровье: 70", stats.hp.text);
        Assert.Equal("Монеты: 2", stats.money.text);
    }

    [Fact]
    public void LevelExits_LoadTheirBuildIndices_AndRestartLoadsTheMenu()
    {
        var player = Make("Player");
        // Each exit overwrites the requested index. The same player object is reused for all four
        // exits.
        var exits = new (System.Type script, int index)[] { (typeof(NextLVL), 2), (typeof(NextLVLEnd), 3), (typeof(LVLBonus), 4), (typeof(WinnerTrigger), 5) };
        foreach (var exit in exits)
        {
            Engine.Contact("OnTriggerEnter2D", player, Make("Exit", exit.script));
            Assert.Equal(exit.index, SceneManager.requested);
        }
        Make("Button", typeof(RestartLVL)).GetComponent<RestartLVL>().Restart();
        Assert.Equal(0, SceneManager.requested);
    }

    /// <summary>
    /// The player with StartMonolog, started, and its dialog panel.
    /// </summary>
    static (GameObject player, GameObject panel, Text dialog) Storyteller()
    {
        var player = Make("Player", typeof(StartMonolog));
        var panel = new GameObject("Panel", typeof(Text));
        player.GetComponent<StartMonolog>().panelDialog = panel;
        player.GetComponent<StartMonolog>().dialog = panel.GetComponent<Text>();
        // One frame runs StartMonolog, after which its panel is hidden.
        Frames(1);
        return (player, panel, panel.GetComponent<Text>());
    }

    [Fact]
    public void Story_ShowsTheNextLineAtEachSpot_AndLeavingHidesItAndMovesOn()
    {
        var (player, panel, dialog) = Storyteller();
        Assert.False(panel.activeSelf);
        var spot = Make("object");
        Engine.Contact("OnTriggerEnter2D", player, spot);
        Assert.True(panel.activeSelf);
        Assert.StartsWith("Пора отправиться", dialog.text);

        // Leaving the spot hides the panel and advances the story to 1. The next spot, tagged
        // money, shows the second line.
        Engine.Contact("OnTriggerExit2D", player, spot);
        Assert.False(panel.activeSelf);
        Assert.Equal(1, Vars.indexMonolog);
        Engine.Contact("OnTriggerEnter2D", player, Make("money"));
        Assert.StartsWith("Монетка?", dialog.text);
    }

    [Fact]
    public void Story_SpotReachedOutOfOrder_ShowsNothing()
    {
        var (player, panel, dialog) = Storyteller();
        // At story index 0, the warningMonster spot is ahead of the story, so the panel stays
        // hidden and the text empty.
        Engine.Contact("OnTriggerEnter2D", player, Make("warningMonster"));
        Assert.False(panel.activeSelf);
        Assert.Equal("", dialog.text);
    }

    [Fact]
    public void Traps_PlatformFalls1point2SecondsAfterLanding_AndTriggerRemovesItsObject()
    {
        var player = Make("Player");
        var platform = Make("Platform", typeof(DestruyObject));
        var bot = Make("Bot");
        var trap = Make("Trap", typeof(KillBot));
        // The trap removes the object in its indeec field, here a bot, within a frame.
        trap.GetComponent<KillBot>().indeec = bot;
        Engine.Contact("OnCollisionEnter2D", player, platform);
        Engine.Contact("OnTriggerEnter2D", player, trap);
        Frames(1);
        Assert.False(bot);
        // The platform is still there at 11 frames and gone at 13, around its 1.2 s due time.
        // Summed frame times may fall either side of exactly 1.2, so neither check sits at 12.
        Frames(10);
        Assert.True(platform);
        Frames(2);
        Assert.False(platform);
    }
}
