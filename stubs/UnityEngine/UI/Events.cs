// Stand-in for Unity's UnityEngine.Events: UnityAction and UnityEvent with none or one argument.
// Only runtime listeners exist (there is no editor to add persistent ones); Invoke calls a
// snapshot of the listeners, so a listener added during an Invoke counts from the next.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public abstract class UnityEventBase
	{
		[NonSerialized] private List<Delegate> calls;

		protected void AddCall(Delegate call) { if (call != null) (calls ?? (calls = new List<Delegate>())).Add(call); }
		protected Delegate[] Snapshot() { return calls == null || calls.Count == 0 ? new Delegate[0] : calls.ToArray(); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { AddCall(call); }
		public void Invoke() { foreach (Delegate d in Snapshot()) ((UnityAction)d)(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { AddCall(call); }
		public void Invoke(T0 arg0) { foreach (Delegate d in Snapshot()) ((UnityAction<T0>)d)(arg0); }
	}
}
