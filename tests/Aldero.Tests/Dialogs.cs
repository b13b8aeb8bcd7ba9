using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Aldero.Tests
{
    /// <summary>
    /// Answers the modal dialogs that code under test shows (message boxes and the program's
    /// own dialogs), as a user would, so a handler can run to its end in a test.
    /// </summary>
    static class Dialogs
    {
        /// <summary>
        /// Runs act; each modal form it opens is handed to answer (or closed with OK when
        /// answer returns false). Returns the titles of the forms seen.
        /// </summary>
        public static List<string> Run(Action act, Func<Form, bool> answer = null, DialogResult result = DialogResult.Yes)
        {
            List<string> seen = new List<string>();
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in new List<Form>(EnumerateOpen()))
                {
                    if (!f.Modal || !f.Visible || f.Tag as string == "answered") continue;
                    f.Tag = "answered";
                    seen.Add(f.Text);
                    if (answer == null || !answer(f))
                        f.DialogResult = result;
                }
            };
            t.Start();
            try { act(); }
            finally { t.Stop(); t.Dispose(); }
            return seen;
        }

        /// <summary>
        /// Runs a form's event handler as its button or menu item would.
        /// </summary>
        public static void Click(Form f, string handler)
        {
            f.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Types into a grid cell as a user would: the cell is entered, its edit begun and the text
        /// put into the editing control (a drop-down list picks the item showing that text).
        /// </summary>
        public static void TypeIn(DataGridView g, string col, int row, string text)
        {
            g.CurrentCell = g[col, row];
            g.BeginEdit(true);
            g.EditingControl.Text = text;
        }

        /// <summary>
        /// 选择部门 as a user picks a department: the button shows the tree, then the node is chosen.
        /// </summary>
        public static void ChooseDw(Form f, string key)
        {
            Click(f, "DwToolStripButton_Click");
            TreeView tree = Get<TreeView>(f, "DwTreeView");
            tree.SelectedNode = tree.Nodes.Find(key, true)[0];
        }

        /// <summary>
        /// A private field of a screen (its data class, grid or tree).
        /// </summary>
        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static IEnumerable<Form> EnumerateOpen()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }
    }
}
