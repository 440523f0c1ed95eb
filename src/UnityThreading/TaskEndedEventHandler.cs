/*
 * Handler signature that receives the ended Task as its sender.
 */
#region Using Directives


#endregion Using Directives

namespace UnityThreading {
	public delegate void TaskEndedEventHandler(Task sender);
}
