using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using Ixlazo.ObjectModel;
using Ixlazo.TreeModel;
using Ixlazo.Properties;

namespace Ixlazo.Threading
{
	/// <summary>
	/// A set of invocation context and business.
	/// </summary>
	/// <remarks>
	/// <para>
	/// <code lang="cs">
	/// using (new InvocationScope()) {
	/// 	InvocationScope.Current.SetupContext(new Context());
	/// 	
	/// 	// Do something.
	/// }
	/// </code>
	/// </para>
	/// <para>
	/// You can use an invocation scope as an stream of tree node.
	/// Detail, see <see cref="Ixlazo.TreeModel.TreeNodeWalkers"/>.
	/// </para>
	/// </remarks>
	public class InvocationScope : AbstractDisposable, ITreeNode<InvocationScope>
	{

		/// <summary>
		/// ThreadStatic fields are initialized only on the first thread, so the stack is created
		/// lazily in the getter instead of by an initializer.
		/// </summary>
		[ThreadStatic]
		private static Stack<WeakReference> _scopeStackOnCurrentThread;

		private static Stack<WeakReference> ScopeStackOnCurrentThread {
			get {
				if (_scopeStackOnCurrentThread == null) {
					_scopeStackOnCurrentThread = new Stack<WeakReference>();
				}
				return _scopeStackOnCurrentThread;
			}
		}
				
		/// <summary>
		/// Holds the creating thread's stack, so a Dispose running on another thread still works on
		/// the stack this scope was pushed onto.
		/// </summary>
		private Stack<WeakReference> _scopeStack;
		
		/// <summary>
		/// Gets current invocation scope.
		/// </summary>
		public static InvocationScope Current {
			get {
				var current = GetCurrentWithoutError();
				if (current == null) {
					throw new InvalidOperationException(
						MessageResources.ErrorThreadingScopeNotFound.GetMessage());
				}
				return current;
			}
		}

		private static InvocationScope GetCurrentWithoutError() {
			var scopeStack = ScopeStackOnCurrentThread;
			// The stack is also reached through _scopeStack from other threads, so every access
			// locks its SyncRoot.
			lock(((ICollection)scopeStack).SyncRoot) {
				
				// Disposed or collected scopes are popped off the top first, so Peek returns the
				// innermost live scope, or null on an empty stack.
				ClearDisposedScopes(scopeStack);
				if (scopeStack.Count == 0) {
					return null;
				}
				var weak = scopeStack.Peek();
				return weak.Target as InvocationScope;
			}	
		}
		
		/// <summary>
		/// Gets name of the invocation scope.
		/// </summary>
		public string Name {
			get;
			private set;
		}
		
		/// <summary>
		/// Gets parents of the invocation scope.
		/// </summary>
		public InvocationScope Parent {
			get;
			private set;
		}
		
		/// <summary>
		/// Gets index of the invocation scope that siblings in same rank.
		/// </summary>
		public int ChildIndex {
			get;
			private set;
		}
		
		/// <summary>
		/// Gets current thread id.
		/// </summary>
		public int ThreadId {
			get;
			private set;
		}
		
		private int NextChildIndex {
			get;
			set;
		}
		
		/// <summary>
		/// Gets true if all descendant scopes, not only direct descendants, are disposed.
		/// </summary>
		public bool IsAllDescendantsDisposed {
			get {
				var hasAnyNotDisposedScoped = TreeNodeWalkers
					.WalkDescendantsLeafToCurrent<InvocationScope>(
						this,
						node => !node.IsDisposed
					);
				return !hasAnyNotDisposedScoped;
			}
		}

		/// <summary>
		/// Gets child nodes of the invocation scope.
		/// </summary>
		public IEnumerable<InvocationScope> Nodes {
			get {
				foreach (var node in _nodes) {
					yield return node;
				}
			}
		}
		
		private Dictionary<Type, InvocationContext> _contexts = new Dictionary<Type, InvocationContext> ();
		
		private List<InvocationScope> _nodes = new List<InvocationScope> ();
		
		/// <summary>
		/// Initialize new instance.
		/// </summary>
		public InvocationScope ()
			: this(null, null)
		{
		}
		
		/// <summary>
		/// Initialize new instance.
		/// </summary>
		/// <param name="name">Invocation scope name.</param>
		public InvocationScope (string name)
			: this(name, null)
		{
		}

		/// <summary>
		/// Initialize new instance.
		/// </summary>
		/// <param name="parent">Parent invocation scope.</param>
		public InvocationScope (InvocationScope parent)
			: this(null, parent)
		{
		}
		
		/// <summary>
		/// Initialize new instance.
		/// </summary>
		/// <param name="name">Invocation scope name.</param>
		/// <param name="parent">Parent invocation scope.</param>
		public InvocationScope (string name, InvocationScope parent)
		{
			ThreadId = Thread.CurrentThread.ManagedThreadId;
			_scopeStack = ScopeStackOnCurrentThread;
			
			// This must run before the Push below, or the default parent would be this scope
			// itself. It must also run before naming, because the default name reads ChildIndex
			// and the parent chain.
			var parentOrDefault = GetDefaultParent(parent);
			if (parentOrDefault != null) {
				parentOrDefault.AddNode(this);
			}
			
			// Example: the second child (index 1) of a root scope, both created on thread 7, gets
			// the name "0(7)/1(7)".
			var nameOrDefault = GetDefaultScopeName(name, this);
			Name = nameOrDefault;

			lock(((ICollection)_scopeStack).SyncRoot) {
				_scopeStack.Push(new WeakReference(this));
			}
		}
		
		private void AddNode (InvocationScope node)
		{
			// Indexes start at 0 for each parent and only grow, so siblings keep distinct indexes.
			node.ChildIndex = NextChildIndex;
			NextChildIndex += 1;
			node.Parent = this;
			_nodes.Add(node);
		}
		
		delegate T ContextCreator<T>();

		/// <summary>
		/// Initialize context for the invocation scope.
		/// </summary>
		/// <typeparam name="T">Context type.</typeparam>
		/// <param name="context">Context to setup.</param>
		/// <returns>Setuped context.</returns>
		public T SetupContext<T> (T context)
			where T : InvocationContext
		{
			// The context is handed over through a creator, so in the parameterless overload new
			// T() runs only after the duplicate check has passed.
			return SetupContext(() => context);
		}

		/// <summary>
		/// Initialize context for the invocation scope.
		/// </summary>
		/// <typeparam name="T">Context type.</typeparam>
		/// <returns>Created and setuped context.</returns>
		public T SetupContext<T> ()
			where T : InvocationContext, new()
		{
			return SetupContext(() => new T());
		}
		
		private T SetupContext<T> (ContextCreator<T> creator)
			where T : InvocationContext
		{
			CheckUndisposed();
			
			lock (((ICollection)_contexts).SyncRoot) {
				// Contexts are keyed by the generic T, not by their runtime type. A subclass set
				// up as its base type is found only under that base type.
				if (_contexts.ContainsKey(typeof(T))) {
					var message =
						MessageResources.ErrorThreadingScopeContextAlreadySet.GetMessage(
							typeof(T),
							Name
						);
					throw new InvalidOperationException(message);
				}
				
				var context = creator();
				// These are overwritten on every setup, so a context registered in a second scope
				// points to that last scope.
				context.Scope = this;
				context.ContextType = typeof(T);
				_contexts.Add(typeof(T), context);
				
				return context;
			}
		}
		
		/// <summary>
		/// Gets context from the invocation scope or its ancestors.
		/// </summary>
		/// <typeparam name="T">Context type.</typeparam>
		/// <returns>Found context.</returns>
		/// <exception cref="InvalidOperationException">
		/// Not found context in scopes.
		/// </exception>
		public T GetContext<T>()
			where T : InvocationContext
		{

			// The search runs from this scope up to the root and stops at the first hit, so a
			// context in a child hides one of the same type in an ancestor.
			var context =
				TreeNodeUtility.FindValue(
					this,
					TreeNodeWalkers.WalkCurrentAndAncestorsToRoot<InvocationScope>,
					node => node.InternalGetContext<T>()
				);
			if (context == null) {
				throw new InvalidOperationException(
					MessageResources.ErrorThreadingScopeContextNotFound.GetMessage(
						typeof(T),
						Name
					)
				);
			}
			return context;
		}
		
		private T InternalGetContext<T> ()
			where T : InvocationContext
		{
			InvocationContext context = null;
			if (!_contexts.TryGetValue(typeof(T), out context)) {
				// A miss yields null so that the walk goes on to the parent.
				context = null;
			}
			return (T)context;
		}
		
		#region AbstractDisposable

		/// <summary>
		/// <para>
		/// Functionality:
		/// Release managed resource(s).
		/// </para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This function is called from Dispose function
		/// only when Dispose was called by programmer.
		/// This function isn't called from destructor.
		/// </para>
		/// </remarks>
		protected override void DisposeManagedResources ()
		{
			// This runs only on an explicit Dispose. An entry left by a finalized scope is dropped
			// later as a dead weak reference.
			ClearCurrentOrDisposedScopesOnThread();
		}

		/// <summary>
		/// <para>
		/// Functionality:
		/// Release unmanaged resource(s).
		/// </para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This function is called from Dispose function whether
		/// called by programmer or not.
		/// This function is called from destructor.
		/// </para>
		/// </remarks>
		protected override void DisposeUnmanagedResources ()
		{

		}
		
		#endregion

		private void ClearCurrentOrDisposedScopesOnThread() {
			lock (((ICollection)_scopeStack).SyncRoot) {
				
				ClearDisposedScopes(_scopeStack);
				if (_scopeStack.Count != 0) {
					var weak = _scopeStack.Peek();
					var first = weak.Target as InvocationScope;
					// This scope is popped only when it is the top live entry. Otherwise it stays
					// until it reaches the top and is cleared as disposed.
					if (object.ReferenceEquals(first, this)) {
						_scopeStack.Pop();
					}
				}
			}
		}
		
		private static void ClearDisposedScopes(Stack<WeakReference> scopeStack) {
			lock (((ICollection)scopeStack).SyncRoot) {
				while (scopeStack.Count != 0) {
					var weak = scopeStack.Peek();
					var node = weak.Target as InvocationScope;
					// Clearing stops at the first live, undisposed scope, so a disposed scope
					// underneath it stays in the stack.
					if (node != null && !node.IsDisposed) {
						break;
					}
					scopeStack.Pop();
				}
			}
		}

		/// <summary>
		/// Creates string that represent the invocation scope.
		/// </summary>
		/// <returns>A string that represent the invocation scope.</returns>
		public override string ToString ()
		{
			return GetType().Name + "[" + Name + "]";
		}

		private static string GetDefaultScopeName (string name, InvocationScope current)
		{
			if (!string.IsNullOrEmpty(name)) {
				return name;
			}
			
			var names = new List<string>();
			TreeNodeWalkers.WalkCurrentAndAncestorsRootToCurrent(
				current,
				node => {
					names.Add(node.ChildIndex + "(" + node.ThreadId + ")");
				}
			);
			
			return string.Join("/", names.ToArray());
		}

		private static InvocationScope GetDefaultParent (InvocationScope parent)
		{
			if (parent != null) {
				return parent;
			}
			
			return GetCurrentWithoutError();
		}
	}
}
