// The rules that the jobs rest on: how each landed block makes the next (Cube_Gen_Cube), and the
// counts that the graphics setting picks.
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// Each test starts a game through Play, lands blocks with the "land" command, and checks the
/// labelled values that `state` prints before and after each landing.
/// </summary>
public class RuleTests
{
    // One landing: what state showed just before it, and just after.
    class Landing
    {
        /// <summary>
        /// Label-to-value maps from Play.State; a label printed more than once holds its values
        /// joined with "; ".
        /// </summary>
        public Dictionary<string, string> Before, After;
        /// <summary>
        /// Reads a label as an invariant-culture float and throws if the label is absent from that
        /// snapshot.
        /// </summary>
        float Get(Dictionary<string, string> state, string label) => float.Parse(state[label], System.Globalization.CultureInfo.InvariantCulture);
        public float[] Block => Play.Numbers(Before["newest block position"]);
        public float[] Size => Play.Numbers(Before["newest block scale"]);
        public float[] Next => Play.Numbers(After["newest block position"]);
        public float[] NextSize => Play.Numbers(After["newest block scale"]);
        public float[] NextTurn => Play.Numbers(After["newest block rotation"]);
        public float Level => Get(Before, "GlVAR leveltemp");
        public float LevelUp => Get(Before, "GlVAR leveluptemp");
        public float Score => Get(Before, "GlVAR scoretemp");
        public float NextLevel => Get(After, "GlVAR leveltemp");
        public float NextLevelUp => Get(After, "GlVAR leveluptemp");
        public float Carried => Get(Before, "GlVAR masscube");
        public float CarriedAfter => Get(After, "GlVAR masscube");
        /// <summary>
        /// A shatter is inferred only from the debris count rising across the landing.
        /// </summary>
        public bool Shattered => Get(After, "debris") > Get(Before, "debris");
        /// <summary>
        /// A slab is told apart only by the new block's y scale being exactly 0.5 on a landing that
        /// did not shatter.
        /// </summary>
        public bool Slab => !Shattered && NextSize[1] == 0.5f;
        /// <summary>
        /// True when any component of the new block's angular velocity is nonzero.
        /// </summary>
        public bool Spins => Play.Numbers(After["newest block angular velocity"]).Any(v => v != 0);
    }

    /// <summary>
    /// Half-open ranges, so level 7 is in a band, 8 is not, and 15 is again.
    /// </summary>
    static bool HazardBand(float level) => (3 <= level && level < 8) || (15 <= level && level < 20) || (30 <= level && level < 35) || (45 <= level && level < 50);

    // Lands again and again on the newest block of a new game.
    static List<Landing> Chain(string game, int seed, int landings)
    {
        // Play.Game clears PlayerPrefs and applies the seed, so a given game and seed replay the
        // same chain in every test that uses them.
        Play.Game(game, "", seed);
        var chain = new List<Landing>();
        for (int i = 0; i < landings; i++)
        {
            // The snapshot is taken before "land", so Before describes the block about to be
            // landed on, and After is read once three frames have run.
            var before = Play.State();
            Play.Do("land", "frames 3");
            chain.Add(new Landing { Before = before, After = Play.State() });
        }
        return chain;
    }

    [Fact]
    public void Level_bands_size_the_next_block_and_level_60_wraps_with_a_level_up()
    {
        List<Landing> chain = Chain("main", 2, 70);
        foreach (Landing l in chain)
        {
            // For example, level 59 becomes 60 with the level-up count unchanged, while level 60
            // becomes 0 and a count of 0 becomes 1.
            Assert.Equal(l.Level == 60 ? 0 : l.Level + 1, l.NextLevel);
            Assert.Equal(l.LevelUp + (l.Level == 60 ? 1 : 0), l.NextLevelUp);
            // Shattered and slab landings make a block outside the band sizes, so only the level
            // and level-up rules apply to them.
            if (l.Shattered || l.Slab)
                continue;
            // The band comes from the level after landing, but the shrink comes from the level-up
            // count before it.
            float level = l.NextLevel, up = l.LevelUp;
            float[] s = l.NextSize;
            // Worked case: at level 35 with one level-up, x and y must be equal and within 0.6 to
            // 0.8, and z must be 10.
            if (level < 15 || level == 60)
                Assert.Equal(new float[] { 1, 1, 10 }, s);
            else if (level < 30)
                Assert.True(s[0] == 1 && s[1] == 1 && 6 - up <= s[2] && s[2] <= 8 - up, level + ": " + l.After["newest block scale"]);
            else if (level < 45)
                Assert.True(s[0] == s[1] && 0.7f - up / 10 <= s[0] && s[0] <= 0.9f - up / 10 && s[2] == 10, level + ": " + l.After["newest block scale"]);
            else
                Assert.True(s[0] == s[1] && 0.65f - up / 10 <= s[0] && s[0] <= 0.95f - up / 10 && 6 - up <= s[2] && s[2] <= 8 - up, level + ": " + l.After["newest block scale"]);
        }
        // Without this, the wrap rule could pass with no wrap ever seen.
        Assert.Contains(chain, l => l.Level == 60 && !l.Shattered);
    }

    [Fact]
    public void Blocks_get_chunks_past_score_three_and_edge_chunks_from_the_first_level_up()
    {
        List<Landing> chain = Chain("main", 2, 70);
        foreach (Landing l in chain.Where(l => !l.Shattered))
        {
            int chunks = int.Parse(l.After["newest block chunks"]);
            // Score + 1 is the score after this landing, so the first three blocks carry no
            // chunks, and wide blocks after a level-up go unchecked.
            if (l.Score + 1 <= 3)
                Assert.Equal(0, chunks);
            else if (l.NextLevelUp == 0)
                Assert.InRange(chunks, 0, 2);
            else if (l.NextSize[0] < 1.1f)
                Assert.InRange(chunks, 4, 8);
        }
        // Makes sure the 4-to-8 branch is actually reached.
        Assert.Contains(chain, l => l.NextLevelUp == 1 && l.NextSize[0] < 1.1f);
    }

    [Theory]
    [InlineData("main", 0.8f, 1.05f, 0.8f, 1.05f)]
    [InlineData("main_wb_2d", 0.17f, 0.22f, 0.8f, 0.85f)]
    [InlineData("main_color_2d", 0.18f, 0.3f, 0.75f, 0.85f)]
    public void Blocks_are_tinted_by_the_design(string game, float low, float high, float alphaLow, float alphaHigh)
    {
        Play.Game(game);
        Play.Do("land", "frames 2");
        float[] colour = Play.Vec("newest block colour");
        // The first three numbers are RGB and the fourth is alpha, each with a 0.001 tolerance.
        Assert.All(colour.Take(3), c => Assert.InRange(c, low - 0.001f, high + 0.001f));
        Assert.InRange(colour[3], alphaLow - 0.001f, alphaHigh + 0.001f);
    }

    [Fact]
    public void Each_landing_carries_mass_to_the_next_block_and_each_band_starts_from_zero()
    {
        List<Landing> chain = Chain("main", 2, 70);
        foreach (Landing l in chain.Where(l => !l.Shattered && !l.Slab))
        {
            // Mass and carried mass always sum to 5, compared to three decimal places.
            Assert.Equal(5f - l.CarriedAfter, float.Parse(l.After["newest block mass"], System.Globalization.CultureInfo.InvariantCulture), 3);
            // Levels 15, 30 and 45 reset the carried mass; level 0 after a wrap is excluded by ">
            // 0" and keeps adding. For example, 0.8 carried with one level-up becomes 0.8 + 0.4 +
            // 0.075 = 1.275.
            if (l.NextLevel % 15 == 0 && l.NextLevel > 0)
                Assert.Equal(0f, l.CarriedAfter);
            else
                Assert.Equal(l.Carried + 0.4f + l.NextLevelUp * 0.075f, l.CarriedAfter, 3);
        }
    }

    [Theory]
    [InlineData("main", 2)]
    [InlineData("main_wb_2d", 5)]
    public void Hazards_come_only_in_their_bands_and_a_replacement_never_shatters(string game, int seed)
    {
        List<Landing> chain = Chain(game, seed, 70);
        for (int i = 0; i < chain.Count; i++)
        {
            Landing l = chain[i];
            if (l.Shattered)
            {
                // A shatter needs the level before landing to be in a band, a score above 9 and
                // the block above y = -15.
                Assert.True(HazardBand(l.Level) && l.Score > 9 && l.Block[1] > -15, "shatter at level " + l.Level);
                // The block that replaces a shattered one must not shatter as well.
                Assert.False(i > 0 && chain[i - 1].Shattered);
            }
            if (l.Slab)
            {
                Assert.True(HazardBand(l.Level), "slab after level " + l.Level);
                // A slab comes turned about z by roughly half a turn, and its width grows with the
                // level-up count.
                Assert.InRange(l.NextTurn[2], 160f, 200f);
                Assert.InRange(l.NextSize[0], 2f + l.LevelUp, 4f + l.LevelUp);
            }
            if (l.Spins)
                Assert.True(HazardBand(l.NextLevel) && l.Score + 1 > 9 && l.NextSize[0] < 1.1f, "spin at level " + l.NextLevel);
        }
        Assert.Contains(chain, l => l.Shattered);
        Assert.Contains(chain, l => l.Slab);
        Assert.Contains(chain, l => l.Spins);
    }

    [Theory]
    [InlineData("main", 4, 0.1f, 0.9f, 0.5f, 1.01f)]
    [InlineData("main_wb_2d", 5, 2f, 4.5f, 2f, 4.5f)]
    public void Next_block_follows_after_a_gap_pulled_back_toward_heights_minus_10_to_10_keeping_z_spin(string game, int seed, float gapMin, float gapMax, float stepMin, float stepMax)
    {
        List<Landing> chain = Chain(game, seed, 70);
        foreach (Landing l in chain.Where(l => !l.Shattered))
        {
            // Gap is the distance along z from the current block's far face to the next block's
            // near face. For example, a block at z 0 with depth 10 ends at 5, so a next block at
            // 10.5 with depth 10 starts at 5.5, giving a gap of 0.5.
            float gap = l.Next[2] - l.NextSize[2] / 2f - (l.Block[2] + l.Size[2] / 2f), step = l.Next[1] - l.Block[1];
            Assert.InRange(gap, gapMin - 0.001f, gapMax + 0.001f);
            // Below -10 the step must rise, above 10 it must fall, and in between it may go either
            // way.
            if (l.Block[1] < -10f)
                Assert.InRange(step, stepMin - 0.001f, stepMax + 0.001f);
            else if (l.Block[1] > 10f)
                Assert.InRange(step, -stepMax - 0.001f, -stepMin + 0.001f);
            else
                Assert.InRange(System.Math.Abs(step), stepMin - 0.001f, stepMax + 0.001f);
            // Main shifts sideways by 0.5 to 1 each time, while the 2D game stays near x = 0.
            if (game == "main")
                Assert.InRange(System.Math.Abs(l.Next[0] - l.Block[0]), 0.499f, 1.011f);
            else
                Assert.InRange(l.Next[0], -0.2f, 0.2f);
            float[] turn = Play.Numbers(l.Before["newest block rotation"]);
            // Slabs are exempt because they get a new z rotation of their own.
            if (!l.Slab)
                Assert.Equal(turn[2], l.NextTurn[2], 2);
        }
        // Makes sure at least one pull-back case is checked.
        Assert.Contains(chain, l => l.Block[1] < -10f || l.Block[1] > 10f);
    }

    [Theory]
    [InlineData("main", 0, "23", "40")]
    [InlineData("main", 1, "17", "32")]
    [InlineData("main_wb_2d", 0, "23", "40")]
    [InlineData("main_wb_2d", 1, "21", "32")]
    public void Graphics_setting_picks_children_per_cluster_and_clusters_per_section(string game, int graphics, string clusters, string vertices)
    {
        Play.Game(game, "GraphicsCh=" + graphics);
        // Waits sixty frames before reading the counts.
        Play.Do("frames 60");
        Assert.Equal(("2", clusters, vertices), (Play.Get("sections"), Play.Get("clusters"), Play.Get("newest cluster vertices")));
        // Only the first word of the printed material line is compared.
        Assert.Equal(graphics == 0 ? "matGz" : "matGzLow", Play.Get("sphere material").Split(' ')[0]);
    }
}
