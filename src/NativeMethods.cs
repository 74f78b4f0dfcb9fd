using System;
using System.Runtime.InteropServices;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Native list view calls for the lock and read-only overlay badges. They exist only on
	/// Windows; elsewhere (Mono on Linux) each call does nothing and returns zero.
	/// </summary>
	internal static class NativeMethods
	{
		[DllImport("comctl32.dll", EntryPoint = "ImageList_SetOverlayImage")]
		private static extern int NativeImageList_SetOverlayImage(IntPtr himl, int iImage, int iOverlay);

		[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		private static extern IntPtr NativeSendMessage(IntPtr hWnd, int msg, int wParam, ref LVITEM lParam);

		/// <summary>
		/// Makes image iImage of the image list the overlay number iOverlay (1 to 15).
		/// </summary>
		internal static int ImageList_SetOverlayImage(IntPtr himl, int iImage, int iOverlay)
		{
			if (!IsWindows)
			{
				return 0;
			}
			try
			{
				return NativeImageList_SetOverlayImage(himl, iImage, iOverlay);
			}
			catch (DllNotFoundException)
			{
				return 0;
			}
			catch (EntryPointNotFoundException)
			{
				return 0;
			}
		}

		/// <summary>
		/// Sends a list view message that takes an LVITEM, such as LVM_SETITEMSTATE (0x102B).
		/// </summary>
		internal static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, ref LVITEM lParam)
		{
			if (!IsWindows)
			{
				return IntPtr.Zero;
			}
			try
			{
				return NativeSendMessage(hWnd, msg, wParam, ref lParam);
			}
			catch (DllNotFoundException)
			{
				return IntPtr.Zero;
			}
			catch (EntryPointNotFoundException)
			{
				return IntPtr.Zero;
			}
		}

		private static bool IsWindows
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}
	}
}
