using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Agilent.B1500.Test.Creation.ApplicationTest.Properties
{
	/// <summary>
	/// Strongly-typed resource class for looking up images.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		/// <summary>
		/// Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager manager = new ResourceManager("Agilent.B1500.Test.Creation.ApplicationTest.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = manager;
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Overrides the current thread's CurrentUICulture property for all
		/// resource lookups using this strongly typed resource class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static Bitmap ApplicationLock16x16
		{
			get
			{
				object image = ResourceManager.GetObject("ApplicationLock16x16", resourceCulture);
				return (Bitmap)image;
			}
		}

		internal static Bitmap ApplicationLock32x32
		{
			get
			{
				object image = ResourceManager.GetObject("ApplicationLock32x32", resourceCulture);
				return (Bitmap)image;
			}
		}

		internal static Bitmap ApplicationLockRead16x16
		{
			get
			{
				object image = ResourceManager.GetObject("ApplicationLockRead16x16", resourceCulture);
				return (Bitmap)image;
			}
		}

		internal static Bitmap ApplicationLockRead32x32
		{
			get
			{
				object image = ResourceManager.GetObject("ApplicationLockRead32x32", resourceCulture);
				return (Bitmap)image;
			}
		}

		internal static Bitmap ApplicationRead16x16
		{
			get
			{
				object image = ResourceManager.GetObject("ApplicationRead16x16", resourceCulture);
				return (Bitmap)image;
			}
		}

		internal static Bitmap ApplicationRead32x32
		{
			get
			{
				object image = ResourceManager.GetObject("ApplicationRead32x32", resourceCulture);
				return (Bitmap)image;
			}
		}
	}
}
