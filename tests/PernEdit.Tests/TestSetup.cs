using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using PernEdit.WorldEntities;
using Xunit;

// The editor keeps one Editor.Instance and World's static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PernEdit.Tests
{
    static class TestSetup
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// A picture of tiles of the given colours side by side, each 8 by 8.
        /// </summary>
        public static Bitmap Tiles(params Color[] colours)
        {
            Bitmap bitmap = new Bitmap(8 * colours.Length, 8);
            using (Graphics g = Graphics.FromImage(bitmap))
                for (int i = 0; i < colours.Length; i++)
                    using (SolidBrush brush = new SolidBrush(colours[i]))
                        g.FillRectangle(brush, i * 8, 0, 8, 8);
            return bitmap;
        }

        public static TileSet TileSet(params Color[] colours)
        {
            TileSet set = new TileSet();
            set.Init(Tiles(colours), "set", 8, 8);
            return set;
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Any).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Any).Invoke(target, args);
        }

        /// <summary>
        /// Runs action and answers the first modal window it opens (ShowDialog and MessageBox
        /// block, so from a timer). Whatever the answer leaves open is closed, so nothing hangs.
        /// </summary>
        public static void Answering(Action<Form> answer, Action action)
        {
            Exception failure = null;
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                    if (open == null)
                        return;
                    timer.Stop();
                    try { answer(open); }
                    catch (Exception e) { failure = e; }
                    if (open.Visible)
                        open.Close();
                };
                timer.Start();
                action();
            }
            if (failure != null)
                throw failure;
        }
    }
}
