// Stand-in for the host's InterOpModels assembly: an image read from a raster image file.
using System;
using System.Drawing;
using System.IO;
using Agilent.B1500.Nls;

namespace Agilent.B1500.InterOpModels
{
	[Serializable]
	public class RasterImageLoader
	{
		private string path = string.Empty;
		private Image image;

		public RasterImageLoader() {}

		public string Path { get { return path; } }
		public Image Image { get { return image; } }

		/// <summary>Loads the image file; an empty path clears the loader. A file that is no readable image throws NlsException.</summary>
		public void Load(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				this.path = string.Empty;
				image = null;
				return;
			}
			Image loaded;
			try
			{
				using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(path)))
				using (Image read = Image.FromStream(stream))
					loaded = new Bitmap(read);
			}
			catch (Exception e)
			{
				throw new NlsException("\"" + path + "\" is not a readable image file. (" + e.Message + ")");
			}
			this.path = path;
			image = loaded;
		}
	}
}
