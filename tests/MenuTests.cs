/*
 * Drives the menu scene through the Play helpers and checks the shop, a timed business lock and a
 * blinking label against the shared PlayerModel. Each test begins with Play.start, which wipes the
 * save, so the balances set here are the only ones in play.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// the menu scene's shop, business lock and blinking label
public class MenuTests
{
    private static PlayerModel model => PlayerModel.instance;

    [Fact]
    public void shopSpendsAndAddsOnlyWhenBothBalancesSuffice()
    {
        Play.start("menu");
        model.setMoney(600);
        model.setGold(5);
        string output = Play.run("buy aids", "buy armor", "buy armor");
        // Aids and one armor together take 500 money and 5 gold, leaving 100 and 0, so the second
        // armor is the one refused.
        Assert.Equal(1, Play.count(output, "not possible"));
        Assert.Equal(100, model.getMoney());
        Assert.Equal(0, model.getGold());
        Assert.Equal(1, model.getAids());
        Assert.Equal(1, model.getArmory());

        // This item costs 50 money, which the 100 left would cover, and 1 gold, which is at 0, so
        // Pay must leave every balance unchanged.
        PaymentController both = new GameObject("Both Item").AddComponent<PaymentController>();
        both.money = 50;
        both.gold = 1;
        both.aids = 1;
        Play.capture(both.Pay);
        Assert.Equal(100, model.getMoney());
        Assert.Equal(1, model.getAids());

        // a level has no shop
        Play.start("mission", "1");
        // Outside the menu, "buy" is not a known command and the command list is printed instead.
        Assert.Contains("commands:", Play.run("buy aids"));
    }

    [Fact]
    public void businessLockCountsDownAndUnlocksTheJob()
    {
        string output = Play.start("menu") + Play.run("wait 2.5");
        // The lock starts at 0:05; 2.5 seconds on, 2.5 remain and print as 0:02 because seconds
        // are truncated.
        Assert.Contains("[lock 0:05 | start button hidden", output);
        Assert.Contains("[lock 0:02 | start button hidden", output);
        Assert.Contains("[lock over | start button shown", Play.run("wait 4"));
    }

    [Fact]
    public void labelColourSwingsDownAndUpWithinRange()
    {
        Play.start("menu");
        UILabel label = Play.find<UILabel>("Blinking Label");
        List<float> reds = new List<float>();
        Play.capture(() =>
        {
            // 90 frames of 1/30 second make 3 seconds of game time.
            for (int frame = 0; frame < 90; frame++)
            {
                Engine.RunFrame(1f / 30f);
                reds.Add(label.color.r);
            }
        });
        Assert.InRange(reds.Min(), 0.27f, 0.31f);
        Assert.InRange(reds.Max(), 0.99f, 1.02f);
        // The lowest red comes before the highest, so the label first fades down and then returns
        // up.
        Assert.True(reds.IndexOf(reds.Min()) < reds.IndexOf(reds.Max()));
    }
}
