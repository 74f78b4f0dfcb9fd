// Stand-in for the host's InterOpModels assembly: holders that keep model objects referenced and release them on Dispose.
using System;
using System.Collections;

namespace Agilent.B1500.InterOpModels
{
	internal static class Releaser
	{
		public static void Release(object target)
		{
			IDisposable disposable = target as IDisposable;
			if (disposable != null) disposable.Dispose();
		}
	}

	/// <summary>Keeps one model object for the length of a using block.</summary>
	public class AutoRef : IDisposable
	{
		private object target;
		public AutoRef(object target) { this.target = target; }
		public object Target { get { return target; } }
		public void Dispose() { target = null; }
	}

	/// <summary>Keeps several model objects for the length of a using block.</summary>
	public class AutoRefBox : IDisposable
	{
		private object[] targets;
		public AutoRefBox(object[] targets) { this.targets = targets; }
		public void Dispose() { targets = null; }
	}

	public class SingleAutoRefHolder : IDisposable
	{
		private object target;
		private bool disposed;

		protected SingleAutoRefHolder(object target) { this.target = target; }

		protected object Target { get { return target; } }
		protected void RenewAutoRef(object target) { this.target = target; }

		public void Dispose()
		{
			if (disposed) return;
			disposed = true;
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) { target = null; }
	}

	public class MultiAutoRefHolder : IDisposable
	{
		private ArrayList targets = new ArrayList();
		private bool disposed;

		public MultiAutoRefHolder(params object[] targets) { RenewAutoRefs(targets); }

		protected void RenewAutoRefs(object[] targets)
		{
			this.targets = targets == null ? new ArrayList() : new ArrayList(targets);
		}

		protected void AddAutoRef(object target) { targets.Add(target); }
		protected void RemoveAutoRef(object target) { targets.Remove(target); }

		public void Dispose()
		{
			if (disposed) return;
			disposed = true;
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) { targets.Clear(); }
	}
}
