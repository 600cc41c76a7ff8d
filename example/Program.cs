/*
 * Shows a CheckComboBox on a form with three checkable entries and one plain string, and a label
 * that the Checkchanged handler rewrites to list the checked entries.
 */
using System;
using System.Windows.Forms;
using CheckedComboBox;
using Data = CheckedComboBox.CheckComboBox.ComboboxData;

namespace Example
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Form form = new Form { Text = "CheckComboBox" };
            Label label = new Label { Top = 40, AutoSize = true };
            CheckComboBox box = new CheckComboBox { Width = 200 };
            box.Items.AddRange(new object[] { new Data("Apples", true), new Data("Pears", false), new Data("Plums", false), "(plain entry)" });
            // On each change, the handler rereads the whole CheckItems list, so the label shows
            // every checked entry, not just the one toggled, each in its string form.
            box.Checkchanged += (s, e) => label.Text = "Checked: " + string.Join(", ", box.CheckItems.FindAll(d => d.Checked));
            form.Controls.Add(box);
            form.Controls.Add(label);
            Application.Run(form);
        }
    }
}
