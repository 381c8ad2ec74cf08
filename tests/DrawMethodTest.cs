using System;
using System.Collections.Generic;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTest
{
    [Fact]
    public void DrawsOneSolidPlacedTaggedAndColoured()
    {
        // CCreateObject.Drawing is static and shared, so this test expects to start from an empty
        // drawing.
        IDrawMethod plugin = new DrawMethod_UT_Z_NCQJ_D_0.DrawMethod_UT_Z_NCQJ_D_0();
        var (sectionType, draw) = plugin.DrawMethod();
        Assert.Contains("UT_Z_NCQJ_D_0", sectionType);

        var s = new Dictionary<string, string> { ["color"] = "Orange", ["name"] = "demo" };
        var d = new Dictionary<string, double>
        {
            ["CQL"] = 2, ["H"] = 10, ["JCJBW"] = 0.5, ["NCQJH1"] = 1, ["NCQMH2"] = 1, ["NCQW1"] = 2, ["NCQW2"] = 1, ["TMH1"] = 0.5,
            ["W"] = 3, ["a"] = 45, ["P"] = 45, ["BP"] = 1, ["x"] = 100, ["y"] = 200, ["z"] = 5, ["北偏角"] = 90,
        };
        draw(s, d, new List<ulong>());

        // topLength = 10.5, baseFillet = 4, cos(90-45) = 1/√2 and tan 45 = 1, so HTuoLiao = 10 - √2,
        // topFillet t = 11 - √2 + 3.5 and topToe T = t + 0.5; o1 = t, o2 = NCQW1 = 2, o3 = T; q1 = 11.5.
        // Profiles at x = -T, -2, -t, -2 with y from o down to o - 2 and z from -11.5 or -10.5 down by 1;
        // turning 90° maps (x, y) to (-y, x), then the move adds (100, 200, 5).
        double T = 15 - Math.Sqrt(2), t = T - 0.5;
        double[] expected =
        {
            100 - T, 200 - T, -6.5, 102 - T, 200 - T, -6.5, 102 - T, 200 - T, -7.5, 100 - T, 200 - T, -7.5,
            98, 198, -6.5, 100, 198, -6.5, 100, 198, -7.5, 98, 198, -7.5,
            100 - t, 200 - t, -5.5, 102 - t, 200 - t, -5.5, 102 - t, 200 - t, -6.5, 100 - t, 200 - t, -6.5,
            98, 198, -5.5, 100, 198, -5.5, 100, 198, -6.5, 98, 198, -6.5,
        };
        // Exactly one object remains because the four profiles are deleted and the union removes
        // both lofts.
        DrawObject solid = Assert.Single(CCreateObject.Drawing.Values);
        // Vertices come from the left loft and then the right, each as its two profiles in order.
        // The √2 terms need a tolerance.
        Assert.Equal(expected, solid.Vertices.SelectMany(v => new[] { v.X, v.Y, v.Z }), (e, a) => Math.Abs(e - a) < 1e-9);
        // XData holds s first, then d, formatted with the same current-culture ToString as the
        // draw action.
        Assert.Equal(s.Concat(d.Select(p => new KeyValuePair<string, string>(p.Key, p.Value.ToString()))), solid.XData);
        // Orange converts to 255, 165, 0.
        Assert.Equal(((byte)255, (byte)165, (byte)0), solid.Color);
    }
}
