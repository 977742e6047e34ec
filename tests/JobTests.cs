// One test a job of ../shared/JOBS.md, played through the example's scenes and commands.
using System.Linq;
using Xunit;

/// <summary>
/// Plays the example game end to end through Play. Each test opens a scene with Play.Start,
/// Play.Menu or Play.Game, passing a string of key=value prefs and, in some tests, a seed. It then
/// sends commands such as clicks, taps, landings, falls, key presses and frame counts through
/// Play.Do, in the order given. Finally it reads scene state, texts, sounds, prefs ("pref Key") and
/// vectors back by name. Scene names encode a design (plain, _wb or _color) and a mode (3D, or
/// _2d), and each main scene has the menu of the same suffix.
/// </summary>
public class JobTests
{
    /// <summary>
    /// All six menus and six games: three designs times the two modes. Used through MemberData by
    /// the tests that must hold in every scene.
    /// </summary>
    public static TheoryData<string> Menus => new TheoryData<string> { "menu", "menu_2d", "menu_wb", "menu_wb_2d", "menu_color", "menu_color_2d" };
    public static TheoryData<string> Games => new TheoryData<string> { "main", "main_2d", "main_wb", "main_wb_2d", "main_color", "main_color_2d" };

    /// <summary>
    /// Design 0, 1 and 2 choose the plain, _wb and _color menu, and mode 1 adds _2d; for example
    /// DesignLevel=1 Gamplay325D=1 must open menu_wb_2d.
    /// </summary>
    [Theory]
    [InlineData(0, 0, "menu")]
    [InlineData(1, 0, "menu_wb")]
    [InlineData(2, 0, "menu_color")]
    [InlineData(0, 1, "menu_2d")]
    [InlineData(1, 1, "menu_wb_2d")]
    [InlineData(2, 1, "menu_color_2d")]
    public void J1_launch_leaves_full_screen_and_opens_the_saved_menu(int design, int mode, string menu)
    {
        Play.Start($"DesignLevel={design} Gamplay325D={mode}");
        Assert.Equal(menu, Play.Get("scene"));
        // Whatever the prefs, the launch must leave a 1280x720 window.
        Assert.Equal("1280x720 windowed", Play.Get("screen"));
    }

    /// <summary>
    /// A 3D menu shows GlobalScore (7) and a 2D menu shows GlobalScore2D (3). SoundOff=1 turns only
    /// the sound label off; music stays on.
    /// </summary>
    [Theory]
    [InlineData("menu", "7")]
    [InlineData("menu_2d", "3")]
    [InlineData("menu_wb", "7")]
    [InlineData("menu_wb_2d", "3")]
    [InlineData("menu_color", "7")]
    [InlineData("menu_color_2d", "3")]
    public void J2_menu_shows_best_score_labels_portrait_camera_music_and_rolling_sphere(string menu, string best)
    {
        Play.Menu(menu, "GlobalScore=7 GlobalScore2D=3 SoundOff=1");
        Assert.Equal(best, Play.Text("maxScore"));
        Assert.Equal(new[] { "Sound Off", "Music On", "Graphics: High" }, new[] { "soundText", "musicText", "graphText" }.Select(Play.Text));
        // The camera rect (x, y, width, height) keeps a 450:720 shape, fills the screen height and
        // is centred. At 1280x720 that gives x = (1280 - 450) / 2 = 415.
        Assert.Equal(new float[] { 415, 0, 450, 720 }, Play.Vec("camera rect"));
        Assert.Equal("matGz", Play.Get("sphere material").Split(' ')[0]);
        Assert.Equal("Forward", Play.Get("camera rendering path"));
        Assert.Equal("2", Play.Get("anti-aliasing"));
        // Values taken before the ten frames below, so that the sphere's volume, its forward
        // travel in z and its rolling can be compared afterwards.
        float z = Play.Vec("player position")[2], volume = Play.Sound("PlayerBody")[0];
        string roll = Play.Get("sphere rotation");

        Play.Do("screen 800 1000", "frames 10");
        // At 800x1000 the width is 1000 * 450 / 720 = 625, and x = (800 - 625) / 2 = 87.5.
        Assert.Equal(new float[] { 87.5f, 0, 625, 1000 }, Play.Vec("camera rect"));
        Assert.True(Play.Playing("PlayerBody"));
        Assert.True(Play.Sound("PlayerBody")[0] > volume);
        Assert.True(Play.Vec("player position")[2] > z + 3f);
        Assert.NotEqual(roll, Play.Get("sphere rotation"));
    }

    /// <summary>
    /// Walks main menu, other menu, sound settings and back twice. Each tuple reads whether
    /// mainMenu, otherMenu and soundSetings are active, in that order.
    /// </summary>
    [Theory]
    [MemberData(nameof(Menus))]
    public void J3_menu_buttons_switch_panels_with_a_click(string menu)
    {
        Play.Menu(menu);
        Play.Do("click otherX");
        Assert.Equal((false, true, false), (Play.Active("mainMenu"), Play.Active("otherMenu"), Play.Active("soundSetings")));
        // The first click must already play the click clip.
        Assert.Equal("music", Play.Clip("AudioEffeCts"));
        Assert.True(Play.Playing("AudioEffeCts"));
        Play.Do("click soundSetingsButon");
        Assert.Equal((false, false, true), (Play.Active("mainMenu"), Play.Active("otherMenu"), Play.Active("soundSetings")));
        Play.Do("click backXSound");
        Assert.Equal((false, true, false), (Play.Active("mainMenu"), Play.Active("otherMenu"), Play.Active("soundSetings")));
        Play.Do("click backX");
        Assert.Equal((true, false, false), (Play.Active("mainMenu"), Play.Active("otherMenu"), Play.Active("soundSetings")));
    }

    /// <summary>
    /// blueGlass stores 0, bandW 1 and randColor 2. The next menu keeps the _2d suffix of the
    /// current one; the 30 frames give the reload time.
    /// </summary>
    [Theory]
    [InlineData("menu", "bandW", "1", "menu_wb")]
    [InlineData("menu_2d", "randColor", "2", "menu_color_2d")]
    [InlineData("menu_wb", "randColor", "2", "menu_color")]
    [InlineData("menu_wb_2d", "blueGlass", "0", "menu_2d")]
    [InlineData("menu_color", "bandW", "1", "menu_wb")]
    [InlineData("menu_color_2d", "blueGlass", "0", "menu_2d")]
    public void J4_design_buttons_store_the_design_and_reload_the_menu_in_the_same_mode(string menu, string button, string level, string next)
    {
        Play.Menu(menu);
        Play.Do("click " + button, "frames 30");
        Assert.Equal(next, Play.Get("scene"));
        Assert.Equal(level, Play.Get("pref DesignLevel"));
    }

    /// <summary>
    /// Starts from the 3D menus only: gammplay25D stores 1 and opens the same design's _2d menu,
    /// and gammplay3D stores 0 and comes back.
    /// </summary>
    [Theory]
    [InlineData("menu")]
    [InlineData("menu_wb")]
    [InlineData("menu_color")]
    public void J5_mode_buttons_store_the_mode_and_open_its_menu(string menu)
    {
        Play.Menu(menu);
        Play.Do("click gammplay25D", "frames 30");
        Assert.Equal((menu + "_2d", "1"), (Play.Get("scene"), Play.Get("pref Gamplay325D")));
        Play.Do("click gammplay3D", "frames 30");
        Assert.Equal((menu, "0"), (Play.Get("scene"), Play.Get("pref Gamplay325D")));
    }

    /// <summary>
    /// The first click stores GraphicsCh 1, which must give VertexLit rendering, no MSAA,
    /// anti-aliasing 0 and the matGzLow sphere. The second click stores 0 and must restore Forward
    /// and matGz, with the same scene both times.
    /// </summary>
    [Theory]
    [MemberData(nameof(Menus))]
    public void J6_graphics_button_flips_to_low_graphics_and_back(string menu)
    {
        Play.Menu(menu);
        Play.Do("click graphics", "frames 30");
        Assert.Equal((menu, "1", "Graphics: Low"), (Play.Get("scene"), Play.Get("pref GraphicsCh"), Play.Text("graphText")));
        Assert.Equal("matGzLow", Play.Get("sphere material").Split(' ')[0]);
        Assert.Equal(("VertexLit", "False", "0"), (Play.Get("camera rendering path"), Play.Get("camera msaa"), Play.Get("anti-aliasing")));
        Play.Do("click graphics", "frames 30");
        Assert.Equal(("0", "Forward", "matGz"), (Play.Get("pref GraphicsCh"), Play.Get("camera rendering path"), Play.Get("sphere material").Split(' ')[0]));
    }

    /// <summary>
    /// Each switch flips its label and pref. After sound is off, the otherX click, which plays the
    /// click clip in J3, must leave AudioEffeCts silent.
    /// </summary>
    [Theory]
    [MemberData(nameof(Menus))]
    public void J7_sound_and_music_switches_silence_the_menu(string menu)
    {
        Play.Menu(menu);
        Play.Do("click musicOnOff", "frames 2");
        Assert.Equal(("Music Off", "1", false), (Play.Text("musicText"), Play.Get("pref MusicOff"), Play.Playing("PlayerBody")));
        Play.Do("click musicOnOff", "frames 2");
        Assert.Equal(("Music On", "0", true), (Play.Text("musicText"), Play.Get("pref MusicOff"), Play.Playing("PlayerBody")));
        // The 30 frames sit between the sound switch and the otherX click.
        Play.Do("click soundOnOff", "frames 30", "click otherX");
        Assert.Equal(("Sound Off", "1", false), (Play.Text("soundText"), Play.Get("pref SoundOff"), Play.Playing("AudioEffeCts")));
    }

    /// <summary>
    /// With both prefs off, landing still scores (2) and the taps still jump (upward velocity). No
    /// clip must even be assigned, which Play.Clip reports as "none".
    /// </summary>
    [Theory]
    [MemberData(nameof(Games))]
    public void J7_with_sound_and_music_off_a_game_is_silent(string game)
    {
        Play.Game(game, "SoundOff=1 MusicOff=1");
        Play.Do("land", "frames 2", "tap", "tap", "fall", "frames 2");
        Assert.Equal("2", Play.Text("textInDistance1"));
        Assert.True(Play.Vec("player velocity")[1] > 0);
        Assert.Equal(("none", false), (Play.Clip("AudioEffeCts"), Play.Playing("AudioEffeCts")));
        Assert.Equal(("none", "none"), (Play.Clip("AudioMusic_1"), Play.Clip("AudioMusic_2")));
    }

    /// <summary>
    /// Only a first run (qtBench=0) at a slow 20 fps switches to low graphics. At 60 fps, or with
    /// qtBench already 10, GraphicsCh is expected to be null from Play.Get and the path stays
    /// Forward. Every case must end with qtBench stored as 10.
    /// </summary>
    [Theory]
    [InlineData("qtBench=0", 20, "1", "VertexLit")]
    [InlineData("qtBench=0", 60, null, "Forward")]
    [InlineData("qtBench=10", 20, null, "Forward")]
    public void J8_slow_first_menu_switches_to_low_graphics_once(string prefs, int fps, string graphics, string path)
    {
        Play.Start(prefs);
        Play.Do($"fps {fps}", "frames 210");
        Assert.Equal(("menu", graphics, "10"), (Play.Get("scene"), Play.Get("pref GraphicsCh"), Play.Get("pref qtBench")));
        Assert.Equal(path, Play.Get("camera rendering path"));
    }

    /// <summary>
    /// The menu is the game's name with main swapped for menu, so main_wb_2d starts from
    /// menu_wb_2d. The click sound must play before the 30 frames of loading.
    /// </summary>
    [Theory]
    [MemberData(nameof(Games))]
    public void J9_start_button_clicks_and_opens_the_game(string game)
    {
        Play.Menu(game.Replace("main", "menu"));
        Play.Do("click startGameX");
        Assert.True(Play.Playing("AudioEffeCts"));
        Play.Do("frames 30");
        Assert.Equal(game, Play.Get("scene"));
    }

    /// <summary>
    /// With qtStart=0 the tutorial covers the game with timeScale 0: taps give no jump, the score
    /// text reads 0 and the first music track is silent. startHowGame restarts time and music.
    /// After a death and a restart, qtStart must be 2 and the tutorial must stay hidden.
    /// </summary>
    [Theory]
    [MemberData(nameof(Games))]
    public void J10_first_game_shows_the_tutorial_with_time_stopped(string game)
    {
        Play.Game(game, "qtStart=0");
        Play.Do("tap", "tap");
        Assert.Equal((true, "0", false, "0"), (Play.Active("HowGame"), Play.Get("timeScale"), Play.Playing("AudioMusic_1"), Play.Text("textInDistance")));
        Assert.Equal(0f, Play.Vec("player velocity")[1]);
        Play.Do("click startHowGame", "frames 2");
        Assert.Equal((false, "1", true), (Play.Active("HowGame"), Play.Get("timeScale"), Play.Playing("AudioMusic_1")));
        Play.Do("fall", "frames 2", "click restartGame", "frames 40");
        Assert.Equal((false, "1", "2"), (Play.Active("HowGame"), Play.Get("timeScale"), Play.Get("pref qtStart")));
    }

    /// <summary>
    /// The heading is 64 degrees in 3D and 0 in 2D, where the joystick does not steer. A push of
    /// 300 reaches the 64 limit. A push of -300 gives (360 - 64) % 360 = 296 in 3D, and (360 - 0) %
    /// 360 = 0 in 2D.
    /// </summary>
    [Theory]
    [InlineData("main", 64f)]
    [InlineData("main_wb", 64f)]
    [InlineData("main_color", 64f)]
    [InlineData("main_2d", 0f)]
    [InlineData("main_wb_2d", 0f)]
    [InlineData("main_color_2d", 0f)]
    public void J11_player_runs_forward_and_turns_by_the_joystick_in_3d_only(string game, float heading)
    {
        Play.Game(game);
        float[] start = Play.Vec("player position");
        string roll = Play.Get("sphere rotation");
        Play.Do("joy 300", "frames 30");
        float[] now = Play.Vec("player position");
        Assert.Equal(heading, Play.Num("player heading"), 2);
        Assert.True(now[2] > start[2] + 1f);
        // Sideways travel in x happens only where the heading is positive, that is in 3D.
        Assert.Equal(heading > 0, now[0] > start[0]);
        Assert.NotEqual(roll, Play.Get("sphere rotation"));
        Play.Do("joy -300", "frames 1");
        Assert.Equal((360f - heading) % 360f, Play.Num("player heading"), 2);
        // A small push of 10 stays under the limit and gives 64 / 64 * 4.889 = 4.889 degrees in
        // 3D.
        Play.Do("joy 10", "frames 1");
        Assert.Equal(heading / 64f * 4.889f, Play.Num("player heading"), 2);
        // With the screen height doubled from 720 to 1440, the same push of 10 turns half as far:
        // 2.444 degrees.
        Play.Do("screen 1280 1440", "frames 2");
        Assert.Equal(heading / 64f * 2.444f, Play.Num("player heading"), 2);
    }

    /// <summary>
    /// In 3D, two taps 30 frames apart give no jump, but a third tap straight after the second
    /// gives 7.1 upward with the music[2] clip. After 200 frames a quick double tap jumps again.
    /// The seed differs per design.
    /// </summary>
    [Theory]
    [InlineData("main", 1)]
    [InlineData("main_wb", 1)]
    [InlineData("main_color", 4)]
    public void J12_3d_jump_needs_a_quick_double_tap_on_the_ground(string game, int seed)
    {
        Play.Game(game, "", seed);
        Play.Do("tap", "frames 30", "tap");
        Assert.Equal(0f, Play.Vec("player velocity")[1]);
        Play.Do("tap");
        Assert.Equal(7.1f, Play.Vec("player velocity")[1], 3);
        Assert.Equal(("music[2]", true), (Play.Clip("AudioEffeCts"), Play.Playing("AudioEffeCts")));
        Play.Do("frames 200", "tap", "tap");
        Assert.Equal(7.1f, Play.Vec("player velocity")[1], 3);
    }

    /// <summary>
    /// Three quick taps before any landing leave an upward velocity of 13.5. After a landing, a
    /// single tap must reach 20.
    /// </summary>
    [Theory]
    [InlineData("main_2d")]
    [InlineData("main_wb_2d")]
    [InlineData("main_color_2d")]
    public void J12_2d_each_tap_jumps_twice_at_most_until_the_next_landing(string game)
    {
        Play.Game(game);
        Play.Do("tap", "tap", "tap");
        Assert.Equal(13.5f, Play.Vec("player velocity")[1], 3);
        Play.Do("land", "frames 2", "tap");
        Assert.Equal(20f, Play.Vec("player velocity")[1], 3);
    }

    /// <summary>
    /// The score starts at 1. One landing must make it 2, play music[1] and add a block further
    /// along z. The 20 later frames on the same block must not count it again, and GlVAR scoretemp
    /// must match the shown score.
    /// </summary>
    [Theory]
    [MemberData(nameof(Games))]
    public void J13_each_block_counts_once_with_a_landing_sound(string game)
    {
        Play.Game(game);
        Assert.Equal("1", Play.Text("textInDistance"));
        float first = Play.Vec("newest block position")[2];
        Play.Do("land", "frames 2");
        Assert.Equal(("2", "music[1]", true), (Play.Text("textInDistance"), Play.Clip("AudioEffeCts"), Play.Playing("AudioEffeCts")));
        Assert.True(Play.Vec("newest block position")[2] > first);
        Play.Do("frames 20");
        Assert.Equal(("2", "2"), (Play.Text("textInDistance"), Play.Get("GlVAR scoretemp")));
    }

    /// <summary>
    /// gapMin and gapMax bound the gap between blocks, and platform is how far below the landed
    /// block the player ends after a fall: 8 in 3D and 12 in 2D.
    /// </summary>
    [Theory]
    [InlineData("main", 0.1f, 0.9f, 8f)]
    [InlineData("main_2d", 2f, 4.5f, 12f)]
    [InlineData("main_wb", 0.1f, 0.9f, 8f)]
    [InlineData("main_wb_2d", 2f, 4.5f, 12f)]
    [InlineData("main_color", 0.1f, 0.9f, 8f)]
    [InlineData("main_color_2d", 2f, 4.5f, 12f)]
    public void J14_a_landed_block_spawns_the_next_after_a_gap_and_has_a_platform_below(string game, float gapMin, float gapMax, float platform)
    {
        Play.Game(game);
        float[] landed = Play.Vec("newest block position"), size = Play.Vec("newest block scale");
        Play.Do("land", "frames 2");
        float[] next = Play.Vec("newest block position"), nextSize = Play.Vec("newest block scale");
        // The gap runs from the landed block's far face to the next block's near face. For
        // example, a landed block at z 0 with depth 4 (far face 2) and the next at z 4.5 with
        // depth 4 (near face 2.5) give 0.5, inside the 3D range of 0.1 to 0.9.
        float gap = next[2] - nextSize[2] / 2f - (landed[2] + size[2] / 2f);
        Assert.InRange(gap, gapMin - 0.001f, gapMax + 0.001f);
        Assert.Equal(4.2f, Play.Num("newest block mass"), 3);
        Play.Do("fall", "frames 2");
        // For example, a landed block at y -1 in 3D puts the player at -1 - 8 + 0.99 = -8.01.
        Assert.Equal(landed[1] - platform + 0.99f, Play.Vec("player position")[1], 2);
        Assert.True(Play.Active("deadMenu"));
    }

    /// <summary>
    /// Seed 3 makes the main game reach a hazard block within 20 landings. before keeps the
    /// position string of the block landed on just before debris first appear.
    /// </summary>
    [Fact]
    public void J15_a_block_past_score_nine_in_a_hazard_band_shatters_into_debris()
    {
        Play.Game("main", "", 3);
        string before = null;
        for (int i = 0; i < 20 && Play.Get("debris") == "0"; i++)
        {
            before = Play.Get("newest block position");
            Play.Do("land", "frames 1");
        }
        float[] block = Play.Numbers(before), bar = Play.Vec("newest block position");
        Assert.Equal("27", Play.Get("debris"));
        Assert.Equal("music[4]", Play.Clip("AudioEffeCts"));
        // The newest block after the shatter sits 4 lower and 1 further along z than the shattered
        // one, with scale 1 x 1 x 10. Near allows 0.002 on each axis.
        Assert.Equal(new[] { block[0], block[1] - 4f, block[2] + 1f }, bar, new Near());
        Assert.Equal(new float[] { 1, 1, 10 }, Play.Vec("newest block scale"));
        Assert.InRange(int.Parse(Play.Text("textInDistance")), 16, 20);
    }

    /// <summary>
    /// The best score is kept per mode and only rises. main_2d with GlobalScore2D=50 keeps 50,
    /// while main_wb_2d with GlobalScore=50 writes 2 to GlobalScore2D because that key was unset.
    /// </summary>
    [Theory]
    [InlineData("main", "", "2", "GlobalScore")]
    [InlineData("main_2d", "GlobalScore2D=50", "50", "GlobalScore2D")]
    [InlineData("main_wb", "GlobalScore=50", "50", "GlobalScore")]
    [InlineData("main_wb_2d", "GlobalScore=50", "2", "GlobalScore2D")]
    [InlineData("main_color", "GlobalScore2D=50", "2", "GlobalScore")]
    [InlineData("main_color_2d", "", "2", "GlobalScore2D")]
    public void J16_touching_a_platform_ends_the_game(string game, string prefs, string best, string key)
    {
        Play.Game(game, prefs);
        Play.Do("land", "frames 2", "fall", "frames 2");
        float[] dead = Play.Vec("player position");
        Play.Do("frames 30");
        Assert.Equal((true, false, true), (Play.Active("deadMenu"), Play.Active("textInDistanceObj"), Play.Active("textInDistance1Obj")));
        Assert.Equal(("2", best, "1"), (Play.Text("textInDistance1"), Play.Get("pref " + key), Play.Get("pref AddCount")));
        Assert.Equal("Stats (2, 2, 0)", Play.Get("analytics"));
        // After death the player is frozen by FreezePosition and scoretemp is reset to 0. The next
        // line checks that 30 frames move the player nowhere.
        Assert.Equal(("FreezePosition", "0"), (Play.Get("player constraints"), Play.Get("GlVAR scoretemp")));
        Assert.Equal(dead, Play.Vec("player position"));
        // The second value from Play.Sound for the first music track must be 0.5 after death.
        Assert.Equal(0.5f, Play.Sound("AudioMusic_1")[1]);
        Assert.Equal("music[0]", Play.Clip("AudioEffeCts"));
    }

    /// <summary>
    /// The donation panel shows once AddCount has reached 9 before the game, so 9 and 12 show it
    /// while 0 and 8 do not. With the panel, AddCount resets to 0 and qtStart is 2; without it,
    /// AddCount rises by one and qtStart is 3.
    /// </summary>
    [Theory]
    [InlineData("main", 9, true)]
    [InlineData("main_2d", 8, false)]
    [InlineData("main_wb", 0, false)]
    [InlineData("main_wb_2d", 12, true)]
    [InlineData("main_color", 8, false)]
    [InlineData("main_color_2d", 9, true)]
    public void J17_restart_reloads_the_game_after_the_donation_panel_from_the_tenth_game(string game, int played, bool ads)
    {
        Play.Game(game, "AddCount=" + played);
        Play.Do("fall", "frames 2", "key escape", "click restartGame", "frames 60");
        Assert.Equal(ads, Play.Active("Donation"));
        Assert.Equal(ads, Play.Active("AdsFon"));
        Assert.Equal((ads ? "2" : "3", ads ? "0" : (played + 1).ToString()), (Play.Get("pref qtStart"), Play.Get("pref AddCount")));
        // With the panel up, all sound stops. After 60 frames the death menu is up, and closeAds
        // leads on to the reload.
        if (ads)
        {
            Assert.False(Play.Playing("AudioEffeCts") || Play.Playing("AudioMusic_1"));
            Play.Do("frames 60");
            Assert.True(Play.Active("deadMenu"));
            Play.Do("click closeAds", "frames 10");
        }
        Assert.Equal((game, false, "1"), (Play.Get("scene"), Play.Active("deadMenu"), Play.Text("textInDistance")));
    }

    /// <summary>
    /// The escape key and an application pause must act alike, so each is tried in three scenes.
    /// </summary>
    [Theory]
    [InlineData("main", "key escape")]
    [InlineData("main_2d", "apppause")]
    [InlineData("main_wb", "apppause")]
    [InlineData("main_wb_2d", "key escape")]
    [InlineData("main_color", "key escape")]
    [InlineData("main_color_2d", "apppause")]
    public void J18_pause_stops_time_music_and_taps_until_resumed(string game, string pause)
    {
        Play.Game(game);
        // Two taps while paused must give no jump.
        Play.Do(pause, "frames 1", "tap", "tap");
        Assert.Equal((true, "0", false), (Play.Active("pauseMenu"), Play.Get("timeScale"), Play.Playing("AudioMusic_1")));
        Assert.Equal(0f, Play.Vec("player velocity")[1]);
        // Resuming must play music[3], after which two taps give a jump of more than 7 upward.
        Play.Do("click pauseGame", "frames 1");
        Assert.Equal((false, "1", true), (Play.Active("pauseMenu"), Play.Get("timeScale"), Play.Playing("AudioMusic_1")));
        Assert.Equal(("music[3]", true), (Play.Clip("AudioEffeCts"), Play.Playing("AudioEffeCts")));
        Play.Do("tap", "tap");
        Assert.True(Play.Vec("player velocity")[1] > 7f);
    }

    /// <summary>
    /// mainMenu sits on the death menu, reached by falling; mainMenu1 sits on the pause menu,
    /// reached with escape.
    /// </summary>
    [Theory]
    [InlineData("main", "mainMenu")]
    [InlineData("main_2d", "mainMenu1")]
    [InlineData("main_wb", "mainMenu1")]
    [InlineData("main_wb_2d", "mainMenu")]
    [InlineData("main_color", "mainMenu1")]
    [InlineData("main_color_2d", "mainMenu")]
    public void J19_menu_buttons_go_back_to_the_menu_of_the_game(string game, string button)
    {
        Play.Game(game);
        // The click must set timeScale back to 1 and freeze the player in place for the frames
        // before the menu of the same design and mode loads.
        Play.Do(button == "mainMenu" ? "fall" : "key escape", "frames 2", "click " + button, "frames 1");
        float[] still = Play.Vec("player position");
        Assert.Equal(("1", "FreezePosition"), (Play.Get("timeScale"), Play.Get("player constraints")));
        Play.Do("frames 5");
        Assert.Equal(still, Play.Vec("player position"));
        Play.Do("frames 40");
        Assert.Equal(game.Replace("main", "menu"), Play.Get("scene"));
    }

    /// <summary>
    /// The first track is one of music[5] to music[23]; Trim strips the name down to its number, so
    /// "music[12]" gives 12. It starts below 0.35 volume and fades in. By 40 frames at 10 fps the
    /// second track is playing, also fading in. After a death both second values are 0.5.
    /// </summary>
    [Theory]
    [MemberData(nameof(Games))]
    public void J20_game_music_plays_tracks_in_turn_fading_in(string game)
    {
        Play.Game(game);
        string track = Play.Clip("AudioMusic_1");
        Assert.InRange(int.Parse(track.Trim('m', 'u', 's', 'i', 'c', '[', ']')), 5, 23);
        Assert.True(Play.Playing("AudioMusic_1") && Play.Sound("AudioMusic_1")[0] < 0.35f);
        Play.Do("fps 10", "frames 40");
        Assert.True(Play.Playing("AudioMusic_2"));
        Assert.InRange(Play.Sound("AudioMusic_2")[0], 0.01f, 0.35f);
        Play.Do("fall", "frames 2");
        Assert.Equal((0.5f, 0.5f), (Play.Sound("AudioMusic_1")[1], Play.Sound("AudioMusic_2")[1]));
    }

    /// <summary>
    /// The fog is half the sky colour in its first three values, the particles are 0.65 times all
    /// of its values, and the sphere material matches the particles. For example, sky (0.4, 0.6,
    /// 0.8, 1) gives fog (0.2, 0.3, 0.4) and particles (0.26, 0.39, 0.52, 0.65). The sky must
    /// change within 60 frames.
    /// </summary>
    [Theory]
    [InlineData("menu_color")]
    [InlineData("main_color_2d")]
    public void J21_colour_design_drifts_sky_fog_particles_and_sphere(string scene)
    {
        if (scene.StartsWith("main")) Play.Game(scene); else Play.Menu(scene);
        float[] sky = Play.Vec("skybox colour");
        Assert.Equal(sky.Take(3).Select(c => c * 0.5f), Play.Vec("fog colour").Take(3), new Near());
        Assert.Equal(sky.Select(c => c * 0.65f), Play.Vec("particles colour"), new Near());
        Assert.Equal(Play.Vec("particles colour"), Play.Vec("sphere material"));
        Play.Do("frames 60");
        Assert.NotEqual(sky, Play.Vec("skybox colour"));
    }

    /// <summary>
    /// The grain tiling must read 50, not 64. The sphere's first colour value is 0.28 in the menu
    /// and 1 in the 2D game, and the particles' first value is 0.7.
    /// </summary>
    [Theory]
    [InlineData("menu_wb", 0.28f)]
    [InlineData("main_wb_2d", 1f)]
    public void J21_black_and_white_design_has_grain_grey_sphere_and_darker_particles(string scene, float sphere)
    {
        if (scene.StartsWith("main")) Play.Game(scene); else Play.Menu(scene);
        Assert.Equal("50", Play.Get("grain tiling"));
        Assert.Equal(sphere, Play.Vec("sphere material")[0]);
        Assert.Equal(0.7f, Play.Vec("particles colour")[0], 3);
    }

    /// <summary>
    /// At 10 fps after 20 frames there are 2 sections, 23 clusters and 40 vertices in the newest
    /// cluster. The newest section stands at z 1200 in the 3D menu and 800 in the 2D one. After 330
    /// more frames the newest section has turned, and the count is 2 in 3D and 3 in 2D.
    /// </summary>
    [Theory]
    [InlineData("menu", 1200f, 2)]
    [InlineData("menu_2d", 800f, 3)]
    public void J22_sections_fill_with_clusters_spin_follow_and_go(string menu, float ahead, int sectionsLater)
    {
        Play.Menu(menu);
        Play.Do("fps 10", "frames 20");
        Assert.Equal(("2", "23", "40"), (Play.Get("sections"), Play.Get("clusters"), Play.Get("newest cluster vertices")));
        Assert.Equal(ahead, Play.Vec("newest section position")[2]);
        string turn = Play.Get("newest section rotation");
        Play.Do("frames 330");
        Assert.NotEqual(turn, Play.Get("newest section rotation"));
        Assert.Equal(sectionsLater.ToString(), Play.Get("sections"));
    }

    [Fact]
    public void J23_debris_pieces_fly_off_and_go_after_four_seconds()
    {
        // Unlike J15, this loop has no cap and relies on seed 3 shattering a block.
        Play.Game("main", "", 3);
        while (Play.Get("debris") == "0")
            Play.Do("land", "frames 1");
        float[] push = Play.Vec("newest debris velocity");
        // A piece must fly up, back along z and to one side.
        Assert.True(push[1] > 0 && push[2] < 0 && push[0] != 0);
        // All 27 pieces must stay for 230 frames and be gone 20 frames later.
        Play.Do("frames 230");
        Assert.Equal("27", Play.Get("debris"));
        Play.Do("frames 20");
        Assert.Equal("0", Play.Get("debris"));
    }

    /// <summary>
    /// The first block must start below -0.5 in y. After one landing there are 2 blocks and the
    /// grid stands 100 ahead of the player in z. The 2 blocks must still be there 120 frames later,
    /// one must be gone after 600 more, and the grid must follow again.
    /// </summary>
    [Fact]
    public void J24_grid_follows_the_player_and_passed_blocks_go()
    {
        Play.Game("main");
        Assert.True(Play.Vec("newest block position")[1] < -0.5f);
        Play.Do("land", "frames 1");
        Assert.Equal("2", Play.Get("blocks"));
        Assert.Equal(Play.Vec("player position")[2] + 100f, Play.Num("grid z"), 2);
        Play.Do("frames 120");
        Assert.Equal("2", Play.Get("blocks"));
        Play.Do("frames 600");
        Assert.Equal("1", Play.Get("blocks"));
        Assert.Equal(Play.Vec("player position")[2] + 100f, Play.Num("grid z"), 2);
    }

    /// <summary>
    /// The first value of fadeText's colour, at 10 fps: 0.15 to 0.25 after 40 frames, 0.4 after 45
    /// more, 0.1 to 0.35 after 40 more, and near 0 after 100 more.
    /// </summary>
    [Fact]
    public void J25_fading_text_fades_in_holds_and_fades_out()
    {
        Play.Game("main");
        Play.Do("fps 10", "frames 40");
        Assert.InRange(Play.Vec("text fadeText")[0], 0.15f, 0.25f);
        Play.Do("frames 45");
        Assert.Equal(0.4f, Play.Vec("text fadeText")[0], 2);
        Play.Do("frames 40");
        Assert.InRange(Play.Vec("text fadeText")[0], 0.1f, 0.35f);
        Play.Do("frames 100");
        Assert.InRange(Play.Vec("text fadeText")[0], 0f, 0.01f);
    }
}

/// <summary>
/// Compares floats within 0.002, for sequences of computed colours and positions.
/// </summary>
class Near : System.Collections.Generic.IEqualityComparer<float>
{
    public bool Equals(float a, float b) => System.Math.Abs(a - b) < 0.002f;
    /// <summary>
    /// The hash is the same for every float, so values within the tolerance always hash equal and
    /// Equals alone decides.
    /// </summary>
    public int GetHashCode(float f) => 0;
}
