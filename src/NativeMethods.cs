using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Native list view calls for the lock and read-only overlay badges. They exist only on
	/// Windows; elsewhere (Mono on Linux) the overlay is drawn into the item's own icon slot,
	/// since every shown item has an image slot of its own.
	/// </summary>
	internal static class NativeMethods
	{
		[DllImport("comctl32.dll", EntryPoint = "ImageList_SetOverlayImage")]
		private static extern int NativeImageList_SetOverlayImage(IntPtr himl, int iImage, int iOverlay);

		[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		private static extern IntPtr NativeSendMessage(IntPtr hWnd, int msg, int wParam, ref LVITEM lParam);

		internal const int LVM_SETITEMSTATE = 0x102B;

		// Off Windows: the image of each overlay number, per image list.
		private static readonly Dictionary<IntPtr, Dictionary<int, int>> overlays = new Dictionary<IntPtr, Dictionary<int, int>>();

		/// <summary>
		/// Makes image iImage of the image list the overlay number iOverlay (1 to 15).
		/// </summary>
		internal static int ImageList_SetOverlayImage(IntPtr himl, int iImage, int iOverlay)
		{
			if (!IsWindows)
			{
				if (!overlays.ContainsKey(himl)) overlays[himl] = new Dictionary<int, int>();
				overlays[himl][iOverlay] = iImage;
				return 1;
			}
			return NativeImageList_SetOverlayImage(himl, iImage, iOverlay);
		}

		/// <summary>
		/// Sends a list view message that takes an LVITEM, such as LVM_SETITEMSTATE (0x102B).
		/// </summary>
		internal static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, ref LVITEM lParam)
		{
			if (IsWindows)
			{
				return NativeSendMessage(hWnd, msg, wParam, ref lParam);
			}
			ListView list = Control.FromHandle(hWnd) as ListView;
			if (msg == LVM_SETITEMSTATE && (lParam.stateMask & 0x0F00) != 0 && list != null && wParam >= 0 && wParam < list.Items.Count)
			{
				int overlay = (int)((lParam.state & 0x0F00) >> 8);
				Overlay(list.LargeImageList, list.Items[wParam].ImageIndex, overlay);
				Overlay(list.SmallImageList, list.Items[wParam].ImageIndex, overlay);
				list.Invalidate();
			}
			return IntPtr.Zero;
		}

		/// <summary>Draws overlay number <paramref name="overlay"/> (1 to 15) over the icon in slot <paramref name="slot"/>.</summary>
		private static void Overlay(ImageList images, int slot, int overlay)
		{
			Dictionary<int, int> map;
			int badge;
			if (images == null || slot < 0 || slot >= images.Images.Count || !overlays.TryGetValue(images.Handle, out map) || !map.TryGetValue(overlay, out badge))
				return;
			Bitmap drawn = new Bitmap(images.ImageSize.Width, images.ImageSize.Height);
			using (Graphics g = Graphics.FromImage(drawn))
			{
				g.DrawImage(images.Images[slot], 0, 0, drawn.Width, drawn.Height);
				g.DrawImage(images.Images[badge], 0, 0, drawn.Width, drawn.Height);
			}
			images.Images[slot] = drawn;
		}

		internal static bool IsWindows
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}
	}
}
