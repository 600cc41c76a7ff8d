/*
 * A ComboBox subclass that shows items of its nested item type as checkboxes and flips an item's
 * checked flag when it becomes selected. The constructor turns on fixed-height owner drawing, so
 * OnDrawItem paints every row: checkbox items through CheckBoxRenderer, any other item as plain
 * black text. A selection change toggles Checked and raises Checkchanged with the item as sender.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace CheckedComboBox
{
    public class CheckComboBox : ComboBox
    {
        public class ComboboxData
        {
            private bool _checked;
            private string _data;
            public bool Checked { get => _checked; set => _checked = value; }
            public string Data { get => _data; set => _data = value; }

            public ComboboxData(string value, bool ischeck)
            {
                this.Data = value;
                this.Checked = ischeck;
            }

            public override string ToString()
            {
                return this.Data;
            }
        }
        /// <summary>
        /// Builds a new list on each read, so changes to the list do not alter Items, and items of
        /// other types are skipped.
        /// </summary>
        public List<ComboboxData> CheckItems
        {
            get
            {
                List<ComboboxData> list = new List<ComboboxData>();
                foreach (var item in this.Items)
                {
                    if (item is ComboboxData)
                    {
                        list.Add(item as ComboboxData);
                    }
                }
                return list;
            }
        }
        public CheckComboBox() : base()
        {
            // Without owner drawing, OnDrawItem is never called and rows show only ToString text.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            ComboboxData state = this.SelectedItem as ComboboxData;
            if (state == null)
                return;
            // The handler gets the toggled item itself as sender, not this control.
            state.Checked = !state.Checked;
            if (Checkchanged != null)
                Checkchanged(state, e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index -1 means no item, so nothing is painted.
            if (e.Index == -1)
                return;
            if (this.Items[e.Index] is ComboboxData)
            {
                ComboboxData state = this.Items[e.Index] as ComboboxData;
                CheckBoxRenderer.RenderMatchingApplicationState = true;
                CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.Bounds.X, e.Bounds.Y), e.Bounds, state.Data, this.Font, (e.State & DrawItemState.Focus) != 0, state.Checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
            }
            else
            {
                // Returning here skips base.OnDrawItem, so DrawItem subscribers are raised only
                // for checkbox rows.
                e.Graphics.DrawString(this.Items[e.Index].ToString(), this.Font, Brushes.Black, new Point(e.Bounds.X, e.Bounds.Y));
                return;
            }
            base.OnDrawItem(e);
        }

        public event EventHandler Checkchanged;
    }
}
