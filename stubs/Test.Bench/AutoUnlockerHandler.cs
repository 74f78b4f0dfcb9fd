// Stand-in for the host's Test.Bench assembly: asks for a temporary unlock and locks again when disposed.
using System;
using System.ComponentModel;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	/// <summary>
	/// Raises the unlock request in the constructor and the lock-again request in Dispose.
	/// Unlocked is true when there is no unlock handler (nothing is locked), or when the raised unlock
	/// was not refused. A handler refuses by throwing an exception, or, when the event arguments are
	/// CancelEventArgs, by setting Cancel. The refusing exception is swallowed, unless throwOnRefusal is
	/// true: then the constructor raises the lock-again request at once and rethrows it.
	/// Dispose raises the lock-again request once, only if the unlock request was raised, refused or not,
	/// so that handlers which unlocked before a refusing one are locked again.
	/// </summary>
	public class AutoUnlockerHandler : IDisposable
	{
		private readonly EventHandler lockAgain;
		private readonly object sender;
		private readonly EventArgs args;
		private bool lockPending;
		private readonly bool unlocked;

		public AutoUnlockerHandler(EventHandler unlock, EventHandler lockAgain, object sender, EventArgs e, bool throwOnRefusal)
		{
			this.lockAgain = lockAgain;
			this.sender = sender;
			this.args = e;
			if (unlock == null)
			{
				unlocked = true;
				return;
			}
			lockPending = true;
			try
			{
				unlock(sender, e);
			}
			catch (Exception)
			{
				if (throwOnRefusal)
				{
					Dispose();
					throw;
				}
				unlocked = false;
				return;
			}
			CancelEventArgs cancel = e as CancelEventArgs;
			unlocked = cancel == null || !cancel.Cancel;
		}

		/// <summary>True when the guarded work may go ahead.</summary>
		public bool Unlocked
		{
			get { return unlocked; }
		}

		public void Dispose()
		{
			if (!lockPending)
			{
				return;
			}
			lockPending = false;
			if (lockAgain != null)
			{
				lockAgain(sender, args);
			}
		}
	}
}
