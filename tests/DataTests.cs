/*
 * Pins down two Data helpers: GetDirect, which turns a direction by degrees about the vertical
 * axis, and the FireTrapcd and StraightRoat counters, which after restart step 4, 3, 2, 1 and
 * wrap, each at its own phase.
 */
using System.Linq;
using DigitalRubyShared;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataTests
{
    [Fact]
    public void GetDirect转到整轴上()
    {
        var 前 = new Vector3(0, 0, -1);
        Assert.Equal((1f, 0f, 0f), 轴(Data.GetDirect(270, 前)));
        Assert.Equal((-1f, 0f, 0f), 轴(Data.GetDirect(90, 前)));
        Assert.Equal((0f, 0f, 1f), 轴(Data.GetDirect(180, 前)));
        // Each component comes out whole rather than renormalized: 45° of (0,0,1) is about
        // (0.71,0,0.71) and is expected as (1,0,1).
        Assert.Equal((1f, 0f, 1f), 轴(Data.GetDirect(45, new Vector3(0, 0, 1))));
        Assert.Equal((0f, 0f, 1f), 轴(Data.GetDirect(20, new Vector3(0, 0, 1))));
    }

    [Fact]
    public void 火陷阱和直路每四次读一次为1()
    {
        Data.restart();
        var 火 = Enumerable.Range(0, 8).Select(i => Data.FireTrapcd).ToArray();
        var 直 = Enumerable.Range(0, 8).Select(i => Data.StraightRoat).ToArray();
        Assert.Equal(new[] { 1, 4, 3, 2, 1, 4, 3, 2 }, 火);
        Assert.Equal(new[] { 3, 2, 1, 4, 3, 2, 1, 4 }, 直);
    }

    static (float, float, float) 轴(Vector3 v) => (v.x, v.y, v.z);
}
