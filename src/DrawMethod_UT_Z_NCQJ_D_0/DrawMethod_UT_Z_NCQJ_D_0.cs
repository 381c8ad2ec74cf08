/*
 * Registers a drawing routine for the section type "UT_Z_NCQJ_D_0" that builds a solid from
 * numeric parameters in d and string parameters in s. Derived offsets place four closed
 * rectangular profiles, which are lofted in two pairs and unioned into one solid. The temporary
 * profiles are then deleted, and the solid is rotated, moved to (x, y, z), tagged with every input
 * as XData and coloured from s["color"].
 */
using System;
using System.Collections.Generic;
using MainFormWithIterface;
using Mrx.Plugin;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DrawMethod_UT_Z_NCQJ_D_0
{
    public class DrawMethod_UT_Z_NCQJ_D_0 : IDrawMethod
    {
        public (string[] sectionType, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> DrawAction) DrawMethod()
        {
            // Missing keys in d or s throw KeyNotFoundException when the action runs, before any
            // object is created.
            return (new string[] { "UT_Z_NCQJ_D_0" }, (s, d, tempIds) =>
            {
                double CQL = d["CQL"];
                double H = d["H"];
                double JCJBW = d["JCJBW"];
                double NCQJH1 = d["NCQJH1"];
                double NCQMH2 = d["NCQMH2"];
                double NCQW1 = d["NCQW1"];
                double NCQW2 = d["NCQW2"];
                double TMH1 = d["TMH1"];
                double W = d["W"];
                // a and P arrive in degrees and are converted to radians, because Math.Tan and
                // Math.Cos take radians.
                double a = d["a"] * Math.PI / 180;
                double P = d["P"] * Math.PI / 180;
                double BP = d["BP"];

                double topLength = H + TMH1;
                double baseWidth = NCQW1 + NCQW2;
                // BP divides here and again in topFillet, so BP = 0 yields infinite coordinates.
                double baseFillet = baseWidth + NCQMH2 / BP;

                // Worked example: H=10, TMH1=2, NCQW1+NCQW2=3, NCQMH2=2, BP=0.5, W=5, a=90, P=45
                // gives baseFillet=7, a zero tilt angle (cos 1) and tan P=1, so HTuoLiao = 12 - 2
                // - 2 = 8.
                double HTuoLiao = topLength - TMH1 - (baseFillet - W) / Math.Cos(Math.Abs(Math.PI / 2 - a)) * Math.Tan(P);


                // Continuing the example with JCJBW=1: (2+8)/0.5 + 3 + 1 = 24, then topToe = 25.
                double topFillet = (NCQMH2 + HTuoLiao) / BP + baseWidth + JCJBW;

                double topToe = topFillet + JCJBW;

                //小头两肋
                double o1 = topFillet * Math.Tan(Math.Abs(Math.PI / 2 - a));

                // Each o value is an x position times tan(|90° - a|), so every o value is 0 when a
                // is 90°.
                double o2 = NCQW1 * Math.Tan(Math.Abs(Math.PI / 2 - a));

                //小头底部垂脚
                double o3 = topToe * Math.Tan(Math.Abs(Math.PI / 2 - a));

                //第一道墙
                double q1 = topLength + NCQJH1;



                double x = d["x"];
                double y = d["y"];
                double z = d["z"];
                double beiPianJiao = d["北偏角"];

                // Each profile is a rectangle in a plane of constant x, spanning CQL along y and
                // NCQJH1 along z; q1 = topLength + NCQJH1 puts the pt1/pt2 block directly below
                // the pt3/pt4 block.
                Point[] pt1 =
                [
                    new Point(-topToe, o3, -q1),
                    new Point(-topToe,  o3 - CQL, -q1),
                    new Point(-topToe,   o3 - CQL, -q1 - NCQJH1),
                    new Point(-topToe,  o3, -q1 - NCQJH1)
                ];
                Point[] pt2 =
                [
                    new Point(-NCQW1, o2, -q1),
                    new Point(-NCQW1,  o2 - CQL, -q1),
                    new Point(-NCQW1,   o2 - CQL, -q1 - NCQJH1),
                    new Point(-NCQW1,  o2, -q1 - NCQJH1)
                ];

                Point[] pt3 =
                [
                    new Point(-topFillet, o1, -topLength),
                    new Point(-topFillet,  o1 - CQL, -topLength),
                    new Point(-topFillet,   o1 - CQL, -topLength - NCQJH1),
                    new Point(-topFillet,  o1, -topLength - NCQJH1)
                ];
                Point[] pt4 =
                [
                    new Point(-NCQW1, o2, -topLength),
                    new Point(-NCQW1,  o2 - CQL, -topLength),
                    new Point(-NCQW1,   o2 - CQL, -topLength - NCQJH1),
                    new Point(-NCQW1,  o2, -topLength - NCQJH1)
                ];

                // The first array element is passed by ref with the count, and true requests a
                // closed polyline.
                ulong id1 = CCreateObject.CreatePline(ref pt1[0], pt1.Length, true);
                ulong id2 = CCreateObject.CreatePline(ref pt2[0], pt2.Length, true);
                ulong id3 = CCreateObject.CreatePline(ref pt3[0], pt3.Length, true);
                ulong id4 = CCreateObject.CreatePline(ref pt4[0], pt4.Length, true);

                ulong[] idPlineLeft = [id1, id2];
                ulong[] idPlineRight = [id3, id4];

                // Lofting runs between the two profiles of each block, from x = -topToe or
                // -topFillet to x = -NCQW1.
                ulong iddantiLeft = CCreateObject.LoftSolid(ref idPlineLeft[0], idPlineLeft.Length);

                ulong iddantiRight = CCreateObject.LoftSolid(ref idPlineRight[0], idPlineRight.Length);

                ulong[] idLoft = [iddantiLeft, iddantiRight];

                ulong id = CCreateObject.BoolUnion(ref idLoft[0], idLoft.Length);

                // The profiles are deleted only after lofting and the union, which consumed them.
                CCreateObject.ObjectDelete(id1);
                CCreateObject.ObjectDelete(id2);
                CCreateObject.ObjectDelete(id3);
                CCreateObject.ObjectDelete(id4);


                // Rotation happens before the move, so it acts about the origin where the solid
                // was built.
                CCreateObject.ObjectTransform_Z(id, beiPianJiao);
                CCreateObject.ObjectMove(id, new Point(0, 0, 0), new Point(x, y, z));

                // Numeric values are stored as text through ToString, so they are written in the
                // current culture's format.
                foreach (var item in s)
                {
                    Tools.AddXData(id, item.Key, item.Value);
                }
                foreach (var item in d)
                {
                    Tools.AddXData(id, item.Key, item.Value.ToString());
                }

                //设置对象颜色
                // 将颜色字符串转换为 Color 对象
                Color color = (Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);
                Tools.SetObjectColor(id, color.R, color.G, color.B);

            });
        }

    }
}
