/*
 * xUnit tests for CheckComboBox cover which items CheckItems collects, how choosing an item
 * toggles it and raises Checkchanged, and how rows are drawn. The drawing tests render single rows
 * into bitmaps through the Box subclass and compare them pixel by pixel with Differ.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Data = CheckedComboBox.CheckComboBox.ComboboxData;

namespace CheckedComboBox.Tests
{
    public class CheckComboBoxTests
    {
        /// <summary>
        /// Subclass used only to reach the protected OnDrawItem, rendering one row into a fresh
        /// white 120 by 20 bitmap.
        /// </summary>
        private class Box : CheckComboBox
        {
            public Bitmap Draw(int index, DrawItemState state)
            {
                Bitmap bitmap = new Bitmap(120, 20);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    this.OnDrawItem(new DrawItemEventArgs(g, this.Font, new Rectangle(0, 0, 120, 20), index, state));
                }
                return bitmap;
            }
        }

        /// <summary>
        /// Scans columns fromX to the right edge and rows 0 to rows minus 1, so fromX 20 and rows 1
        /// checks only the top line past its first 20 pixels.
        /// </summary>
        private static bool Differ(Bitmap one, Bitmap other, int fromX, int rows)
        {
            return Enumerable.Range(fromX, one.Width - fromX).Any(x => Enumerable.Range(0, rows).Any(y => one.GetPixel(x, y) != other.GetPixel(x, y)));
        }

        [Fact]
        public void CheckItemsHoldsOnlyEntriesInOrder()
        {
            Data a = new Data("a", false), b = new Data("b", true);
            CheckComboBox box = new CheckComboBox();
            box.Items.AddRange(new object[] { a, "plain", b });
            // The plain string is left out, so only the two entries remain, in item order.
            Assert.Equal(new[] { a, b }, box.CheckItems);
            Assert.Equal("b", box.GetItemText(b));
        }

        [Fact]
        public void ChoosingTogglesEntryAndPlainChangesNothing()
        {
            Data a = new Data("a", false);
            CheckComboBox box = new CheckComboBox();
            box.Items.AddRange(new object[] { a, "plain" });
            object sender = null;
            box.Checkchanged += (s, e) => sender = s;
            box.SelectedIndex = 0;
            Assert.Same(a, sender);
            Assert.True(a.Checked);
            sender = null;
            // Choosing the plain string must neither raise the event nor uncheck the entry.
            box.SelectedIndex = 1;
            Assert.Null(sender);
            Assert.True(a.Checked);
        }

        [Fact]
        public void DrawsEntriesThroughBaseAndPlainTextAlone()
        {
            Box box = new Box();
            box.Items.AddRange(new object[] { new Data("a", true), "plain", new Data("a", false) });
            bool baseDrawn = false;
            box.DrawItem += (s, e) => baseDrawn = true;
            // The render at index -1 is the reference that each row render is compared against.
            Bitmap blank = box.Draw(-1, DrawItemState.None);
            Assert.True(Differ(blank, box.Draw(1, DrawItemState.None), 0, 20));
            Assert.False(baseDrawn);
            // The two entries share text and differ only in Checked, so their renders must differ,
            // and drawing them raises DrawItem.
            Assert.True(Differ(box.Draw(0, DrawItemState.None), box.Draw(2, DrawItemState.None), 0, 20));
            Assert.True(baseDrawn);
        }

        [Fact]
        public void FocusRectangleOnlyOnFocusedRow()
        {
            Box box = new Box();
            box.Items.Add(new Data("a", false));
            Bitmap blank = box.Draw(-1, DrawItemState.None);
            // Without the focus state the top row past x 20 must match the reference, and with it
            // those pixels must change.
            Assert.False(Differ(blank, box.Draw(0, DrawItemState.None), 20, 1));
            Assert.True(Differ(blank, box.Draw(0, DrawItemState.Focus), 20, 1));
        }
    }
}
