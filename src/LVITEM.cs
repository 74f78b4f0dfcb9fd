/*
 * Declares a managed copy of the Win32 list-view item structure for passing to native list-view
 * calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [LVITEM]
	/// <summary> ListView のアイテム情報に関する構造体です.</summary>
	[StructLayout( LayoutKind.Sequential, CharSet=CharSet.Auto) ]
	public struct LVITEM 
	{
		public UInt32 mask;
		public Int32 iItem;
		public Int32 iSubItem;
		public UInt32 state;
		public UInt32 stateMask;
		/// <summary>
		/// Text is marshaled inline as a fixed buffer of 80 characters, not as a pointer.
		/// </summary>
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 80 )]
		public String pszText;
		public Int32 cchTextMax;
		public Int32 iImage;
		public UInt32 lParam;
		public Int32 iIndent;
	}
	#endregion
}
