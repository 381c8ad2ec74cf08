// Stand-in for the host program (MainFormWithIterface): runs one draw-method plug-in from the command line and prints the drawing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Mrx.Plugin;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[] sectionType, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> DrawAction) DrawMethod();
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            foreach (string arg in args.Skip(2))
            {
                string[] pair = arg.Split(new[] { '=' }, 2);
                if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                {
                    d[pair[0]] = value;
                }
                else
                {
                    s[pair[0]] = pair[1];
                }
            }
            var method = Assembly.LoadFrom(args[0]).GetTypes()
                .Where(t => typeof(IDrawMethod).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => ((IDrawMethod)Activator.CreateInstance(t)).DrawMethod())
                .First(m => m.sectionType.Contains(args[1]));
            method.DrawAction(s, d, new List<ulong>());
            foreach (var item in CCreateObject.Drawing)
            {
                Console.WriteLine($"object {item.Key}, colour {item.Value.Color}");
                foreach (var x in item.Value.XData)
                {
                    Console.WriteLine($"  {x.Key} = {x.Value}");
                }
                foreach (Point p in item.Value.Vertices)
                {
                    Console.WriteLine(FormattableString.Invariant($"  ({p.X:0.###}, {p.Y:0.###}, {p.Z:0.###})"));
                }
            }
        }
    }
}
