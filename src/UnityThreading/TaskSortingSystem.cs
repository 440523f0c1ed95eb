#region Using Directives


#endregion Using Directives

namespace UnityThreading {
	/// <summary>
	/// Defines the sorting system a <see cref="TaskDispatcher"/>.
	/// </summary>
	public enum TaskSortingSystem {
		/// <summary>
		/// Indicates tha sorting system will never reorder tasks according to their priorities.
		/// Tasks are simply executed in the order they were added.
		/// </summary>
		NeverReorder,

		/// <summary>
		/// Indicates tha sorting system will reorder tasks according to their priorities when new tasks are added.
		/// </summary>
		ReorderWhenAdded,

		/// <summary>
		/// Indicates tha sorting system will reorder tasks according to their priorities just before it starts executing them.
		/// This will also reset task repetition counters so that tasks execute in the order.
		/// </summary>
		ReorderWhenExecuted
	}
}
