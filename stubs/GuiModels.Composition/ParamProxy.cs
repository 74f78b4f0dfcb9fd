// Stand-in for the host's GuiModels.Composition assembly: base of the proxies that bind one row to its model object, and their list.
using System;
using System.Collections;
using Agilent.B1500.InterOpModels;

namespace Agilent.B1500.GuiModels.Composition
{
	/// <summary>Holds the model objects of one row (AddAutoRef/RemoveAutoRef) and releases them on Dispose.</summary>
	public class ParamProxy : MultiAutoRefHolder
	{
		protected ParamProxy()
		{
		}

		protected ParamProxy(params object[] refs)
			: base(refs)
		{
		}
	}

	/// <summary>Ordered list of proxies kept parallel to a list of rows. It never disposes the proxies.</summary>
	public class ParamProxyCollection
	{
		private readonly ArrayList items = new ArrayList();

		public ParamProxyCollection()
		{
		}

		public int Count
		{
			get { return items.Count; }
		}

		public ParamProxy this[int index]
		{
			get { return (ParamProxy)items[index]; }
		}

		public int Add(ParamProxy proxy)
		{
			if (proxy == null) throw new ArgumentNullException("proxy");
			return items.Add(proxy);
		}

		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		/// <summary>Takes the proxy at sourceIndex out and puts it back at destinationIndex, as the rows are moved.</summary>
		public void MoveTo(int sourceIndex, int destinationIndex)
		{
			if (sourceIndex < 0 || sourceIndex >= items.Count) throw new ArgumentOutOfRangeException("sourceIndex");
			if (destinationIndex < 0 || destinationIndex >= items.Count) throw new ArgumentOutOfRangeException("destinationIndex");
			object item = items[sourceIndex];
			items.RemoveAt(sourceIndex);
			items.Insert(destinationIndex, item);
		}

		public void Clear()
		{
			items.Clear();
		}
	}
}
