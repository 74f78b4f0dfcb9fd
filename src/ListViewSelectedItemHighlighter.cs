using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Keeps the selected items of a list view drawn in the highlight colours while the list has no
	/// focus (for instance while the select pop-up is shown). The native list view of Windows shows
	/// the selection of a list with HideSelection = false itself; Mono draws it in the faint control
	/// colour, so there the selected items are drawn here.
	/// </summary>
	public static class ListViewSelectedItemHighlighter
	{
		public static void ApplyIfNeeded(ListView list)
		{
			if (list == null)
			{
				throw new ArgumentNullException("list");
			}
			if (Type.GetType("Mono.Runtime") == null)
			{
				return;
			}
			// Everything but a selected item of an unfocused list is left to the list itself.
			list.OwnerDraw = true;
			list.DrawColumnHeader += delegate(object sender, DrawListViewColumnHeaderEventArgs e)
			{
				e.DrawDefault = true;
			};
			list.DrawItem += delegate(object sender, DrawListViewItemEventArgs e)
			{
				if (!NeedsHighlight(list, e.Item))
				{
					e.DrawDefault = true;
				}
				else if (list.View != View.Details)
				{
					DrawIcon(list, e.Graphics, e.Item, e.Item.GetBounds(ItemBoundsPortion.Icon));
					DrawLabel(list, e.Graphics, e.Item.Text, e.Item.GetBounds(ItemBoundsPortion.Label), list.View == View.LargeIcon);
				}
			};
			list.DrawSubItem += delegate(object sender, DrawListViewSubItemEventArgs e)
			{
				if (!NeedsHighlight(list, e.Item))
				{
					e.DrawDefault = true;
				}
				else if (e.ColumnIndex == 0)
				{
					Rectangle icon = e.Item.GetBounds(ItemBoundsPortion.Icon);
					DrawIcon(list, e.Graphics, e.Item, icon);
					DrawLabel(list, e.Graphics, e.SubItem.Text, Rectangle.FromLTRB(icon.Right, e.Bounds.Top, e.Bounds.Right, e.Bounds.Bottom), false);
				}
				else
				{
					DrawLabel(list, e.Graphics, e.SubItem.Text, e.Bounds, false);
				}
			};
			// The selection colours depend on the focus, so the items are drawn again when it
			// changes.
			list.GotFocus += delegate { list.Invalidate(); };
			list.LostFocus += delegate { list.Invalidate(); };
		}

		private static bool NeedsHighlight(ListView list, ListViewItem item)
		{
			return item.Selected && !list.Focused && !list.HideSelection;
		}

		private static void DrawIcon(ListView list, Graphics g, ListViewItem item, Rectangle bounds)
		{
			ImageList images = (list.View == View.LargeIcon || list.View == View.Tile) ? list.LargeImageList : list.SmallImageList;
			if (images != null && item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count)
			{
				Size size = images.ImageSize;
				images.Draw(g, bounds.Left + (bounds.Width - size.Width) / 2, bounds.Top + (bounds.Height - size.Height) / 2, item.ImageIndex);
			}
		}

		private static void DrawLabel(ListView list, Graphics g, string text, Rectangle bounds, bool centred)
		{
			if (!centred)
			{
				// As the list does, only the text is highlighted, not the whole column.
				bounds.Width = Math.Min(bounds.Width, TextRenderer.MeasureText(g, text, list.Font).Width);
			}
			g.FillRectangle(SystemBrushes.Highlight, bounds);
			TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix
				| (centred ? TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak : TextFormatFlags.VerticalCenter);
			TextRenderer.DrawText(g, text, list.Font, bounds, SystemColors.HighlightText, flags);
		}
	}
}
