using System;
using System.Collections.Generic;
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
        /// Clicks the one button of that text in the dialog, at any depth.
        /// </summary>
        public static void Click(Control dialog, string text)
        {
            Func<Control, IEnumerable<Control>> within = null;
            within = control => control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(within(child)));
            within(dialog).OfType<Button>().Single(b => b.Text == text).PerformClick();
        }

        /// <summary>
        /// Runs show, which opens modal dialogs, while a timer hands each modal form that opens to
        /// answer once it has been open a moment. A form that the answer leaves open, or that is
        /// still open five seconds later, is closed, so no test waits on a dialog; a failed answer
        /// fails the test.
        /// </summary>
        public static void Answering(Action<Form> answer, Action show)
        {
            Dictionary<Form, int> seen = new Dictionary<Form, int>();
            Exception failure = null;
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        int ticks;
                        seen.TryGetValue(form, out ticks);
                        seen[form] = ++ticks;
                        if (ticks == 3)
                            form.BeginInvoke((Action)delegate
                            {
                                try { answer(form); }
                                catch (Exception e) { failure = failure ?? e; }
                                if (form.Visible)
                                    form.Close();
                            });
                        else if (ticks == 50)
                            form.Close();
                    }
                };
                timer.Start();
                show();
            }
            if (failure != null)
                throw failure;
        }
    }
}
