// Stand-in for the CAD system's plug-in API (Mrx.Plugin): an in-memory drawing of vertices, XData and colours.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class DrawObject
    {
        public List<Point> Vertices;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (byte R, byte G, byte B) Color;
    }

    public static class CCreateObject
    {
        public static Dictionary<ulong, DrawObject> Drawing = new Dictionary<ulong, DrawObject>();
        private static ulong lastId;

        private static ulong Add(IEnumerable<Point> vertices)
        {
            Drawing[++lastId] = new DrawObject { Vertices = vertices.ToList() };
            return lastId;
        }

        private static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            T[] items = new T[count];
            fixed (T* p = &first)
            {
                for (int i = 0; i < count; i++)
                {
                    items[i] = p[i];
                }
            }
            return items;
        }

        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            return Add(Read(ref first, count));
        }

        public static ulong LoftSolid(ref ulong first, int count)
        {
            return Add(Read(ref first, count).SelectMany(id => Drawing[id].Vertices));
        }

        public static ulong BoolUnion(ref ulong first, int count)
        {
            ulong union = LoftSolid(ref first, count);
            foreach (ulong id in Read(ref first, count))
            {
                Drawing.Remove(id);
            }
            return union;
        }

        public static void ObjectDelete(ulong id)
        {
            Drawing.Remove(id);
        }

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double c = Math.Cos(angle * Math.PI / 180), n = Math.Sin(angle * Math.PI / 180);
            Drawing[id].Vertices = Drawing[id].Vertices.Select(v => new Point(v.X * c - v.Y * n, v.X * n + v.Y * c, v.Z)).ToList();
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Drawing[id].Vertices = Drawing[id].Vertices.Select(v => new Point(v.X + to.X - from.X, v.Y + to.Y - from.Y, v.Z + to.Z - from.Z)).ToList();
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Drawing[id].XData[key] = value;
        }

        public static void SetObjectColor(ulong id, byte r, byte g, byte b)
        {
            CCreateObject.Drawing[id].Color = (r, g, b);
        }
    }
}
