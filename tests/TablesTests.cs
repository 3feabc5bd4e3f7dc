/*
 * Checks the loaded tables against the row positions, names and counts that the game code indexes
 * or looks up by.
 */
using System.Linq;
using Xunit;

public class TablesTests : Fixture
{
    /// <summary>
    /// The eight balls expected, in this order, at rows 100 to 107, as the last eight award balls,
    /// and as every ball marked Active.
    /// </summary>
    static readonly string[] ActiveBalls = { "Pig", "GuaiShou", "Clock", "HuaJi", "Robot", "FengShan", "FeiDie", "HaHa" };

    /// <summary>
    /// The rules the code indexes or looks up by, which throw when a table breaks them.
    /// </summary>
    [Fact]
    public void TheLoadedTablesMeetTheRulesTheCodeIndexesBy()
    {
        var balls = Game.ReadBallList;
        Assert.Equal(ActiveBalls, balls.Skip(100).Take(8).Select(e => e.BallName));
        Assert.Equal(ActiveBalls, balls.FindAll(e => e.Classify == "award").TakeLast(8).Select(e => e.BallName));
        Assert.Equal(ActiveBalls, balls.FindAll(e => e.YT == "Active").Select(e => e.BallName));

        Assert.Contains(balls, e => e.BallName == "BasketBall");
        Assert.Contains(Game.ReadKuangList, e => e.KuangName == "1");
        Assert.Contains(Game.ReadSprayList, e => e.SprayName == "1");
        // Every ball that is neither Active nor has Rainbow in its name needs a matching colour
        // row.
        Assert.All(balls.FindAll(e => e.YT != "Active" && !e.BallName.Contains("Rainbow")),
            b => Assert.Contains(Game.ReadBallColorList, c => c.BallName == b.BallName));

        Assert.True(Game.ReadSignInList.Count > 0 && Game.ReadSignInList.Count % 7 == 0);
        Assert.Equal(8, Game.ReadDailyMissionList.Count);
        Assert.Equal(Enumerable.Range(1, Game.ReadMissionList.Count), Game.ReadMissionList.Select(e => e.Num));
        Assert.NotEmpty(Game.ReadLevelList);
        Assert.NotEmpty(Game.ReadRanMissionList);

        // Ball awards come from sign-in rows of Type Ball and from daily or mission rows whose
        // award type is not diamonds; each award must name a loaded ball.
        var ballAwards = Game.ReadSignInList.Where(e => e.Type == "Ball").Select(e => e.Award)
            .Concat(Game.ReadDailyMissionList.Where(e => e.AwardType != "diamond").Select(e => e.Award))
            .Concat(Game.ReadMissionList.Where(e => e.AwardType != "Diamond").Select(e => e.Award));
        Assert.All(ballAwards, a => Assert.Contains(balls, b => b.BallName == a));
    }
}
